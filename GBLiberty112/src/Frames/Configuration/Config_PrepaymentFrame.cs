/*
 * A container page that builds two child pages in its constructor and passes each to
 * AddChildPlugIn: prepayment information first, then the friendly-credit calendar. Its own
 * previous and next buttons do no navigation themselves and hand the click, with this page's tree
 * node, to NavigationOfFrames.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using GBLiberty112.Classes;

namespace GBLiberty112.Frames.Configuration
{
    /// <summary>
    /// Groups the prepayment pages: the prepayment information and the friendly-credit calendar.
    /// The meter has one prepayment setting, so these pages serve every stored tariff (and the
    /// default configuration).
    /// </summary>
    public class Config_PrepaymentFrame : BaseConfigFrame
    {
        public PrepaymentInformationFrame _PrepaymentInformationFrame;
        public FCCalenderDefinitionsFrame _FCCalenderDefinitionsFrame;

        public Config_PrepaymentFrame()
        {
            InitializeComponent();
            // Children are created and added one at a time, so the order of these calls is the
            // order they are registered.
            _PrepaymentInformationFrame = new PrepaymentInformationFrame();
            AddChildPlugIn(_PrepaymentInformationFrame);
            _FCCalenderDefinitionsFrame = new FCCalenderDefinitionsFrame();
            AddChildPlugIn(_FCCalenderDefinitionsFrame);
        }

        private void previousBtn_Click(object sender, EventArgs e)
        {
            // The tree node handed over is the starting point NavigationOfFrames works from.
            NavigationOfFrames.PreviousBtn_Click(sender, e, this.treeNode);
        }

        private void nextBtn_Click(object sender, EventArgs e)
        {
            NavigationOfFrames.NextBtn_Click(sender, e, this.treeNode);
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null, this branch is
            // skipped and only the base dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Config_PrepaymentFrame));
            this.nextBtn = new Button();
            this.previousBtn = new Button();
            this.childFramesLB = new ListBox();
            this.bottomPanel.SuspendLayout();
            this.contentPanel.SuspendLayout();
            this.SuspendLayout();
            FrameLayout.AddNavigationButtons(this.applyBtn, this.readBtn, this.bottomPanel, this.previousBtn, this.nextBtn, this.previousBtn_Click, this.nextBtn_Click);
            // 
            // childFramesLB
            // 
            this.childFramesLB.Dock = DockStyle.Fill;
            this.childFramesLB.FormattingEnabled = true;
            this.childFramesLB.Name = "childFramesLB";
            this.contentPanel.Controls.Add(this.childFramesLB);
            // 
            // Config_PrepaymentFrame
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Caption = "Prepayment Configuration";
            this.Name = "Config_PrepaymentFrame";
            this.NoConnectionPanelVisible = false;
            this.PlugInImage = ((System.Drawing.Image)(resources.GetObject("$this.PlugInImage")));
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.contentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private IContainer components = null;
        private ListBox childFramesLB;
        private Button nextBtn;
        private Button previousBtn;
    }
}
