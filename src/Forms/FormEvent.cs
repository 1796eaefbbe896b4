/*
 * Enumerates the events forms raise, covering clock and forced updates, measures, the error log,
 * configuration, FW update and calibration reads.
 */
using EvteRel.Comm.Phy;
using EvteRel.DeviceLookup;
using EvteRel.Sensors;
using System.Windows.Forms;

namespace EvteRel.Forms
{
    public enum FormEvent
    {
        FE_CLOCK_UPDATE,
        FE_FORCE_UPDATE,
        FE_DOWNLOAD_MEASURES,
        FE_ERASE_MEASURES,
        FE_SAVE_MEASURES,
        FE_COPY_MEASURES,
        FE_DOWNLOAD_ERR_LOG,
        FE_CLEAR_ERR_LOG,
        FE_SAVE_ERR_LOG,
        FE_READ_CONFIG,
        FE_WRITE_CONFIG,
        FE_FW_UPDATE,
        FE_READ_CALIB
    }
}
