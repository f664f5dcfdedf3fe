using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using MultiUtilityPipit.Common;
using MultiUtilityPipit.ConfigurationData;
using MultiUtilityPipit.Forms;
using MultiUtilityPipit.Frames;
using MultiUtilityPipit.Frames.Configuration;
using MultiUtilityPipit.PrintConfiguration;
using Xunit;

namespace MultiUtilityPipit.Tests
{
    public class IhdConfigurationTests
    {
        static readonly Assembly PlugIn = typeof(MainFrame).Assembly;

        /// <summary>The configuration the plug-in's pages, files and report share (internal GlobalData.IHDConfig).</summary>
        static IHDConfiguration IHDConfig =>
            (IHDConfiguration)PlugIn.GetType("MultiUtilityPipit.Common.GlobalData").GetProperty("IHDConfig").GetValue(null);

        static bool CheckCRC(string file) =>
            (bool)PlugIn.GetType("MultiUtilityPipit.Common.CommonLibrary").GetMethod("CheckCRC").Invoke(null, new object[] { file });

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true)[0];

        /// <summary>
        /// "Add IHD...": OK on the dialog takes the product from GBSM.mdb and starts a blank configuration; the new IHD's
        /// settings page is reached through the child plug-ins the host puts in its tree.
        /// </summary>
        static IHDInformationFrame AddIhd(MainFrame main)
        {
            using (var add = new AddIHDForm(new TreeNode("Pipit IHD")))
            {
                add.Show();
                Find<Button>(add, "btnOk").PerformClick();
            }
            return (IHDInformationFrame)new PanelMeterFrame(main).GetChildPlugIns().Single().GetChildPlugIns().Single();
        }

        static void EnterSettings(IHDInformationFrame page)
        {
            Find<TextBox>(page, "txtConfigurationID").Text = "CFG42";
            Find<ComboBox>(page, "cmbxSupplierName").SelectedValue = (int)ConstantDeclaration.SupplierSelection.CALRETRA;
            Find<TextBox>(page, "txtSupplierPhoneNo").Text = "+44 7700 900123";
            Find<CheckBox>(page, "chkCurrency").Checked = true;
            Find<ComboBox>(page, "cmbxCurrency").SelectedItem = ConstantDeclaration.CurrencySelection.Euro;
        }

        [Fact]
        public void SavedSettingsCarryACrcAndLoadBackIntoANewIhd()
        {
            var main = new MainFrame();
            var page = AddIhd(main);
            EnterSettings(page);
            string file = Path.Combine(Path.GetTempPath(), "MultiUtilityPipit.Tests.P01");

            // "Save configuration..": the page is validated into the configuration, the file written, the CRC appended.
            Assert.True(page.SaveConfig(IHDConfig));
            Assert.Equal(0, main.SaveConfigurationFile(file));
            PlugIn.GetType("MultiUtilityPipit.Common.CommonLibrary").GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });

            // "Load configuration...": the CRC is checked, the file read into a fresh configuration, shown on a new IHD.
            Assert.True(CheckCRC(file));
            var load = new AddIHDForm();
            load.LoadConfigurationFile(file);
            Assert.True(load.blnIsCorrectFileLoaded);
            var loaded = new PanelMeterFrame(main)._IHDConfigFrame._IHDInformationFrame;
            loaded.LoadConfig(IHDConfig);

            Assert.Equal("CFG42", Find<TextBox>(loaded, "txtConfigurationID").Text);
            Assert.Equal("CALRETRA", Find<ComboBox>(loaded, "cmbxSupplierName").Text);
            Assert.Equal("+44 7700 900123", Find<TextBox>(loaded, "txtSupplierPhoneNo").Text);
            Assert.True(Find<CheckBox>(loaded, "chkCurrency").Checked);
            Assert.Equal(ConstantDeclaration.CurrencySelection.Euro, Find<ComboBox>(loaded, "cmbxCurrency").SelectedItem);
        }

        [Fact]
        public void CrcCheckAcceptsAHandMadeFileAndRejectsAnAlteredOne()
        {
            // The CRC worked out apart from the code (poly 0x810, xor 0x444B per byte), lines joined by "\n" as here.
            string file = Path.Combine(Path.GetTempPath(), "MultiUtilityPipit.Tests.crc.P01");
            File.WriteAllText(file, "COUNT=4\nCFGID:AT$CFGID=IHD-7\nSUPPLIER:AT$SUPPLIER=15\nPHNO:AT$PHNO=+441234567890\nCURRENCY:AT$CURR=978\n;CRC=833");
            Assert.True(CheckCRC(file));

            // Appended again (the file saved anew), the old CRC line gives way to the same one.
            string text = File.ReadAllText(file);
            PlugIn.GetType("MultiUtilityPipit.Common.CommonLibrary").GetMethod("AppendCRCToFile").Invoke(null, new object[] { file });
            Assert.Equal(text, File.ReadAllText(file));
            Assert.True(CheckCRC(file));

            File.WriteAllText(file, File.ReadAllText(file).Replace("IHD-7", "IHD-8"));
            Assert.False(CheckCRC(file));
        }

        [Fact]
        public void PrintedConfigurationHoldsTheProductAndTheIhdSettings()
        {
            var page = AddIhd(new MainFrame());
            EnterSettings(page);
            Assert.True(page.SaveConfig(IHDConfig));
            string pdf = Path.Combine(Path.GetTempPath(), "MultiUtilityPipit.Tests.PDF");

            Assert.Equal(0, new PrintWrapper().SavePDFReportFile(pdf, false));

            string text = PdfText(pdf);
            Assert.Contains("Pipit IHD", text);
            Assert.Contains("InHomeDisplay(IHD)", text);
            Assert.Contains("CFG42", text);
            Assert.Contains("CALRETRA", text);
            Assert.Contains("Euro", text);
        }

        /// <summary>
        /// The words of a PDF written by PdfSharpCore: each is a string of glyph ids, mapped back to text through the
        /// font's ToUnicode ranges.
        /// </summary>
        static string PdfText(string path)
        {
            var latin1 = Encoding.GetEncoding(28591);
            var streams = new StringBuilder();
            foreach (Match m in Regex.Matches(latin1.GetString(File.ReadAllBytes(path)), @"stream\r?\n(.*?)endstream", RegexOptions.Singleline))
            {
                var deflated = new MemoryStream(latin1.GetBytes(m.Groups[1].Value), 2, m.Groups[1].Value.Length - 2);
                try { streams.Append(new StreamReader(new DeflateStream(deflated, CompressionMode.Decompress), latin1).ReadToEnd()); }
                catch (InvalidDataException) { }
            }
            var glyphs = new Dictionary<int, char>();
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]{4})><([0-9A-F]{4})><([0-9A-F]{4})>"))
                for (int g = Convert.ToInt32(m.Groups[1].Value, 16), u = Convert.ToInt32(m.Groups[3].Value, 16); g <= Convert.ToInt32(m.Groups[2].Value, 16); g++, u++)
                    glyphs[g] = (char)u;
            var text = new StringBuilder();
            foreach (Match m in Regex.Matches(streams.ToString(), "<([0-9A-F]+)> Tj"))
            {
                for (int i = 0; i < m.Groups[1].Value.Length; i += 4)
                    text.Append(glyphs[Convert.ToInt32(m.Groups[1].Value.Substring(i, 4), 16)]);
                text.Append(' ');
            }
            return text.ToString();
        }
    }
}
