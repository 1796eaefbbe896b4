/*
 * Holds the firmware version string reported by a device.
 */
namespace EvteRel.Data
{
    public class AppID
    {
        //Firmware
        public string FirmwareVersion;

        public AppID()
        {
        }
    }
}
