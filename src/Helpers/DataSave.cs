/*
 * Writes the device's data to files in the working folder, each named after the serial number that
 * statusIDControl reports. Terminal text is appended to a .txt file. Identification, the settings
 * of each sensor card and calibration are gathered into one XML tree, which is then converted to
 * indented JSON. An error log goes to a path the user picks in the form's save dialog. Every
 * method catches its own exceptions and reports them in a status label or a message box, so none
 * of them throws to its caller.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using EvteRel.Controls.Sensors;
using EvteRel.Data;
using EvteRel.Sensors;
using EvteRel.Utils;
using Newtonsoft.Json;

namespace EvteRel.Helpers
{
    // Files that the configurator keeps in the working folder, named by the device serial number
    public static class DataSave
    {
        public static void TerminalAppendText(Form1 form, string text)
        {
            try
            {
                // AppendAllText creates the file on the first call and adds to it afterwards, so
                // each serial number collects all its terminal text in one file.
                File.AppendAllText(form.statusIDControl.GetSerial() + ".txt", text);
            }
            catch (Exception ex)
            {
                form.stripStatusLabelTxt.Text = "Falha ao salvar o terminal: " + ex.Message;
            }
        }

        // Identification, sensor settings and calibration of the device, as JSON
        public static void WriteJson(Form1 form)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement(string.Empty, "EvteRel", string.Empty);
                doc.AppendChild(root);

                ControlData.AppendControlDataArray(doc, root, "Identificação", form.statusIDControl.getControlData());

                foreach (SensorCard card in Enum.GetValues(typeof(SensorCard)))
                {
                    SensorSelectControl select = form.GetSensorSelectFromSensorCard(card);
                    string name = "Sensor" + Sensor.SensorCardToInt(card);
                    SensorType type = select.GetSensorType();

                    // Each SensorCard adds a block named "Sensor" plus the card's number. A card
                    // whose type is neither 4-20 mA analog nor digital adds no block, so it is
                    // left out of the JSON.
                    if (type == SensorType.Analog_4_20ma)
                        ControlData.AppendControlDataArray(doc, root, name, select.analog1.getControlData());
                    else if (type == SensorType.Digital)
                        ControlData.AppendControlDataArray(doc, root, name, select.digital1.getControlData());
                }

                ControlData.AppendControlDataArray(doc, root, "Calibração", form.calibData.getControlData());

                // SerializeXmlNode turns the EvteRel root into a top-level object whose members
                // are the appended blocks, and WriteAllText replaces any earlier file.
                File.WriteAllText(form.statusIDControl.GetSerial() + ".json", JsonConvert.SerializeXmlNode(doc, Newtonsoft.Json.Formatting.Indented));
            }
            catch (Exception ex)
            {
                // The label is set through InvokeIfRequired so that it is updated on the form's
                // thread, whichever thread WriteJson runs on.
                form.InvokeIfRequired(() => form.stripStatusLabelXML.Text = "Falha ao salvar o JSON: " + ex.Message);
            }
        }

        public static void SaveErrorLog(Form1 form, string log)
        {
            // The whole body, dialog included, runs on the form's thread. If the user cancels the
            // dialog, nothing is written.
            form.InvokeIfRequired(() =>
            {
                try
                {
                    if (form.save_file_dialog.ShowDialog() == DialogResult.OK)
                        File.WriteAllText(form.save_file_dialog.FileName, log);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            });
        }
    }
}
