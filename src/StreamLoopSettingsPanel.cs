/*
 * Hosts one StreamLoopUserControl, anchored to all four edges, and forwards the base panel's
 * lifecycle calls to it. StreamLoopTabInfo creates the panel for its tab. Unlike the sweep loop
 * tab infos, it overrides only DoCreatePanel and supplies no tab text, icon or multi-select
 * setting. The panel uses the "STREAM_LOOP_STEP_TYPE" resource category.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class StreamLoopSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private System.ComponentModel.IContainer components;

		private NationalInstruments.TestStand.SeqEdit.Support.StreamLoopUserControl mStreamLoopUserControl;

		public StreamLoopSettingsPanel()
		{
			// This assigns mStreamLoopUserControl, which every override below uses without a null
			// check.
			InitializeComponent();
		}

		// StepTypeSettingsPanel overrides
		//////////////////////////////////

		protected override void Initialize()
		{
			base.Initialize();
			// The child is handed this panel after the base initialization has finished.
			mStreamLoopUserControl.Initialize(this);
		}

		// StepSettingsPanel overrides
		//////////////////////////////

		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// The base RefreshContents is not called; only the child refreshes.
			mStreamLoopUserControl.RefreshContents(refreshReason);
		}

		public override void RefreshAppearance()
		{
			base.RefreshAppearance();
			// Both refresh their appearance, the base first and then the child.
			mStreamLoopUserControl.RefreshAppearance();
		}

		protected override void RegisterForGotoLocation()
		{
			// Goto-location registration is left wholly to the child.
			mStreamLoopUserControl.RegisterForGotoLocation();
		}

		// IHelpSupport overrides
		//////////////////////////

		public string HelpFilePath
		{
			get 
			{
				// An empty string is returned instead of a help file path.
				return String.Empty; 
			}
		}
		
		public int HelpID
		{
			get
			{
				// This help ID differs from the IDs the sweep loop panels return.
				return 9816;
			}
		}

		// Others
		//////////
		protected override void Dispose(bool disposing)
		{
			// components is never assigned in this class, so this guard skips its disposal.
			if (disposing && components != null)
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
            this.mStreamLoopUserControl = new NationalInstruments.TestStand.SeqEdit.Support.StreamLoopUserControl();
            this.SuspendLayout();
            //
            // mStreamLoopUserControl
            //
            this.mStreamLoopUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mStreamLoopUserControl.AutoScroll = true;
            this.mStreamLoopUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mStreamLoopUserControl.Location = new System.Drawing.Point(0, 0);
            this.mStreamLoopUserControl.Name = "mStreamLoopUserControl";
            this.mStreamLoopUserControl.Size = new System.Drawing.Size(664, 253);
            this.mStreamLoopUserControl.TabIndex = 0;
            //
            // StreamLoopSettingsPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mStreamLoopUserControl);
            this.Name = "StreamLoopSettingsPanel";
            this.ResourceStringCategory = "STREAM_LOOP_STEP_TYPE";
            this.Size = new System.Drawing.Size(664, 253);
            this.ResumeLayout(false);
		}
		#endregion
	}

    internal class StreamLoopTabInfo : StepTypeEditPanelTabInfoEx
    {
        // StepTypeEditPanelTabInfoEx overrides
        ///////////////////////////////////////

        protected override StepSettingsPanel DoCreatePanel()
        {
            // A new panel is built on every call.
            return new StreamLoopSettingsPanel();
        }        
    }
}
