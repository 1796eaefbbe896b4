/*
 * A plain container for a device's identity strings: maker, product, serial number, hardware and
 * bootloader versions, fabrication date and two signatures.
 */
namespace EvteRel.Data
{
    //Data variables
    public class DeviceID
    {
        public string manufacturer;
        public string product;
        public string serial_number;
        public string hardware_version;
        public string bootloader_version;
        public string fab_date;
        public string fw_signature;
        public string app_signature;

        
        public DeviceID()
        {
        }

    }
}
