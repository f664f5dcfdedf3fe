using System;
using System.Configuration;
using System.Windows.Forms;

namespace ConfigViewSPM
{
    public partial class MainFrame
    {
        /// <summary>
        /// Creates the menu items InsertMenuItems places in the host's Archive and Tools menus, and
        /// the context menu of this plug-in's node. Items opening a frame carry it in Tag for
        /// menu_Click; the add items carry this plug-in, whose caption and node addMeter_Click
        /// reads. The Batch Execution item is offered when the AutoUnitTest setting is true.
        /// </summary>
        private void CreateMenuItems()
        {
            // Context menu of this plug-in's node: add a panel meter below it.
            _addMeterContextTsmi = new ToolStripMenuItem(Properties.Resources.AddMeter, null, new EventHandler(addMeter_Click), Keys.N | Keys.Control | Keys.Alt);
            _addMeterContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(_addMeterContextTsmi);

            // Archive
            _addMeterTsmi = new ToolStripMenuItem(Properties.Resources.AddMeter, null, new EventHandler(addMeter_Click), Keys.N | Keys.Control | Keys.Alt);
            _addMeterTsmi.Tag = this;
            _removeMeterTsmi = new ToolStripMenuItem(Properties.Resources.RemoveMeter, null, new EventHandler(removeMeter_Click), Keys.R | Keys.Control | Keys.Alt);
            _openConfigurationTsmi = new ToolStripMenuItem(Properties.Resources.OpenConfiguration, Properties.Resources.Icon_LoadConfig, new EventHandler(menu_Click), Keys.O | Keys.Control | Keys.Alt);
            _openConfigurationTsmi.Tag = _loadConfigurationFrame;
            _saveConfigurationTsmi = new ToolStripMenuItem(Properties.Resources.SaveConfiguration, null, new EventHandler(menu_Click), Keys.S | Keys.Control | Keys.Alt);
            _saveConfigurationTsmi.Tag = _saveConfigurationFrame;
            _saveBatchFileTsmi = new ToolStripMenuItem(_saveBatchFileFrame == null ? string.Empty : _saveBatchFileFrame.Caption, null, new EventHandler(menu_Click));
            _saveBatchFileTsmi.Tag = _saveBatchFileFrame;
            _sendConfigurationTsmi = new ToolStripMenuItem(Properties.Resources.SendConfigurationFile, null, new EventHandler(menuTsmi_Click));

            // Tools
            _settingsTsmi = new ToolStripMenuItem(Properties.Resources.SettingsMenuLabel, null, new EventHandler(settingsTsmi_Click));
            _autoUnitTestTsmi = new ToolStripMenuItem("Batch Execution", null, new EventHandler(autoUnitTestTsmi_Click));
            boolAutoUT = Convert.ToBoolean(ConfigurationManager.AppSettings["AutoUnitTest"]);
        }
    }
}
