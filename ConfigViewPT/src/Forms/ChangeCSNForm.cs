using System;
using System.Drawing;
using System.Windows.Forms;
using PTransducer;

namespace ConfigViewPT.Forms
{
    /// <summary>
    /// Changes the customer serial number of a connected transducer. The constructor reads the
    /// present number: status tells whether the transducer answered. isCanceled is true when the
    /// form was closed without writing a new number.
    /// </summary>
    public class ChangeCSNForm : Form
    {
        public static bool status;
        public static bool isCanceled;

        private readonly Transducer _transducer;
        private TextBox csnTxt;
        private Button okBtn;

        public ChangeCSNForm(Transducer transducer)
        {
            _transducer = transducer;
            InitializeComponent();

            // The transducer answers with null for a number that was never set; only a failed
            // connection leaves it unreachable.
            string csn = transducer.IsConnected ? transducer.ReadCustomerSerialNumber() : null;
            status = transducer.IsConnected;
            csnTxt.Text = csn ?? string.Empty;
        }

        private void InitializeComponent()
        {
            Text = Properties.Resources.ChangeCSNCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 100);

            Label csnLbl = new Label();
            csnLbl.Text = Properties.Resources.ChangeCSNLabel;
            csnLbl.Location = new Point(12, 12);
            csnLbl.Size = new Size(296, 20);

            csnTxt = new TextBox();
            csnTxt.Name = "csnTxt";
            csnTxt.MaxLength = 8;
            csnTxt.Location = new Point(12, 34);
            csnTxt.Size = new Size(296, 20);

            okBtn = new Button();
            okBtn.Name = "okBtn";
            okBtn.Text = Properties.Resources.OK;
            okBtn.Location = new Point(152, 64);
            okBtn.Size = new Size(75, 25);
            okBtn.Click += okBtn_Click;

            Button cancelBtn = new Button();
            cancelBtn.Text = Properties.Resources.Cancel;
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(233, 64);
            cancelBtn.Size = new Size(75, 25);
            cancelBtn.Click += delegate { isCanceled = true; };

            Controls.AddRange(new Control[] { csnLbl, csnTxt, okBtn, cancelBtn });
            AcceptButton = okBtn;
            CancelButton = cancelBtn;
        }

        /// <summary>
        /// The transducer keeps eight characters: a shorter number is filled with spaces.
        /// </summary>
        private void okBtn_Click(object sender, EventArgs e)
        {
            if (_transducer.WriteCustomerSerialNumber(csnTxt.Text.PadRight(8)))
            {
                isCanceled = false;
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(Properties.Resources.ChangeCSNWriteFailed, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                isCanceled = true;
            }
            base.OnFormClosing(e);
        }
    }
}
