using System.Windows.Forms;
using EvteRel.Utils;

namespace EvteRel.Helpers
{
    // Suspends and resumes a control's layout on its own thread, for long updates made from a worker thread
    public static class ControlUpdate
    {
        public static void Suspend(Control control)
        {
            // Layout calls must run on the control's thread. Suspend and Resume are meant to be
            // called in pairs.
            control.InvokeIfRequired(() => control.SuspendLayout());
        }

        public static void Resume(Control control)
        {
            control.InvokeIfRequired(() => control.ResumeLayout());
        }
    }
}
