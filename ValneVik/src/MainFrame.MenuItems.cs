using System;
using System.Diagnostics;
using System.Windows.Forms;
using Evnevio.Logging;

namespace ValneVik
{
    public partial class MainFrame
    {
        /// <summary>
        /// Builds the context menu and the items InsertMenuItems places in the host's Archive, View
        /// and Tools menus. The texts come from menuStringList (SetLanguage sets them again by the
        /// same indexes); the frame items carry their frame in Tag for menu_Click and
        /// reportView_Click.
        /// </summary>
        private void CreateMenuItems()
        {
            LogDebugString(FormatLogMessage("Creating menus in " + this.GetType().Namespace + ".", new StackFrame(true)));

            // Context menu of this plug-in's node: add a transducer below it.
            _addTransducerContextTsmi = new ToolStripMenuItem(menuStringList.Items[0], null, new EventHandler(addTransducer_Click), Keys.N | Keys.Control | Keys.Alt);
            _addTransducerContextTsmi.Tag = this;
            this.ContextMenuStripItem.Items.Add(_addTransducerContextTsmi);

            // Archive
            _addTransducerTsmi = new ToolStripMenuItem(menuStringList.Items[0], null, new EventHandler(addTransducer_Click), Keys.N | Keys.Control | Keys.Alt);
            _addTransducerTsmi.Tag = this;
            _removeTransducerTsmi = new ToolStripMenuItem(menuStringList.Items[1], null, new EventHandler(removeTransducer_Click), Keys.R | Keys.Control | Keys.Alt);
            _openTransducerConfigTsmi = new ToolStripMenuItem(menuStringList.Items[6], null, new EventHandler(openTransducerConfig_Click), Keys.O | Keys.Control | Keys.Alt);
            _saveTransducerConfigTsmi = new ToolStripMenuItem(menuStringList.Items[7], null, new EventHandler(saveTransducerConfig_Click), Keys.S | Keys.Control | Keys.Alt);
            _connectTsmi = new ToolStripMenuItem(menuStringList.Items[2], imageList.Images[0], new EventHandler(connectTransducer_Click), Keys.C | Keys.Control | Keys.Alt);
            _disconnectTsmi = new ToolStripMenuItem(menuStringList.Items[3], imageList.Images[1], new EventHandler(disconnectTransducer_Click), Keys.D | Keys.Control | Keys.Alt);
            _disconnectTsmi.Enabled = false;
            _printTsmi = new ToolStripMenuItem(menuStringList.Items[4], imageList.Images[2], new EventHandler(print_Click), Keys.P | Keys.Control);
            _printTsmi.Enabled = false;

            // View
            _transducerInfoTsmi = new ToolStripMenuItem(menuStringList.Items[5], null, new EventHandler(menu_Click), Keys.I | Keys.Control | Keys.Alt);
            _transducerInfoTsmi.Tag = _transducerInfoFrame;
            _transducerConfigSummaryTsmi = new ToolStripMenuItem(menuStringList.Items[8], null, new EventHandler(reportView_Click));
            _transducerConfigSummaryTsmi.Tag = _configurationSummaryFrame;
            _transducerLabelTsmi = new ToolStripMenuItem(menuStringList.Items[16], null, new EventHandler(reportView_Click), Keys.L | Keys.Control);
            _transducerLabelTsmi.Tag = _labelSummaryFrame;

            // Tools
            _uploadFirmwareTsmi = new ToolStripMenuItem(menuStringList.Items[14], null, new EventHandler(menu_Click));
            _uploadFirmwareTsmi.Tag = _firmwareUploadFrame;
            _changePasswordTsmi = new ToolStripMenuItem(menuStringList.Items[15], null, new EventHandler(changePasswordTsmi_Click));
            _resetMDValuesTsmi = new ToolStripMenuItem(menuStringList.Items[18], null, new EventHandler(resetMDValuesTsmi_Click));
            _enterBootloaderTsmi = new ToolStripMenuItem(menuStringList.Items[9], null, new EventHandler(enterBootloaderTsmi_Click));
            _resetTransducerTsmi = new ToolStripMenuItem(Properties.Resources.ResetTransducer, null, new EventHandler(resetTransducerTsmi_Click));
            _zeroLogsTsmi = new ToolStripMenuItem(menuStringList.Items[10], null, new EventHandler(zeroEventLogTsmi_Click));
            _settingsTsmi = new ToolStripMenuItem(string.Format(menuStringList.Items[13], ProductName), null, new EventHandler(settingsTsmi_Click));

            // Help
            _aboutTsmi = new ToolStripMenuItem(string.Format(menuStringList.Items[12], ProductName), null, new EventHandler(aboutTsmi_Click));

            LogDebugString(FormatLogMessage("Finished creating menus in " + this.GetType().Namespace + ".", new StackFrame(true)));
        }

        /// <summary>
        /// The file logger the logging level form added, replaced on each change of level.
        /// </summary>
        private static FileLogger _levelLogger = null;
        private static LoggingLevels _loggingLevel = LoggingLevels.Information;

        internal static LoggingLevels LoggingLevel
        {
            get { return _loggingLevel; }
        }

        /// <summary>
        /// Logs from now on at the given level to the plug-in's own log file (LoggingLevelForm); the
        /// internal debug log of the InternalDebugLogging setting stays as it is.
        /// </summary>
        internal static void SetLoggingLevel(LoggingLevels level)
        {
            _loggingLevel = level;
            if (_logDriver == null)
            {
                return;
            }
            if (_levelLogger != null)
            {
                _logDriver.RemoveLogger(_levelLogger);
                _levelLogger.CleanUp();
            }
            _levelLogger = new FileLogger(typeof(MainFrame).Namespace + ".log", level, true);
            _logDriver.AddLogger(_levelLogger);
        }
    }
}
