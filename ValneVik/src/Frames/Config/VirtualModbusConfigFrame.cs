/*
 * Edits the virtual Modbus map stored in the transducer's VirtualModbusConfig through a column of
 * drop-downs, one for each map slot. ReadConfiguration reads the config, and UpdateParameters
 * copies its map into the drop-downs. Each selection change runs CheckChanged, which compares the
 * drop-downs with the stored map to set IsDirty. Apply writes the drop-down list back and restores
 * the previous list if a write fails while connected. The _updating flag keeps CheckChanged quiet
 * while UpdateParameters fills the drop-downs.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Configuration;

using ValneVik.Properties;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// Internal configuration page of the virtual Modbus map: the instant values the transducer
    /// copies, in this order, into its contiguous block of virtual input registers. An entry set
    /// to "-" ends the map.
    /// </summary>
    public class VirtualModbusConfigFrame : BasePTConfigFrame
    {
        /// <summary>
        /// Item at index 0 of every drop-down; it is a string, not a ModBusInputRegister, which is
        /// how GetMap detects the end of the map.
        /// </summary>
        private const string NoEntry = "-";

        private Panel mapPnl;
        /// <summary>
        /// Sized from Config.VirtualModbusMapSize when the frame is built; slot i is labelled with
        /// address VirtualInputRegisters + 2 * i.
        /// </summary>
        private ComboBox[] entryCbos;
        /// <summary>
        /// True only while UpdateParameters sets selections, so the SelectedIndexChanged calls it
        /// causes do not change IsDirty.
        /// </summary>
        private bool _updating = false;

        internal VirtualModbusConfig Config
        {
            get { return (VirtualModbusConfig)BaseObject; }
            set { BaseObject = value; }
        }

        public VirtualModbusConfigFrame(ProTransducer transducer)
            : base()
        {
            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Creating Virtual Modbus config frame.", new StackFrame(true)));

            _transducer = transducer;
            // Config must be set before InitializeComponent, which reads VirtualModbusMapSize to
            // size the drop-down array.
            Config = _transducer.VirtualModbusConfig;

            InitializeComponent();

            MainFrame.LogDebugString(MainFrame.FormatLogMessage("Finished creating Virtual Modbus config frame.", new StackFrame(true)));
        }

        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // A copy taken before the map is replaced, so a failed write can put the old entries
            // back.
            List<ModBusInputRegister> original = new List<ModBusInputRegister>(Config.VirtualModbusMap);
            Config.VirtualModbusMap = GetMap();

            // An error is shown and rolled back only while connected; when disconnected, the new
            // map stays in Config and the frame is marked clean.
            if (!Config.Write().Success() && _transducer.IsConnected)
            {
                MessageBox.Show(Resources.ApplyError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                Config.VirtualModbusMap = original;
                return;
            }
            IsDirty = false;
        }

        protected override void CheckChanged(object sender, EventArgs e)
        {
            if (_updating)
            {
                return;
            }
            List<ModBusInputRegister> map = GetMap();
            // A count difference decides at once: a stored map of 3 entries against 2 slots before
            // a "-" counts as changed. With equal counts, entries are compared in order until the
            // first one that differs.
            bool changed = map.Count != Config.VirtualModbusMap.Count;
            for (int i = 0; !changed && i < map.Count; i++)
            {
                changed = map[i] != Config.VirtualModbusMap[i];
            }
            IsDirty = changed;
        }

        protected override void UpdateParameters()
        {
            _updating = true;
            for (int i = 0; i < entryCbos.Length; i++)
            {
                // Slots past the end of the stored map show "-", so the map read back by GetMap
                // ends where the stored one did.
                if (i < Config.VirtualModbusMap.Count)
                {
                    entryCbos[i].SelectedItem = Config.VirtualModbusMap[i];
                    // SelectedIndex stays -1 when the stored register is not among the items built
                    // in InitializeComponent.
                    if (entryCbos[i].SelectedIndex < 0)
                    {
                        // A register outside the instant values is shown as it is.
                        entryCbos[i].Items.Add(Config.VirtualModbusMap[i]);
                        entryCbos[i].SelectedItem = Config.VirtualModbusMap[i];
                    }
                }
                else
                {
                    entryCbos[i].SelectedIndex = 0;
                }
            }
            _updating = false;
            IsDirty = false;
        }

        protected override bool ReadConfiguration()
        {
            _transmitResult = Config.Read();
            // When disconnected, a not-connected result counts as success, so the drop-downs are
            // still filled from Config.
            if (!_transducer.IsConnected && _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                return true;
            }
            return _transmitResult.Success();
        }

        /// <summary>
        /// The entries up to the first "-".
        /// </summary>
        private List<ModBusInputRegister> GetMap()
        {
            List<ModBusInputRegister> map = new List<ModBusInputRegister>();
            foreach (ComboBox entryCbo in entryCbos)
            {
                // A later register is ignored once a "-" appears: slots A, "-", B give the map
                // [A].
                if (!(entryCbo.SelectedItem is ModBusInputRegister))
                {
                    break;
                }
                map.Add((ModBusInputRegister)entryCbo.SelectedItem);
            }
            return map;
        }

        private void VirtualModbusConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            // The whole frame is disabled without commit rights; the no-write-access label appears
            // only when connected.
            Enabled = _transducer.CanCommitChanges;
            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);

            // In bootloader mode the map is hidden and no read is started.
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                mapPnl.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
            }
            else
            {
                mapPnl.Visible = true;
                noConnectionPnl.Visible = !mapPnl.Visible;
                // A read is started only for a visible frame with no read already running; a
                // disconnected transducer still gets one, and ReadConfiguration accepts its
                // result.
                if (Visible && !backgroundWorker.IsBusy)
                {
                    Application.UseWaitCursor = true;
                    Cursor.Current = Cursors.WaitCursor;
                    backgroundWorker.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// One drop-down per map entry, offering "-" and the instant value registers (each value
        /// spans two registers, so every second address).
        /// </summary>
        private void InitializeComponent()
        {
            this.mapPnl = new Panel();
            this.mapPnl.SuspendLayout();
            this.SuspendLayout();

            List<object> registers = new List<object>();
            registers.Add(NoEntry);
            foreach (ModBusInputRegister register in Enum.GetValues(typeof(ModBusInputRegister)))
            {
                if (register <= ModBusInputRegister.MDReactivePowerExpL3 && ((ushort)register % 2) == 0 && !registers.Contains(register))
                {
                    registers.Add(register);
                }
            }

            entryCbos = new ComboBox[Config.VirtualModbusMapSize];
            for (int i = 0; i < entryCbos.Length; i++)
            {
                Label entryLbl = new Label();
                entryLbl.Text = string.Format("{0} (0x{1:X4}):", i + 1, (ushort)ModBusInputRegister.VirtualInputRegisters + 2 * i);
                entryLbl.Location = new Point(12, 15 + i * 27);
                entryLbl.Size = new Size(110, 20);

                ComboBox entryCbo = new ComboBox();
                entryCbo.DropDownStyle = ComboBoxStyle.DropDownList;
                entryCbo.Location = new Point(130, 12 + i * 27);
                entryCbo.Size = new Size(260, 21);
                entryCbo.Name = "entry" + (i + 1) + "Cbo";
                entryCbo.Items.AddRange(registers.ToArray());
                entryCbo.SelectedIndex = 0;
                entryCbo.SelectedIndexChanged += new EventHandler(this.CheckChanged);
                entryCbos[i] = entryCbo;

                this.mapPnl.Controls.Add(entryLbl);
                this.mapPnl.Controls.Add(entryCbo);
            }

            this.mapPnl.Dock = DockStyle.Fill;
            this.mapPnl.AutoScroll = true;
            this.mapPnl.Name = "mapPnl";

            this.Controls.Add(this.mapPnl);
            this.Controls.SetChildIndex(this.mapPnl, 0);
            this.Name = "VirtualModbusConfigFrame";
            this.Caption = "Virtual Modbus";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new EventHandler(this.VirtualModbusConfigFrame_VisibleChanged);

            this.mapPnl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
