/*
 * Lets the user view and change a transducer's Modbus id and baud rate. The constructor builds the
 * controls, reads the current values through ReadModbusSettings and shows them; if the read fails
 * it reports the failure and leaves the defaults in place. OK writes both values back through
 * WriteModbusSettings and closes only when the write succeeds. The outcome goes into the static
 * fields status and isCanceled, which all instances share: callers read status after construction
 * and isCanceled after the dialog closes.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PTransducer;

namespace ConfigViewPT.Forms
{
    /// <summary>
    /// Shows and changes the Modbus id and baud rate of a connected transducer. The constructor
    /// reads the present settings: status tells whether the transducer answered. isCanceled is true
    /// when the form was closed without writing.
    /// </summary>
    public class ModbusSettings : Form
    {
        /// <summary>
        /// Static, so it holds the result of the most recently constructed instance: false when
        /// either of the two values read back was null.
        /// </summary>
        public static bool status;
        public static bool isCanceled;

        private readonly Transducer _transducer;
        private NumericUpDown modbusIdNud;
        private ComboBox baudRateCbo;

        public ModbusSettings(Transducer transducer)
        {
            _transducer = transducer;
            InitializeComponent();

            // Empty entries mean the transducer did not answer.
            string[] settings = transducer.ReadModbusSettings();
            // When the read fails the controls keep their defaults: id 1, because Minimum is 1,
            // and the first baud rate in the list.
            status = settings[0] != null && settings[1] != null;
            if (!status)
            {
                MessageBox.Show(Properties.Resources.ModbusReadFailed, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The id is clamped into 1..247 so that assigning an out-of-range reply cannot throw;
            // for example, 0 shows as 1 and 300 as 247. Convert.ToDecimal still throws on
            // non-numeric text.
            modbusIdNud.Value = Math.Max(modbusIdNud.Minimum, Math.Min(modbusIdNud.Maximum, Convert.ToDecimal(settings[0])));
            Enum_BaudRate baudRate;
            // If the baud-rate text does not parse, the combo box stays on its first entry.
            if (Enum.TryParse(settings[1], out baudRate))
            {
                // The cast to int matches the combo box's Key values, which okBtn_Click also reads
                // back as int.
                baudRateCbo.SelectedValue = (int)baudRate;
            }
        }

        private void InitializeComponent()
        {
            Text = Properties.Resources.ModbusCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 110);

            Label modbusIdLbl = new Label();
            modbusIdLbl.Text = Properties.Resources.ModbusIdLabel;
            modbusIdLbl.Location = new Point(12, 15);
            modbusIdLbl.Size = new Size(120, 20);

            modbusIdNud = new NumericUpDown();
            modbusIdNud.Name = "modbusIdNud";
            modbusIdNud.Minimum = 1;
            modbusIdNud.Maximum = 247;
            modbusIdNud.Location = new Point(138, 12);
            modbusIdNud.Size = new Size(170, 20);

            Label baudRateLbl = new Label();
            baudRateLbl.Text = Properties.Resources.ModbusBaudRateLabel;
            baudRateLbl.Location = new Point(12, 45);
            baudRateLbl.Size = new Size(120, 20);

            baudRateCbo = new ComboBox();
            baudRateCbo.Name = "baudRateCbo";
            baudRateCbo.DropDownStyle = ComboBoxStyle.DropDownList;
            baudRateCbo.Location = new Point(138, 42);
            baudRateCbo.Size = new Size(170, 21);
            baudRateCbo.DataSource = EnumCommonFunctions.GetEnumValues(typeof(Enum_BaudRate)).ToList();
            baudRateCbo.DisplayMember = "Value";
            baudRateCbo.ValueMember = "Key";

            Button okBtn = new Button();
            okBtn.Text = Properties.Resources.OK;
            okBtn.Location = new Point(152, 76);
            okBtn.Size = new Size(75, 25);
            okBtn.Click += okBtn_Click;

            Button cancelBtn = new Button();
            cancelBtn.Text = Properties.Resources.Cancel;
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(233, 76);
            cancelBtn.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { modbusIdLbl, modbusIdNud, baudRateLbl, baudRateCbo, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        private void okBtn_Click(object sender, EventArgs e)
        {
            // Both values are written in one call. If the write fails, the dialog stays open so
            // the user can retry or cancel.
            if (_transducer.WriteModbusSettings((int)modbusIdNud.Value, (Enum_BaudRate)(int)baudRateCbo.SelectedValue))
            {
                isCanceled = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ModbusWriteFailed, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Any close other than a successful OK (Cancel, Escape or the title-bar button) marks
            // the dialog as canceled.
            if (DialogResult != DialogResult.OK)
            {
                isCanceled = true;
            }
            base.OnFormClosing(e);
        }
    }
}
