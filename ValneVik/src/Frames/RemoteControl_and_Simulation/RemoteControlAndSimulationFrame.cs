using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ValneVik.Properties;
using Evnevio;
using Evnevio.EvviFen;
using Evnevio.EvviFen.Communication;
using Evnevio.EvviFen.Readers;
using JalnoDor;
using ValneVik.Frames.Config;

namespace ValneVik.Frames.RemoteControl_and_Simulation
{
	/// <summary>
	/// Container that groups the analogue and digital remote-control panels as child plug-ins.
	/// </summary>
	public class RemoteControlAndSimulationFrame : BaseListboxFrame
	{
		#region Member Variables
		private bool _internalFramesAdded;

		private AnalogueOutputRemoteControlFrame _analogueOutputRemoteControlFrame;
		private DigitalOutputRemoteControlFrame _digitalOutputRemoteControlFrame;
		private SimulationFrame _simulationFrame;

		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructors
		public RemoteControlAndSimulationFrame(ProTransducer transducer)
		{
			InitializeComponent();

			// Both child panels are given the same transducer instance as this container.
			_analogueOutputRemoteControlFrame = new AnalogueOutputRemoteControlFrame(transducer);
			_digitalOutputRemoteControlFrame = new DigitalOutputRemoteControlFrame(transducer);
			_simulationFrame = new SimulationFrame();

			this.AddChildPlugIn(_analogueOutputRemoteControlFrame);
			this.AddChildPlugIn(_digitalOutputRemoteControlFrame);
		}
		#endregion

		/// <summary>
		/// Forwards to the plug-in stored in the parent tree node's Tag. That Tag must be a
		/// CeweMCPlugIn, or the cast throws InvalidCastException.
		/// </summary>
		public override void SetInstanceParameters()
		{
			((CeweMCPlugIn)this.treeNode.Parent.Tag).SetInstanceParameters();
		}

		public void AddRemoveInternalFrames()
		{
		}

		#region Component Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RemoteControlAndSimulationFrame));
			this.SuspendLayout();
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "RemoteControlAndSimulationFrame";
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
