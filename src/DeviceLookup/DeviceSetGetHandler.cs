/*
 * Delegate shapes for getting and setting a device value as a string.
 */
using System;

namespace EvteRel.DeviceLookup
{
    public delegate string DeviceGetHandler();
    public delegate void DeviceSetHandler(String value);
}
