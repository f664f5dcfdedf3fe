/*
 * Shows and edits a transducer's hardware settings: four analogue output channels, two digital
 * outputs, two communication channels, a class number, a serial number and, when
 * Capabilities.AuxVariants is set, auxiliary power limits. UpdateParameters copies values from the
 * transducer's InternalsReader into the child controls. Each control raises ChangeControlEvent,
 * and CheckChanged turns that into IsDirty. On apply, each group whose control differs from the
 * reader is sent as holding registers through WriteValues, always after a write to the
 * AllowInitialization register, and every write result is folded into one success flag. After a
 * fully successful apply the transducer is reset if connected and backgroundWorker is started if
 * idle; VisibleChanged picks the panel to show and fills option lists by program version.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ValneVik.Properties;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Common;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using System.Collections.Generic;

namespace ValneVik.Frames.Config
{
    /// <summary>
    /// The frame keeps no copy of the device values; Config, which is the transducer's
    /// InternalsReader, is the reference that every HasChanges, UpdateParameters and offline
    /// GetParameters call compares against or writes into.
    /// </summary>
    public class HardwareConfigFrame : BasePTConfigFrame
    {
        /// <summary>
        /// Casts BaseObject on every read, so an object of another type in BaseObject throws
        /// InvalidCastException here; the setter stores straight into BaseObject.
        /// </summary>
        internal Evnevio.EvviFen.Readers.InternalsReader Config { get { return (Evnevio.EvviFen.Readers.InternalsReader)BaseObject; } set { BaseObject = value; } }
        /// <summary>
        /// Binds Config to the same InternalsReader object the rest of the class reaches as
        /// _transducer.InternalsReader, so the two names refer to one reader throughout.
        /// </summary>
        public HardwareConfigFrame(ProTransducer transducer)
        {
            _transducer = transducer;

            Config = _transducer.InternalsReader;

            InitializeComponent();
        }
        /// <summary>
        /// Groups are handled in a fixed order: analogue 1 to 4, then digital and communication
        /// together, class, serial number and aux. An early return on an active analogue channel
        /// leaves the groups before it already written and the groups after it untouched.
        /// </summary>
        protected override void applyBtn_Click(object sender, EventArgs e)
        {
            // enable[i] ends up false only for outputs whose Quantity is Inactive; for example, if
            // output 3 is Inactive and the others are not, enable is {true, true, false, true}, so
            // only channel 3's hardware edits may be applied.
            bool[] enable = new bool[] { true, true, true, true };

            for (int i = 0; i < 4; i++)
            {
                if (_transducer.AnalogueOutputConfig.AnalogueOutput[i].Quantity == AnalogueOutputQuantity.Inactive)
                {
                    enable[i] = false;
                }
                else
                {
                    enable[i] = true;
                }
            }
            try
            {
                bool success = true;

                // The finally block restores both cursors on every exit path, including the early
                // returns after an error box.
                Application.UseWaitCursor = true; Cursor.Current = Cursors.WaitCursor;
                //verifica si existen cambios en analog output 1
                if (analogueOutputHardwareConfigControl1.HasChanges(Config.AnalogueHardwareConfiguration.AnalogueChannels[0]))
                {
                    // Analogue hardware may be changed only while the matching output is Inactive;
                    // any other quantity triggers the error box below.
                    if (enable[0] == false)
                    {
                        // The && short-circuit skips the unlock write when disconnected. The
                        // unlock is repeated before each group, so a single apply can write
                        // AllowInitialization several times.
                        if (_transducer.IsConnected && UnlockInitializationConfiguration())
                        {
                            success &= WriteInitialization(analogueOutputHardwareConfigControl1, 0);
                        }
                        else
                        {
                            // GetParameters copies the control's values into the reader's channel
                            // object, so offline or after a failed unlock the edit is kept in
                            // memory instead of on the device, and success is not lowered.
                            analogueOutputHardwareConfigControl1.GetParameters(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[0]);
                        }
                    }
                    else
                    {
                        // Returning inside try still runs finally, but IsDirty stays set and
                        // nothing is reset or re-read.
                        MessageBox.Show(Resources.AnalogueOutputActiveError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                        return;
                    }
                }
                //verifica si existen cambios en analog output 2
                if (analogueOutputHardwareConfigControl2.HasChanges(Config.AnalogueHardwareConfiguration.AnalogueChannels[1]))
                {
                    if (enable[1] == false)
                    {
                        if (_transducer.IsConnected && UnlockInitializationConfiguration())
                        {
                            success &= WriteInitialization(analogueOutputHardwareConfigControl2, 1);
                        }
                        else
                        {
                            analogueOutputHardwareConfigControl2.GetParameters(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[1]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.AnalogueOutputActiveError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                        return;
                    }
                }
                //verifica si existen cambios en analog output 3
                if (analogueOutputHardwareConfigControl3.HasChanges(Config.AnalogueHardwareConfiguration.AnalogueChannels[2]))
                {
                    if (enable[2] == false)
                    {
                        if (_transducer.IsConnected && UnlockInitializationConfiguration())
                        {
                            success &= WriteInitialization(analogueOutputHardwareConfigControl3, 2);
                        }
                        else
                        {
                            analogueOutputHardwareConfigControl3.GetParameters(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[2]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.AnalogueOutputActiveError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                        return;
                    }
                }
                //verifica si existen cambios en analog output 4
                if (analogueOutputHardwareConfigControl4.HasChanges(Config.AnalogueHardwareConfiguration.AnalogueChannels[3]))
                {
                    if (enable[3] == false)
                    {
                        if (_transducer.IsConnected && UnlockInitializationConfiguration())
                        {
                            success &= WriteInitialization(analogueOutputHardwareConfigControl4, 3);
                        }
                        else
                        {
                            analogueOutputHardwareConfigControl4.GetParameters(_transducer.InternalsReader.AnalogueHardwareConfiguration.AnalogueChannels[3]);
                        }
                    }
                    else
                    {
                        MessageBox.Show(Resources.AnalogueOutputActiveError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                        return;
                    }
                }

                //verifica si existen cambios en digitales o comunicación
                if (digitalOutputHardwareConfigControl1.HasChanges(Config.DigitalHardwareConfiguration.DigitalChannels[0]) ||
                    digitalOutputHardwareConfigControl2.HasChanges(Config.DigitalHardwareConfiguration.DigitalChannels[1]) ||
                    communicationHardwareConfigControl1.HasChanges(Config.CommChannelConfiguration.CommChannels[0]) ||
                    communicationHardwareConfigControl2.HasChanges(Config.CommChannelConfiguration.CommChannels[1]))
                {
                    // The two digital and two communication channels share one register, so a
                    // change in any one of the four rewrites all four from their controls.
                    if (_transducer.IsConnected && UnlockInitializationConfiguration())
                    {
                        success &= WriteInitialization();
                    }
                    else
                    {
                        // Offline, all four controls are copied into the reader, matching the
                        // single shared register written when connected.
                        digitalOutputHardwareConfigControl1.GetParameters(_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[0]);
                        digitalOutputHardwareConfigControl2.GetParameters(_transducer.InternalsReader.DigitalHardwareConfiguration.DigitalChannels[1]);
                        communicationHardwareConfigControl1.GetParameters(_transducer.InternalsReader.CommChannelConfiguration.CommChannels[0]);
                        communicationHardwareConfigControl2.GetParameters(_transducer.InternalsReader.CommChannelConfiguration.CommChannels[1]);
                    }
                }
                // HasChanges compares against the reader's class number; offline the control's
                // value is copied back into it like the other groups.
                if (classHardwareConfigControl1.HasChanges(Config.ClassNumber))
                {
                    if (_transducer.IsConnected && UnlockInitializationConfiguration())
                    {
                        success &= WriteClass();
                    }
                    else
                    {
                        classHardwareConfigControl1.GetParameters(_transducer.InternalsReader.ClassNumber);
                    }
                }
                // Unlike the groups above, there is no offline branch, so when disconnected the
                // edited serial number is neither written nor stored in the reader.
                if (serialNumberConfigControl1.HasChanges(Config.SerialNumber))
                {
                    if (_transducer.IsConnected && UnlockInitializationConfiguration())
                    {
                        success &= WriteSerialNumber();
                    }
                }


                // The aux group is considered only when the capability flag is set, matching
                // UpdateParameters, which disables the control otherwise; it likewise has no
                // offline branch.
                if (Evnevio.EvviFen.Common.Capabilities.AuxVariants)
                {

                    if (auxPowerHardwareConfigControl1.HasChanges(Config.AuxConfiguration.AuxLimits))
                    {
                        if (_transducer.IsConnected && UnlockInitializationConfiguration())
                        {
                            success &= WriteAux();
                        }
                    }
                
                }
            

                // A single failed write, whether unlock or data, clears success through &=, and
                // the frame then stops before the reset and the refresh.
                if (!success)
                {
                    //Show Message error
                    MessageBox.Show(Resources.ApplyError, Resources.ApplyErrorCaption, MessageBoxButtons.OK);
                    return;
                }

                // The reset happens only after every attempted write succeeded; offline edits stay
                // in the reader until a later apply.
                if(_transducer.IsConnected)
                    _transducer.ResetTransducer();

                // BackgroundWorker.RunWorkerAsync throws InvalidOperationException while a run is
                // in progress, so a busy worker is simply not restarted.
                if (!backgroundWorker.IsBusy)
                {
                    Application.UseWaitCursor = true; Cursor.Current = Cursors.WaitCursor;
                    backgroundWorker.RunWorkerAsync();
                }

                IsDirty = false;
            }
            finally
            {
                Cursor.Current = Cursors.Default; Application.UseWaitCursor = false;
            }
            
        }
        /// <summary>
        /// Writes one register to AllowInitialization in its own begin-and-commit transaction and
        /// reports whether that write succeeded; each write method below also runs in a separate
        /// transaction.
        /// </summary>
        private bool UnlockInitializationConfiguration()
        {
            // device initialization password (placeholder)
            ushort[] value = { 0 };
            return _transducer.WriteValues(ModBusHoldingRegister.AllowInitialization, value, TransactionOperation.BeginAndCommitTransaction).Success();
        }
        /// <summary>
        /// Builds a fresh AnalogueHardware from the control, packs it into one register through
        /// that type's explicit conversion to ushort, and writes it at Initialization plus the
        /// zero-based channel index, so channel 3 (index 2) goes to Initialization + 2.
        /// </summary>
        private bool WriteInitialization(AnalogueOutputHardwareConfigControl control, int index)
        {
            ushort[] reg = new ushort[1];
            var ahc = new AnalogueHardware();
            control.GetParameters(ahc);

            reg[0] = (ushort)ahc;

            return _transducer.WriteValues(ModBusHoldingRegister.Initialization + index, reg, TransactionOperation.BeginAndCommitTransaction).Success();
        }
        /// <summary>
        /// Packs both digital and both communication channels into one register, with the digital
        /// configuration as the high byte and the communication configuration as the low byte; if
        /// (byte)dhc were 0x12 and (byte)chc 0x34, the register would be (0x12 &lt;&lt; 8) | 0x34 =
        /// 0x1234.
        /// </summary>
        private bool WriteInitialization()
        {
            ushort[] reg = new ushort[1];
            var dhc = new DigitalHardwareConfiguration();
            var dh = new DigitalHardware();
            digitalOutputHardwareConfigControl1.GetParameters(dh);
            // Channels are added in control order, so list index 0 always holds control 1; the
            // byte conversions read the channels by their position in the list.
            dhc.DigitalChannels.Add(dh);
            dh = new DigitalHardware();
            digitalOutputHardwareConfigControl2.GetParameters(dh);
            dhc.DigitalChannels.Add(dh);

            var chc = new CommChannelConfiguration();
            var ch = new CommChannel();
            communicationHardwareConfigControl1.GetParameters(ch);
            chc.CommChannels.Add(ch);
            ch = new CommChannel();
            communicationHardwareConfigControl2.GetParameters(ch);
            chc.CommChannels.Add(ch);

            // Each configuration is narrowed to a byte by its own explicit conversion, so each
            // group has to fit in eight bits.
            byte lowByte = (byte)chc;
            byte highByte = (byte)dhc;
            reg[0] = (ushort)((highByte << 8) | lowByte);

            return _transducer.WriteValues(ModBusHoldingRegister.OtherCommRange, reg, TransactionOperation.BeginAndCommitTransaction).Success();
        }
        /// <summary>
        /// ClassNumber is text here, so UInt16.Parse throws FormatException on non-numeric text and
        /// OverflowException above 65535; the exception is not caught here and leaves
        /// applyBtn_Click after its finally block runs.
        /// </summary>
        private bool WriteClass()
        {
            ushort[] reg = new ushort[1];

            var cc = new ClassConfiguration();
            classHardwareConfigControl1.GetParameters(cc);

            reg[0] = UInt16.Parse(cc.ClassNumber);

            return _transducer.WriteValues(ModBusHoldingRegister.Class, reg, TransactionOperation.BeginAndCommitTransaction).Success();
        }
        /// <summary>
        /// The aux control returns the finished register value itself, so no packing is done in
        /// this frame.
        /// </summary>
        private bool WriteAux()
        {
            ushort[] reg = new ushort[1];
            reg[0] = auxPowerHardwareConfigControl1.GetParameters();
            return _transducer.WriteValues(ModBusHoldingRegister.AuxPower, reg, TransactionOperation.BeginAndCommitTransaction).Success();
        }
        /// <summary>
        /// Splits the serial number's bytes into two registers, upper 16 bits first. On a
        /// little-endian machine 0x00012345 gives bytes {45, 23, 01, 00}, so the offset 2 word is
        /// 0x0001 and the offset 0 word is 0x2345, and the registers are [0x0001, 0x2345].
        /// </summary>
        private bool WriteSerialNumber()
        {
            List<ushort> regList = new List<ushort>();

            var sn = serialNumberConfigControl1.GetParameters();
            byte[] buffer = BitConverter.GetBytes(sn);
            regList.Add(BitConverter.ToUInt16(buffer, 2));
            regList.Add(BitConverter.ToUInt16(buffer, 0));

            return _transducer.WriteValues(ModBusHoldingRegister.SerialNumber, regList.ToArray(), TransactionOperation.BeginAndCommitTransaction).Success();
        }
        /// <summary>
        /// IsDirty is taken from the sending control alone, so it reports whether that control now
        /// differs from the reader, not whether any control on the frame does.
        /// </summary>
        protected override void CheckChanged(object sender, EventArgs e)
        {
            bool changed = false;
            //analog
            AnalogueOutputHardwareConfigControl aoHardwareConfigControl = sender as AnalogueOutputHardwareConfigControl;
            if (aoHardwareConfigControl != null)
            {
                // The channel number is the last character of the control's Name:
                // "analogueOutputHardwareConfigControl3" gives 3, which selects
                // AnalogueChannels[2]. This depends on the designer names ending in a single digit
                // from 1 upward.
                int index = int.Parse(aoHardwareConfigControl.Name.Substring(aoHardwareConfigControl.Name.Length - 1, 1));
                changed = aoHardwareConfigControl.HasChanges(Config.AnalogueHardwareConfiguration.AnalogueChannels[index - 1]);
            }
            DigitalOutputHardwareConfigControl doHardwareConfigControl = sender as DigitalOutputHardwareConfigControl;
            if (doHardwareConfigControl != null)
            {
                int index = int.Parse(doHardwareConfigControl.Name.Substring(doHardwareConfigControl.Name.Length - 1, 1));
                changed |= doHardwareConfigControl.HasChanges(Config.DigitalHardwareConfiguration.DigitalChannels[index - 1]);
            }
            CommunicationHardwareConfigControl ccHardwareConfigControl = sender as CommunicationHardwareConfigControl;
            if (ccHardwareConfigControl != null)
            {
                int index = int.Parse(ccHardwareConfigControl.Name.Substring(ccHardwareConfigControl.Name.Length - 1, 1));
                changed |= ccHardwareConfigControl.HasChanges(Config.CommChannelConfiguration.CommChannels[index - 1]);
            }
            //class
            ClassHardwareConfigControl cHardwareConfigControl = sender as ClassHardwareConfigControl;
            if (cHardwareConfigControl != null)
            {
                changed |= cHardwareConfigControl.HasChanges(Config.ClassNumber);
            }
            SerialNumberConfigControl snHardwareConfigControl = sender as SerialNumberConfigControl;
            // Serial number edits count only while the control is enabled, and UpdateParameters
            // enables it only when the stored serial number equals uint.MaxValue.
            if (serialNumberConfigControl1.Enabled && snHardwareConfigControl != null)
            {
                changed |= snHardwareConfigControl.HasChanges(Config.SerialNumber);
            }
            AuxPowerHardwareConfigControl auxHardwareConfigControl = sender as AuxPowerHardwareConfigControl;
            if (auxPowerHardwareConfigControl1.Enabled && auxHardwareConfigControl != null)
            {
                changed |= auxHardwareConfigControl.HasChanges(Config.AuxConfiguration.AuxLimits);
            }

            IsDirty = changed;
        }
        /// <summary>
        /// Pushes every reader value into its control and then clears IsDirty, so a refresh
        /// discards pending edits; SuspendLayout and ResumeLayout batch the resulting relayout.
        /// </summary>
        protected override void UpdateParameters()
        {
            SuspendLayout();

            analogueOutputHardwareConfigControl1.UpdateParameters(Config.AnalogueHardwareConfiguration.AnalogueChannels[0]); analogueOutputHardwareConfigControl2.UpdateParameters(Config.AnalogueHardwareConfiguration.AnalogueChannels[1]);
            analogueOutputHardwareConfigControl3.UpdateParameters(Config.AnalogueHardwareConfiguration.AnalogueChannels[2]); analogueOutputHardwareConfigControl4.UpdateParameters(Config.AnalogueHardwareConfiguration.AnalogueChannels[3]);

            // Each of the four analogue outputs takes OutUnit from the Unit reported by its
            // GetHardware, so the output configuration follows the hardware unit each time the
            // frame refreshes.
            _transducer.AnalogueOutputConfig.AnalogueOutput[0].OutUnit = _transducer.AnalogueOutputConfig.AnalogueOutput[0].GetHardware().Unit;
            _transducer.AnalogueOutputConfig.AnalogueOutput[1].OutUnit = _transducer.AnalogueOutputConfig.AnalogueOutput[1].GetHardware().Unit;
            _transducer.AnalogueOutputConfig.AnalogueOutput[2].OutUnit = _transducer.AnalogueOutputConfig.AnalogueOutput[2].GetHardware().Unit;
            _transducer.AnalogueOutputConfig.AnalogueOutput[3].OutUnit = _transducer.AnalogueOutputConfig.AnalogueOutput[3].GetHardware().Unit;

            digitalOutputHardwareConfigControl1.UpdateParameters(Config.DigitalHardwareConfiguration.DigitalChannels[0]); digitalOutputHardwareConfigControl2.UpdateParameters(Config.DigitalHardwareConfiguration.DigitalChannels[1]);
            communicationHardwareConfigControl1.UpdateParameters(Config.CommChannelConfiguration.CommChannels[0]); communicationHardwareConfigControl2.UpdateParameters(Config.CommChannelConfiguration.CommChannels[1]);
            classHardwareConfigControl1.UpdateParameters(Config.ClassNumber);
            // The serial number can be edited only when the stored value is uint.MaxValue; any
            // other value leaves the control disabled, which CheckChanged also respects.
            serialNumberConfigControl1.UpdateParameters(Config.SerialNumber); serialNumberConfigControl1.Enabled = (Config.SerialNumber == uint.MaxValue);
            // When the capability flag is clear, the aux control is only disabled and not
            // refreshed, so it keeps whatever values it last held.
            if (Evnevio.EvviFen.Common.Capabilities.AuxVariants)
            {
                auxPowerHardwareConfigControl1.Enabled = true;
                auxPowerHardwareConfigControl1.UpdateParameters(Config.AuxConfiguration);
            }
            else
            {
                auxPowerHardwareConfigControl1.Enabled = false;
            }
            IsDirty = false;



            ResumeLayout();
        }
        /// <summary>
        /// The base frame is localized first, then each child control, then each control's
        /// ComponentName property.
        /// </summary>
        public override void SetLanguage(System.Globalization.CultureInfo cultureInfo)
        {
            base.SetLanguage(cultureInfo);

            SuspendLayout();
            Cursor.Current = Cursors.WaitCursor;

            analogueOutputHardwareConfigControl1.SetLanguage(cultureInfo);analogueOutputHardwareConfigControl2.SetLanguage(cultureInfo);
            analogueOutputHardwareConfigControl3.SetLanguage(cultureInfo);analogueOutputHardwareConfigControl4.SetLanguage(cultureInfo);
            digitalOutputHardwareConfigControl1.SetLanguage(cultureInfo); digitalOutputHardwareConfigControl2.SetLanguage(cultureInfo);
            communicationHardwareConfigControl1.SetLanguage(cultureInfo); communicationHardwareConfigControl2.SetLanguage(cultureInfo);
            classHardwareConfigControl1.SetLanguage(cultureInfo);
            serialNumberConfigControl1.SetLanguage(cultureInfo);

            // The ResourceManager is built from this frame's own type, so ComponentName texts come
            // from this frame's resources; for each control the manager and culture are passed to
            // Helpers.SetProperty.
            System.Resources.ResourceManager manager = new System.Resources.ResourceManager(this.GetType());
            Helpers.SetProperty(analogueOutputHardwareConfigControl1, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(analogueOutputHardwareConfigControl2, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(analogueOutputHardwareConfigControl3, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(analogueOutputHardwareConfigControl4, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(digitalOutputHardwareConfigControl1, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(digitalOutputHardwareConfigControl2, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(communicationHardwareConfigControl1, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(communicationHardwareConfigControl2, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(classHardwareConfigControl1, "ComponentName", manager, cultureInfo);
            Helpers.SetProperty(serialNumberConfigControl1, "ComponentName", manager, cultureInfo);
            ResumeLayout();

        }
        /// <summary>
        /// The read result is kept in _transmitResult. A not-connected result while disconnected
        /// counts as success, so working offline against the reader's current values is not
        /// reported as a read failure.
        /// </summary>
        protected override bool ReadConfiguration()
        {
            _transmitResult = Config.Read();

            if (!_transducer.IsConnected && _transmitResult.Includes(TransmitResults.trNotConnected))
            {
                return true;
            }

            return _transmitResult.Success();
        }
        /// <summary>
        /// Enabled follows CanCommitChanges. The no-write-access label appears only when the
        /// transducer is connected but cannot commit. Bootloader mode replaces the editing panel
        /// with a message; otherwise the panel is shown and, when the frame becomes visible, the
        /// worker is started and the option lists are rebuilt.
        /// </summary>
        private void HardwareConfigFrame_VisibleChanged(object sender, EventArgs e)
        {
            Enabled = _transducer.CanCommitChanges;
            ShowHideNoWriteAccessLabel(_transducer.IsConnected && !_transducer.CanCommitChanges);
            if (_transducer.IsConnected && _transducer.ConnectionMode == ConnectionMode.BootloaderMode)
            {
                NoConnectionPanelVisible = true;
                // panel1 takes the opposite of NoConnectionPanelVisible, which was just set to
                // true, so the editing panel is hidden.
                panel1.Visible = !NoConnectionPanelVisible;
                blackInfoLbl.Text = Resources.ConnectionMessage2;
            }
            else
            {
                panel1.Visible = true;
                noConnectionPnl.Visible = !panel1.Visible;

                SuspendLayout();
                if (Visible)
                {
                    // Same IsBusy guard as in apply, because visibility can change while a
                    // previous run is still going.
                    if (!backgroundWorker.IsBusy)
                    {
                        Application.UseWaitCursor = true; Cursor.Current = Cursors.WaitCursor;
                        backgroundWorker.RunWorkerAsync();
                    }
                    List<string> commOptionsList = new List<string>();
                    List<string> basicOptionsList = new List<string>();
                    // The internal version gets four communication options and three digital
                    // options and also shows the second communication, class and serial number
                    // controls; other versions get two options in each list and hide those three
                    // controls.
                    if (MainFrame.ProgramVersion == ProgramVersions.InternalVersion)
                    {
                        commOptionsList.Add(Resources.NoHardware); commOptionsList.Add(Resources.CommUSB); commOptionsList.Add(Resources.CommRS485); commOptionsList.Add(Resources.CommETHERNET);
                        basicOptionsList.Add(Resources.NoHardware); basicOptionsList.Add(string.Format("110V {0}", Resources.Relay)); basicOptionsList.Add(string.Format("230V {0}",Resources.Relay));
                    }
                    else
                    {
                        basicOptionsList.Add(Resources.NoHardware);
                        basicOptionsList.Add(string.Format("110V {0}", Resources.Relay));


                        commOptionsList.Add(Resources.NoHardware); 
                        commOptionsList.Add(Resources.CommRS485);
                    }
                    // Each digital control gets its own array from a separate ToArray call, so
                    // changing one control's items does not affect the other's.
                    digitalOutputHardwareConfigControl1.Items = basicOptionsList.ToArray(); digitalOutputHardwareConfigControl2.Items = basicOptionsList.ToArray();
                    communicationHardwareConfigControl1.Items = commOptionsList.ToArray();
                    communicationHardwareConfigControl2.Visible = MainFrame.ProgramVersion == ProgramVersions.InternalVersion;
                    classHardwareConfigControl1.Visible = MainFrame.ProgramVersion == ProgramVersions.InternalVersion;
                    serialNumberConfigControl1.Visible = MainFrame.ProgramVersion == ProgramVersions.InternalVersion;

                }

                ResumeLayout();
            }
        }
        /// <summary>
        /// Disposes the designer container only when called from Dispose() and the container
        /// exists, then lets the base frame release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Creates the child controls, applies their localized layout, and subscribes every
        /// ChangeControlEvent to CheckChanged and VisibleChanged to the visibility handler. The
        /// Name values set here must end in their channel digit, because CheckChanged parses that
        /// digit.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HardwareConfigFrame));
            this.panel1 = new System.Windows.Forms.Panel();
            this.auxPowerHardwareConfigControl1 = new ValneVik.Frames.Config.AuxPowerHardwareConfigControl();
            this.serialNumberConfigControl1 = new ValneVik.Frames.Config.SerialNumberConfigControl();
            this.classHardwareConfigControl1 = new ValneVik.Frames.Config.ClassHardwareConfigControl();
            this.communicationHardwareGbx = new System.Windows.Forms.GroupBox();
            this.communicationHardwareConfigControl2 = new ValneVik.Frames.Config.CommunicationHardwareConfigControl();
            this.communicationHardwareConfigControl1 = new ValneVik.Frames.Config.CommunicationHardwareConfigControl();
            this.digitalHardwareGbx = new System.Windows.Forms.GroupBox();
            this.digitalOutputHardwareConfigControl2 = new ValneVik.Frames.Config.DigitalOutputHardwareConfigControl();
            this.digitalOutputHardwareConfigControl1 = new ValneVik.Frames.Config.DigitalOutputHardwareConfigControl();
            this.analogueHardwareGbx = new System.Windows.Forms.GroupBox();
            this.analogueOutputHardwareConfigControl4 = new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl();
            this.analogueOutputHardwareConfigControl3 = new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl();
            this.analogueOutputHardwareConfigControl2 = new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl();
            this.analogueOutputHardwareConfigControl1 = new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl();
            this.bottomPanel.SuspendLayout();
            this.noConnectionPnl.SuspendLayout();
            this.panel1.SuspendLayout();
            this.communicationHardwareGbx.SuspendLayout();
            this.digitalHardwareGbx.SuspendLayout();
            this.analogueHardwareGbx.SuspendLayout();
            this.SuspendLayout();
            // 
            // applyBtn
            // 
            resources.ApplyResources(this.applyBtn, "applyBtn");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(this.bottomPanel, "bottomPanel");
            // 
            // readBtn
            // 
            resources.ApplyResources(this.readBtn, "readBtn");
            // 
            // noConnectionPnl
            // 
            resources.ApplyResources(this.noConnectionPnl, "noConnectionPnl");
            this.noConnectionPnl.BackColor = System.Drawing.Color.Transparent;
            // 
            // contentPanel
            // 
            resources.ApplyResources(this.contentPanel, "contentPanel");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.auxPowerHardwareConfigControl1);
            this.panel1.Controls.Add(this.serialNumberConfigControl1);
            this.panel1.Controls.Add(this.classHardwareConfigControl1);
            this.panel1.Controls.Add(this.communicationHardwareGbx);
            this.panel1.Controls.Add(this.digitalHardwareGbx);
            this.panel1.Controls.Add(this.analogueHardwareGbx);
            this.panel1.MinimumSize = new System.Drawing.Size(589, 496);
            this.panel1.Name = "panel1";
            // 
            // auxPowerHardwareConfigControl1
            // 
            resources.ApplyResources(this.auxPowerHardwareConfigControl1, "auxPowerHardwareConfigControl1");
            this.auxPowerHardwareConfigControl1.Name = "auxPowerHardwareConfigControl1";
            this.auxPowerHardwareConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.AuxPowerHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // serialNumberConfigControl1
            // 
            resources.ApplyResources(this.serialNumberConfigControl1, "serialNumberConfigControl1");
            this.serialNumberConfigControl1.Name = "serialNumberConfigControl1";
            this.serialNumberConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.SerialNumberConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // classHardwareConfigControl1
            // 
            resources.ApplyResources(this.classHardwareConfigControl1, "classHardwareConfigControl1");
            this.classHardwareConfigControl1.Name = "classHardwareConfigControl1";
            this.classHardwareConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.ClassHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // communicationHardwareGbx
            // 
            this.communicationHardwareGbx.Controls.Add(this.communicationHardwareConfigControl2);
            this.communicationHardwareGbx.Controls.Add(this.communicationHardwareConfigControl1);
            resources.ApplyResources(this.communicationHardwareGbx, "communicationHardwareGbx");
            this.communicationHardwareGbx.Name = "communicationHardwareGbx";
            this.communicationHardwareGbx.TabStop = false;
            // 
            // communicationHardwareConfigControl2
            // 
            resources.ApplyResources(this.communicationHardwareConfigControl2, "communicationHardwareConfigControl2");
            this.communicationHardwareConfigControl2.Name = "communicationHardwareConfigControl2";
            this.communicationHardwareConfigControl2.ChangeControlEvent += new ValneVik.Frames.Config.CommunicationHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // communicationHardwareConfigControl1
            // 
            resources.ApplyResources(this.communicationHardwareConfigControl1, "communicationHardwareConfigControl1");
            this.communicationHardwareConfigControl1.Name = "communicationHardwareConfigControl1";
            this.communicationHardwareConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.CommunicationHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // digitalHardwareGbx
            // 
            this.digitalHardwareGbx.Controls.Add(this.digitalOutputHardwareConfigControl2);
            this.digitalHardwareGbx.Controls.Add(this.digitalOutputHardwareConfigControl1);
            resources.ApplyResources(this.digitalHardwareGbx, "digitalHardwareGbx");
            this.digitalHardwareGbx.Name = "digitalHardwareGbx";
            this.digitalHardwareGbx.TabStop = false;
            // 
            // digitalOutputHardwareConfigControl2
            // 
            resources.ApplyResources(this.digitalOutputHardwareConfigControl2, "digitalOutputHardwareConfigControl2");
            this.digitalOutputHardwareConfigControl2.Name = "digitalOutputHardwareConfigControl2";
            this.digitalOutputHardwareConfigControl2.ChangeControlEvent += new ValneVik.Frames.Config.DigitalOutputHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // digitalOutputHardwareConfigControl1
            // 
            resources.ApplyResources(this.digitalOutputHardwareConfigControl1, "digitalOutputHardwareConfigControl1");
            this.digitalOutputHardwareConfigControl1.Name = "digitalOutputHardwareConfigControl1";
            this.digitalOutputHardwareConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.DigitalOutputHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // analogueHardwareGbx
            // 
            this.analogueHardwareGbx.Controls.Add(this.analogueOutputHardwareConfigControl4);
            this.analogueHardwareGbx.Controls.Add(this.analogueOutputHardwareConfigControl3);
            this.analogueHardwareGbx.Controls.Add(this.analogueOutputHardwareConfigControl2);
            this.analogueHardwareGbx.Controls.Add(this.analogueOutputHardwareConfigControl1);
            resources.ApplyResources(this.analogueHardwareGbx, "analogueHardwareGbx");
            this.analogueHardwareGbx.Name = "analogueHardwareGbx";
            this.analogueHardwareGbx.TabStop = false;
            // 
            // analogueOutputHardwareConfigControl4
            // 
            resources.ApplyResources(this.analogueOutputHardwareConfigControl4, "analogueOutputHardwareConfigControl4");
            this.analogueOutputHardwareConfigControl4.Name = "analogueOutputHardwareConfigControl4";
            this.analogueOutputHardwareConfigControl4.ChangeControlEvent += new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // analogueOutputHardwareConfigControl3
            // 
            resources.ApplyResources(this.analogueOutputHardwareConfigControl3, "analogueOutputHardwareConfigControl3");
            this.analogueOutputHardwareConfigControl3.Name = "analogueOutputHardwareConfigControl3";
            this.analogueOutputHardwareConfigControl3.ChangeControlEvent += new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // analogueOutputHardwareConfigControl2
            // 
            resources.ApplyResources(this.analogueOutputHardwareConfigControl2, "analogueOutputHardwareConfigControl2");
            this.analogueOutputHardwareConfigControl2.Name = "analogueOutputHardwareConfigControl2";
            this.analogueOutputHardwareConfigControl2.ChangeControlEvent += new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // analogueOutputHardwareConfigControl1
            // 
            resources.ApplyResources(this.analogueOutputHardwareConfigControl1, "analogueOutputHardwareConfigControl1");
            this.analogueOutputHardwareConfigControl1.Name = "analogueOutputHardwareConfigControl1";
            this.analogueOutputHardwareConfigControl1.ChangeControlEvent += new ValneVik.Frames.Config.AnalogueOutputHardwareConfigControl.ChangeControlEventHandler(this.CheckChanged);
            // 
            // HardwareConfigFrame
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "HardwareConfigFrame";
            this.NoConnectionPanelVisible = false;
            this.VisibleChanged += new System.EventHandler(this.HardwareConfigFrame_VisibleChanged);
            this.Controls.SetChildIndex(this.contentPanel, 0);
            this.Controls.SetChildIndex(this.bottomPanel, 0);
            this.Controls.SetChildIndex(this.noConnectionPnl, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.noConnectionPnl.ResumeLayout(false);
            this.noConnectionPnl.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.communicationHardwareGbx.ResumeLayout(false);
            this.digitalHardwareGbx.ResumeLayout(false);
            this.analogueHardwareGbx.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The designer container that Dispose releases; it stays null here, so Dispose skips it.
        /// </summary>
        private IContainer components = null;
        private Panel panel1;
        private GroupBox analogueHardwareGbx;
        /// <summary>
        /// The digit at the end of each analogue control's name selects its channel, both in apply,
        /// which uses it directly, and in CheckChanged, which parses it from Name.
        /// </summary>
        private AnalogueOutputHardwareConfigControl analogueOutputHardwareConfigControl4;
        private AnalogueOutputHardwareConfigControl analogueOutputHardwareConfigControl3;
        private AnalogueOutputHardwareConfigControl analogueOutputHardwareConfigControl2;
        private AnalogueOutputHardwareConfigControl analogueOutputHardwareConfigControl1;
        private GroupBox communicationHardwareGbx;
        private GroupBox digitalHardwareGbx;
        private DigitalOutputHardwareConfigControl digitalOutputHardwareConfigControl2;
        private DigitalOutputHardwareConfigControl digitalOutputHardwareConfigControl1;
        private CommunicationHardwareConfigControl communicationHardwareConfigControl2;
        private CommunicationHardwareConfigControl communicationHardwareConfigControl1;
        private ClassHardwareConfigControl classHardwareConfigControl1;
        private SerialNumberConfigControl serialNumberConfigControl1;
        /// <summary>
        /// Edited only when Capabilities.AuxVariants is set; otherwise UpdateParameters disables it
        /// and apply ignores it.
        /// </summary>
        private AuxPowerHardwareConfigControl auxPowerHardwareConfigControl1;

    }
}
