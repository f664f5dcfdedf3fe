using System.Windows.Forms;
using System.ComponentModel;
using System;

namespace ValneVik.Frames.RemoteControl_and_Simulation
{
    partial class AnalogueOutputRemoteControlComponent
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private GroupBox controlGB;
        private Label outputRangeLabelLbl;
        private Label outputRangeLbl;
        private NumericUpDown outputValueNud;
        private Label currentValueLbl;
        private Label currentValueLabelLbl;
        private Label valueUnitLbl;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AnalogueOutputRemoteControlComponent));
            this.controlGB = new GroupBox();
            this.valueUnitLbl = new Label();
            this.currentValueLbl = new Label();
            this.currentValueLabelLbl = new Label();
            this.outputValueNud = new NumericUpDown();
            this.outputRangeLbl = new Label();
            this.outputRangeLabelLbl = new Label();
            this.controlGB.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputValueNud)).BeginInit();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            resources.ApplyResources(this.controlGB, "controlGB");
            this.controlGB.Controls.Add(this.valueUnitLbl);
            this.controlGB.Controls.Add(this.currentValueLbl);
            this.controlGB.Controls.Add(this.currentValueLabelLbl);
            this.controlGB.Controls.Add(this.outputValueNud);
            this.controlGB.Controls.Add(this.outputRangeLbl);
            this.controlGB.Controls.Add(this.outputRangeLabelLbl);
            this.controlGB.Name = "controlGB";
            this.controlGB.TabStop = false;
            // 
            // valueUnitLbl
            // 
            resources.ApplyResources(this.valueUnitLbl, "valueUnitLbl");
            this.valueUnitLbl.Name = "valueUnitLbl";
            // 
            // currentValueLbl
            // 
            resources.ApplyResources(this.currentValueLbl, "currentValueLbl");
            this.currentValueLbl.Name = "currentValueLbl";
            // 
            // currentValueLabelLbl
            // 
            resources.ApplyResources(this.currentValueLabelLbl, "currentValueLabelLbl");
            this.currentValueLabelLbl.Name = "currentValueLabelLbl";
            // 
            // outputValueNud
            // 
            resources.ApplyResources(this.outputValueNud, "outputValueNud");
            this.outputValueNud.Name = "outputValueNud";
            this.outputValueNud.ValueChanged += new System.EventHandler(this.ChangeNotification);
            this.outputValueNud.KeyUp += new KeyEventHandler(this.outputValueNud_KeyUp);
            // 
            // outputRangeLbl
            // 
            resources.ApplyResources(this.outputRangeLbl, "outputRangeLbl");
            this.outputRangeLbl.Name = "outputRangeLbl";
            // 
            // outputRangeLabelLbl
            // 
            resources.ApplyResources(this.outputRangeLabelLbl, "outputRangeLabelLbl");
            this.outputRangeLabelLbl.Name = "outputRangeLabelLbl";
            // 
            // AnalogueOutputRemoteControlComponent
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.controlGB);
            this.Name = "AnalogueOutputRemoteControlComponent";
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.outputValueNud)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
