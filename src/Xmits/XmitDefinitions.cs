/*
 * Enumerates the Xmit kinds: None (0), Wifi or Lora.
 */
namespace EvteRel.Xmits
{
    public enum XmitType
    {
        None = 0,
        Wifi,
        Lora
    }
}
