/*
 * Builds a fixed-size dialog at run time, with a question icon, a message, one text box and OK and
 * Cancel buttons, and shows it modally. The caller reads ResultValue after ShowDialog returns.
 * Both that value and the language are static, so every caller shares them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace EvteRel.Helpers
{
    // Small modal prompt that asks the user for one value
    public static class InputBox
    {
        public enum Language { English }
        public enum Icon { Question }
        public enum Buttons { OkCancel }
        public enum Type { TextBox }

        /// <summary>
        /// Captions are looked up by the current language, with index 0 for OK and 1 for Cancel. A
        /// language without an entry here makes ShowDialog throw KeyNotFoundException.
        /// </summary>
        static readonly Dictionary<Language, string[]> buttonTexts = new Dictionary<Language, string[]>()
        {
            { Language.English, new string[] { "OK", "Cancel" } }
        };

        static Language language = Language.English;

        /// <summary>
        /// Holds the text of the last dialog that closed with OK. Any other result resets it to
        /// empty, so it never keeps an earlier answer.
        /// </summary>
        public static string ResultValue { get; private set; } = string.Empty;

        public static void SetLanguage(Language set_language)
        {
            language = set_language;
        }

        public static DialogResult ShowDialog(string message, string title, Icon icon, Buttons buttons, Type type,
            string defaultValue, bool showInTaskbar, bool masked, Font font)
        {
            // The icon bitmap is disposed together with the form at the end of this block.
            using (Form form = new Form())
            using (Bitmap questionImage = SystemIcons.Question.ToBitmap())
            {
                form.Text = title;
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = showInTaskbar;
                form.ClientSize = new Size(360, 110);
                if (font != null)
                    form.Font = font;

                PictureBox picture = new PictureBox() { Location = new Point(12, 12), Size = new Size(32, 32), Image = questionImage };
                Label label = new Label() { Location = new Point(56, 12), Size = new Size(292, 30), Text = message };
                // A null default shows as an empty box, and masked hides the typed characters.
                TextBox input = new TextBox() { Location = new Point(56, 46), Size = new Size(292, 20), Text = defaultValue ?? string.Empty, UseSystemPasswordChar = masked };
                Button ok = new Button() { Location = new Point(192, 78), Size = new Size(75, 23), Text = buttonTexts[language][0], DialogResult = DialogResult.OK };
                Button cancel = new Button() { Location = new Point(273, 78), Size = new Size(75, 23), Text = buttonTexts[language][1], DialogResult = DialogResult.Cancel };

                form.Controls.AddRange(new Control[] { picture, label, input, ok, cancel });
                // Enter closes the dialog with OK and Esc with Cancel. Closing it from the title
                // bar also gives Cancel.
                form.AcceptButton = ok;
                form.CancelButton = cancel;

                DialogResult result = form.ShowDialog();
                // The text is read here, before the using block disposes the form and its text
                // box.
                ResultValue = (result == DialogResult.OK) ? input.Text : string.Empty;
                return result;
            }
        }
    }
}
