/*
 * Holds one shared link-layer constant, the offset value 0x10000.
 */
namespace EvteRel.Comm.Link
{
    public static class Constants
    {
        public const int FWBOOT_OFFSET = 0x10000;
    }
}
