namespace ValneVik.Frames.Config
{
    partial class SerialNumberConfigControl
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SerialNumberConfigControl));
            this.controlGB = new System.Windows.Forms.GroupBox();
            this.serialNumberUITbx = new Evnevio.Components.Common.UIntTextBox(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.controlGB.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlGB
            // 
            this.controlGB.AccessibleDescription = null;
            this.controlGB.AccessibleName = null;
            resources.ApplyResources(this.controlGB, "controlGB");
            this.controlGB.BackgroundImage = null;
            this.controlGB.Controls.Add(this.serialNumberUITbx);
            this.controlGB.Controls.Add(this.label1);
            this.controlGB.Font = null;
            this.controlGB.Name = "controlGB";
            this.controlGB.TabStop = false;
            // 
            // serialNumberUITbx
            // 
            this.serialNumberUITbx.AccessibleDescription = null;
            this.serialNumberUITbx.AccessibleName = null;
            resources.ApplyResources(this.serialNumberUITbx, "serialNumberUITbx");
            this.serialNumberUITbx.BackColor = System.Drawing.SystemColors.Window;
            this.serialNumberUITbx.BackgroundImage = null;
            this.serialNumberUITbx.Font = null;
            this.serialNumberUITbx.MaxValue = ((uint)(4294967295u));
            this.serialNumberUITbx.MinValue = ((uint)(0u));
            this.serialNumberUITbx.Name = "serialNumberUITbx";
            this.serialNumberUITbx.Value = ((uint)(0u));
            this.serialNumberUITbx.TextChanged += new System.EventHandler(this.ChangeNotification);
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Font = null;
            this.label1.Name = "label1";
            // 
            // SerialNumberConfigControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.controlGB);
            this.Font = null;
            this.Name = "SerialNumberConfigControl";
            this.controlGB.ResumeLayout(false);
            this.controlGB.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox controlGB;
        private Evnevio.Components.Common.UIntTextBox serialNumberUITbx;
        private System.Windows.Forms.Label label1;
    }
}
