/*
 * Lets the user pick a serial port and connects the frame's transducer on it. The constructor
 * lists the ports sorted by name. It preselects the transducer's current port if that port is
 * listed or no ports exist, and otherwise the first port. The connect button logs the attempt and
 * calls Connect under a wait cursor. It closes with OK on success; otherwise it shows an error and
 * stays open.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ConfigViewPT.Frames;
using PTransducer;
using System.IO.Ports;

namespace ConfigViewPT.Forms
{
    /// <summary>
    /// Connects the transducer of a transducer frame over a serial port. Ends with OK once the
    /// transducer answers; a failure shows the error of the transducer library and keeps the form
    /// open for another port.
    /// </summary>
    public class ConnectForm : Form
    {
        private readonly TransducerFrame _transducerFrame;
        private ComboBox portCbo;
        private Button connectBtn;
        private Button cancelBtn;

        public ConnectForm(TransducerFrame transducerFrame)
        {
            _transducerFrame = transducerFrame;
            InitializeComponent();

            string[] ports = SerialPort.GetPortNames();
            Array.Sort(ports);
            portCbo.Items.AddRange(ports);
            // The port used last is offered first.
            portCbo.Text = Array.IndexOf(ports, transducerFrame.Transducer.Port) >= 0 || ports.Length == 0 ? transducerFrame.Transducer.Port : ports[0];
        }

        private void InitializeComponent()
        {
            Text = Properties.Resources.ConnectCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 90);

            Label portLbl = new Label();
            portLbl.Text = Properties.Resources.ConnectPort;
            portLbl.Location = new Point(12, 15);
            portLbl.Size = new Size(100, 20);

            portCbo = new ComboBox();
            portCbo.Name = "portCbo";
            portCbo.Location = new Point(118, 12);
            portCbo.Size = new Size(190, 21);

            connectBtn = new Button();
            connectBtn.Name = "connectBtn";
            connectBtn.Text = Properties.Resources.ConnectButton;
            connectBtn.Location = new Point(152, 52);
            connectBtn.Size = new Size(75, 25);
            connectBtn.Click += connectBtn_Click;

            cancelBtn = new Button();
            cancelBtn.Text = Properties.Resources.Cancel;
            cancelBtn.DialogResult = DialogResult.Cancel;
            cancelBtn.Location = new Point(233, 52);
            cancelBtn.Size = new Size(75, 25);

            Controls.AddRange(new Control[] { portLbl, portCbo, connectBtn, cancelBtn });
            AcceptButton = connectBtn;
            CancelButton = cancelBtn;
        }

        private void connectBtn_Click(object sender, EventArgs e)
        {
            // Text that is empty or only whitespace counts as no port, so Connect is never called
            // without a name.
            string port = portCbo.Text.Trim();
            if (port.Length == 0)
            {
                MessageBox.Show(Properties.Resources.NoSerialPort, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Transducer transducer = _transducerFrame.Transducer;
            Cursor.Current = Cursors.WaitCursor;
            MainFrame.LogString(MainFrame.FormatLogMessage(String.Format(Properties.Resources.Connecting, port)));
            bool connected = transducer.Connect(port);
            Cursor.Current = Cursors.Default;

            if (connected)
            {
                DialogResult = DialogResult.OK;
                Close();
                return;
            }

            // A port that opens but gets no answer leaves no error of its own: no transducer there.
            if (Transducer.Error == Enum_ErrorCode.None)
            {
                // Error is reached through the Transducer type, not through the transducer
                // instance.
                Transducer.Error = Enum_ErrorCode.DisConnected;
            }
            CommonUIFunctions.ShowErrorMessage(CultureInfo.CurrentCulture, transducer);
        }
    }
}
