using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using EvteRel.Comm.Link;
using EvteRel.Comm.Phy;
using EvteRel.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EvteRel.Tests
{
    // The real Form1, shown, connected to the device stand-in through its own OnInterfaceConnected
    public sealed class Session : IDisposable
    {
        public readonly Form1 Form = new Form1();
        public readonly DeviceStub Device;
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "evterel-" + Guid.NewGuid().ToString("N"));

        public Session(bool connect = true, DeviceStub device = null)
        {
            Device = device ?? new DeviceStub();
            Directory.CreateDirectory(Folder);
            Environment.CurrentDirectory = Folder;
            Form.Show();
            Ui.Pump();
            if (connect)
            {
                Ui.Call(Form, "OnInterfaceConnected", (ComInterface)Device);
                WaitStatus("Conectado");
            }
        }

        // Finds a control by name and brings its tab pages to the front, as a person would before using it
        public T Find<T>(string name, Control root = null) where T : Control
        {
            T control = (T)(root ?? Form).Controls.Find(name, true).First();
            for (Control c = control; c != null; c = c.Parent)
                if (c is TabPage)
                    ((TabControl)c.Parent).SelectedTab = (TabPage)c;
            return control;
        }

        // Clicks a button and pumps the window until the worker reports the expected status
        public void Click(string name, string status, Control root = null)
        {
            Form.SetStatusLabel(string.Empty);
            Find<Button>(name, root).PerformClick();
            WaitStatus(status);
        }

        public string Status { get { return Ui.Field<ToolStripStatusLabel>(Form, "status_label").Text; } }

        public void WaitStatus(string status)
        {
            Ui.PumpUntil(() => Status == status, () => "status: " + Status);
        }

        public void Dispose()
        {
            Form.Close();
            Form.Dispose();
            Ui.Pump();
        }
    }

    // The stand-in behind a link that loses the packets the test names, and waits a tenth as long for answers
    public class LossyDevice : DeviceStub, ComInterface
    {
        public Func<byte[], bool> Lose = packet => false;

        public new void Send(byte[] byte_array, int offset = 0, int count = 0)
        {
            if (!Lose(new LinkBasic().UnscapePacket(byte_array, 0x10)))
                base.Send(byte_array, offset, count);
        }

        public new int InterfaceTimeout(int timeout) { return timeout / 10; }
    }

    public static class Ui
    {
        public static void Pump(int ms = 50)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(2);
            } while (DateTime.Now < end);
        }

        public static void PumpUntil(Func<bool> condition, Func<string> what = null, int timeout = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeout);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out; " + (what == null ? "" : what()));
                Application.DoEvents();
                Thread.Sleep(2);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public) == null)
                type = type.BaseType;
            return (T)type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        public static object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }

        // Runs an action on the next tick of the window's own message loop, as a person answering a dialog would
        public static void WhenShown(Func<Form, bool> isDialog, Action<Form> answer)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && isDialog(f));
                if (dialog == null)
                    return;
                timer.Stop();
                answer(dialog);
            };
            timer.Start();
        }

        // Answers the next message box with the given result, keeping its text
        public static void AnswerMessageBox(DialogResult result, Action<string> text = null)
        {
            WhenShown(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (text != null)
                    text(Field<string>(f, "msgbox_text"));
                f.DialogResult = result;
            });
        }

        // Answers the next file dialog with a path, through its file name box and its Open/Save button
        public static void AnswerFileDialog(FileDialog dialog, string path)
        {
            WhenShown(f => f == Field<Form>(dialog, "form"), f =>
            {
                Field<ComboBox>(dialog, "fileNameComboBox").Text = path;
                Field<Button>(dialog, "openSaveButton").PerformClick();
            });
        }
    }
}
