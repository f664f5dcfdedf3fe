using P2PSmartMetersMultiElement.Classes;
using P2PSmartMetersMultiElement.Frames;
using System.ComponentModel;
using System.Windows.Forms;
using JalnoDor;
using NorriLiaMeters.Common.DataOperation;
using NorriLiaMeters.Common.SharedFunctions;
using NorriLiaMeters.Common.ConfigurationData;

namespace P2PSmartMetersMultiElement
{
    partial class MainFrame
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
    }
}
