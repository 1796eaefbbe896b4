/*
 * Defines byte constants for the ASCII DLE and ETX control codes.
 */
namespace EvteRel.Comm.Link
{
    public static class ProtocolConstants
    {
        public const byte ASCII_DLE = 0x10;
        public const byte ASCII_ETX = 0x03;
    }
}
