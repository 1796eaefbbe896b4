/*
 * Extension that runs an action on the thread owning a synchronizable object: a synchronous Invoke
 * when InvokeRequired is true, otherwise a direct call.
 */
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

namespace EvteRel.Utils
{
    public static class Utils
    {
        public static void InvokeIfRequired(this ISynchronizeInvoke obj, MethodInvoker action)
        {
            if (obj.InvokeRequired)
            {
                var args = new object[0];
                obj.Invoke(action, args);
            }
            else
            {
                action();
            }
        }
    }
}
