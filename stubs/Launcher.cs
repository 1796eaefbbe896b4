// Launcher of the configurator with the device stand-in: starts the real Form1 as Program does and,
// once the window is shown, connects it to a DeviceStub through Form1's own OnInterfaceConnected.
using System;
using System.Reflection;
using System.Windows.Forms;
using EvteRel.Comm.Phy;

namespace EvteRel.Stubs
{
    static class Launcher
    {
        public static void Connect(Form1 form, ComInterface device)
        {
            typeof(Form1).GetMethod("OnInterfaceConnected", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { device });
        }

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Form1 form = new Form1();
            form.Shown += (sender, e) => Connect(form, new DeviceStub());
            Application.Run(form);
        }
    }
}
