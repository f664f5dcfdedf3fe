/*
 * Builds the prepayment group page, which holds the friendly-credit calendar page as its only
 * child plug-in and offers Previous and Next in place of Apply and Read. Both buttons pass this
 * page's tree node to NavigationOfFrames.
 */
using System;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Classes;

namespace NorriLiaMeters.Frames.Configuration
{
    /// <summary>
    /// Group page of the prepayment settings: the friendly-credit calendar page, with
    /// Previous and Next.
    /// </summary>
    public class Config_PrepaymentFrame : BaseConfigFrame
    {
        private MainFrame _mainFrame;
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;
        private ListBox childFramesLB;
        private Button nextBtn;
        private Button previousBtn;

        /// <summary>
        /// The owning meter's PanelMeter, read by the pages.
        /// </summary>
        internal PanelMeter PanelMeter { get; private set; }

        public Config_PrepaymentFrame(PanelMeterFrame panelMeterFrame, MainFrame mainFrame)
        {
            _mainFrame = mainFrame;
            PanelMeter = panelMeterFrame.PanelMeter;
            InitializeComponent();

            // PanelMeter must already be set here, because the child's constructor reads it from
            // this page.
            _FCCalenderDefinitionsFrame = new FCCalenderDefinitionsFrame(this, _mainFrame);
            this.AddChildPlugIn(_FCCalenderDefinitionsFrame);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.PreviousBtn_Click(sender, e, treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, treeNode);
        }

        /// <summary>
        /// Hides the base Apply and Read buttons, and tab indexes 9 and 10 put Previous before
        /// Next.
        /// </summary>
        private void InitializeComponent()
        {
            this.childFramesLB = new ListBox();
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            this.applyBtn.Visible = false;
            this.readBtn.Visible = false;
            this.bottomPanel.Controls.Add(this.nextBtn);
            this.bottomPanel.Controls.Add(this.previousBtn);
            this.contentPanel.Controls.Add(this.childFramesLB);
            this.childFramesLB.Dock = DockStyle.Fill;
            this.childFramesLB.Name = "childFramesLB";
            this.childFramesLB.TabIndex = 1;
            this.nextBtn.Location = new System.Drawing.Point(96, 6);
            this.nextBtn.Name = "nextBtn";
            this.nextBtn.Size = new System.Drawing.Size(75, 23);
            this.nextBtn.TabIndex = 10;
            this.nextBtn.Text = "&Next";
            this.nextBtn.Click += new EventHandler(this.nextBtn_Click);
            this.previousBtn.Location = new System.Drawing.Point(15, 6);
            this.previousBtn.Name = "previousBtn";
            this.previousBtn.Size = new System.Drawing.Size(75, 23);
            this.previousBtn.TabIndex = 9;
            this.previousBtn.Text = "&Previous";
            this.previousBtn.Click += new EventHandler(this.previousBtn_Click);
            this.Caption = "Prepayment Configuration";
            this.Name = "Config_PrepaymentFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = global::NorriLiaMeters.Properties.Resources.Configuration_Child1;
            this.bottomPanel.ResumeLayout(false);
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
