/*
 * Tests the Transducer_cmdLine dialog's check of a saved configuration file and its connect path,
 * with no transducer attached. SaveConfiguration serializes a Transducer to a temporary XML file
 * and adds a CheckString attribute holding the CRC of each Transducer element's inner XML.
 * CheckFile runs the dialog's private openTransducerConfig through reflection. CloseDialogs closes
 * the modal forms the call opens and records their captions, and Field reads private fields to see
 * the result. The serial port named never exists, so every connection attempt fails.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Xml.Serialization;
using CommandLineLib;
using PTransducer;
using Xunit;

namespace CommandLineLib.Tests
{
    public class TransducerCmdLineTests : IDisposable
    {
        /// <summary>
        /// Temporary configuration files written by the test. xUnit makes a new instance for each
        /// test and calls Dispose after it, so each test deletes only its own files.
        /// </summary>
        private readonly List<string> files = new List<string>();

        public void Dispose()
        {
            files.ForEach(File.Delete);
        }

        [Fact]
        public void SavedConfigurationPassesTheFileCheck()
        {
            string file = SaveConfiguration(new Transducer(), null);
            Transducer_cmdLine dialog = new Transducer_cmdLine("/dev/ttyS-no-such-port", file);

            List<string> captions = CloseDialogs(() => CheckFile(dialog));

            Assert.Empty(captions);
            Assert.True(Field<bool>(dialog, "Isvalid"));
            // The progress bar ends at 97 here, at 0 after a failed CRC and at 70 after a refused
            // item code, so these tests tell the stages of the check apart by how far it got.
            Assert.Equal(97, Field<ProgressBar>(dialog, "progressBar1").Value);
        }

        [Fact]
        public void ChangedFileFailsTheCrcCheck()
        {
            string file = SaveConfiguration(new Transducer(), null);
            // A new Transducer serializes ResponseTime as 5. Changing it after the CheckString was
            // written leaves the stored CRC stale. If that default ever changes, Replace matches
            // nothing and the file stays valid, so this test would fail.
            File.WriteAllText(file, File.ReadAllText(file).Replace("<ResponseTime>5<", "<ResponseTime>6<"));
            Transducer_cmdLine dialog = new Transducer_cmdLine("/dev/ttyS-no-such-port", file);

            List<string> captions = CloseDialogs(() => CheckFile(dialog));

            Assert.Equal(new[] { "Configuration file error" }, captions);
            Assert.False(Field<bool>(dialog, "Isvalid"));
            Assert.Equal(0, Field<ProgressBar>(dialog, "progressBar1").Value);
        }

        [Fact]
        public void FileOfAnotherItemCodeIsRefused()
        {
            // The CheckString is computed after the item code is set, so the file passes the CRC
            // check and is refused only for its item code.
            string file = SaveConfiguration(new Transducer(), "PT3-6-2-3-1-1-F");
            Transducer_cmdLine dialog = new Transducer_cmdLine("/dev/ttyS-no-such-port", file);

            List<string> captions = CloseDialogs(() => CheckFile(dialog));

            Assert.Equal(new[] { "Configuration file error" }, captions);
            Assert.False(Field<bool>(dialog, "Isvalid"));
            Assert.Equal(70, Field<ProgressBar>(dialog, "progressBar1").Value);
        }

        [Fact]
        public void WithoutATransducerTheDialogReportsACommunicationError()
        {
            // No file is written. The port never opens, and the only message expected is the
            // communication error.
            Transducer_cmdLine dialog = new Transducer_cmdLine("/dev/ttyS-no-such-port", "unused.xml");

            List<string> captions = CloseDialogs(dialog.ConfigureTransducer);

            Assert.Equal(new[] { "Communication error" }, captions);
        }

        /// <summary>
        /// Saves the transducer as the PT plug-in does: XML serialization, then the CheckString
        /// attribute with the V41 CRC of the inner XML.
        /// </summary>
        private string SaveConfiguration(Transducer transducer, string itemCode)
        {
            if (itemCode != null)
                transducer.ItemCode = itemCode;
            string file = Path.Combine(Path.GetTempPath(), "pt-config-" + Guid.NewGuid().ToString("N") + ".xml");
            files.Add(file);
            using (StreamWriter writer = new StreamWriter(file))
                new XmlSerializer(typeof(Transducer)).Serialize(writer, transducer);

            XDocument document = XDocument.Load(file);
            // ReadInnerXml reads only the element's content, not its attributes, so the
            // CheckString added here is not part of the text its own CRC covers.
            foreach (XElement entry in document.Descendants("Transducer").ToList())
            {
                System.Xml.XmlReader reader = entry.CreateReader();
                reader.MoveToContent();
                entry.SetAttributeValue("CheckString", Convert.ToString(CommonFunction.GetV41CRC(CommonFunction.GetBytes(reader.ReadInnerXml()))));
            }
            document.Save(file);
            return file;
        }

        private static void CheckFile(Transducer_cmdLine dialog)
        {
            // The method is found by its private name. If it is renamed, GetMethod returns null
            // and the test fails with a NullReferenceException.
            typeof(Transducer_cmdLine).GetMethod("openTransducerConfig", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(dialog, null);
        }

        private static T Field<T>(Transducer_cmdLine dialog, string name)
        {
            return (T)typeof(Transducer_cmdLine).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dialog);
        }

        /// <summary>
        /// Runs the action and closes every message box it opens, returning their captions.
        /// </summary>
        private static List<string> CloseDialogs(Action action)
        {
            List<string> captions = new List<string>();
            // A Windows Forms timer ticks only while a message loop runs on this thread. A modal
            // form opened by the action runs such a loop, so the tick can close it. If no modal
            // form opens, no tick runs during the action and the list stays empty.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }
    }
}
