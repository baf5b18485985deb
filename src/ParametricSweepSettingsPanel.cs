/*
 * Hosts one ParametricSweepParametersUserControl that fills the panel, and forwards the base
 * panel's lifecycle calls to it: Initialize, RefreshContents, RefreshAppearance and
 * RegisterForGotoLocation. ParametricSweepParametersTabInfo at the end builds a new panel for the
 * tab and gives the resource key for the tab text. The designer code names this panel
 * "SweepLoopSettingsPanel" and uses the "SWEEP_LOOP_STEP_TYPE" resource category, the same values
 * SweepLoopSettingsPanel uses.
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
	public class ParametricSweepSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private System.ComponentModel.IContainer components;

		private NationalInstruments.TestStand.SeqEdit.Support.ParametricSweepParametersUserControl mSweepLoopParametersUserControl;

		public ParametricSweepSettingsPanel()
		{
			// This assigns mSweepLoopParametersUserControl; every override below dereferences that
			// field without a null check.
			InitializeComponent();
		}

		/// <summary>
		/// There is no setter, so callers get the same child control that InitializeComponent
		/// created.
		/// </summary>
		public NationalInstruments.TestStand.SeqEdit.Support.ParametricSweepParametersUserControl SweepParametersUserControl
		{
			get { return mSweepLoopParametersUserControl; }

		}

		// StepTypeSettingsPanel overrides
		//////////////////////////////////

		protected override void Initialize()
		{
			base.Initialize();
			// The child receives this panel only after the base panel has run its own
			// initialization.
			mSweepLoopParametersUserControl.Initialize(this);
		}

		// StepSettingsPanel overrides
		//////////////////////////////

		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// Unlike RefreshAppearance, this does not call the base; the refresh reason goes
			// straight to the child.
			mSweepLoopParametersUserControl.RefreshContents(refreshReason);
		}

		public override void RefreshAppearance()
		{
			base.RefreshAppearance();
			mSweepLoopParametersUserControl.RefreshAppearance();
		}

		protected override void RegisterForGotoLocation()
		{
			// The child registers its own goto locations; the base version is not called.
			mSweepLoopParametersUserControl.RegisterForGotoLocation();
		}
		
		// IHelpSupport overrides
		//////////////////////////

		public string HelpFilePath
		{
			get 
			{
				// Returns an empty string rather than a path; the topic number comes from HelpID.
				return String.Empty; 
			}
		}
		
		public int HelpID
		{
			get
			{
				// SweepLoopSettingsPanel returns this same help ID.
				return 9818;
			}
		}

		// Others
		//////////
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent here never assigns components, so it stays null, and only the
			// base disposal runs.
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
            this.mSweepLoopParametersUserControl = new NationalInstruments.TestStand.SeqEdit.Support.ParametricSweepParametersUserControl();
            this.SuspendLayout();
            //
            // mSweepLoopParametersUserControl
            //
            this.mSweepLoopParametersUserControl.AutoScroll = true;
            this.mSweepLoopParametersUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSweepLoopParametersUserControl.Location = new System.Drawing.Point(5, 5);
            this.mSweepLoopParametersUserControl.Margin = new System.Windows.Forms.Padding(0);
            this.mSweepLoopParametersUserControl.Name = "mSweepLoopParametersUserControl";
            this.mSweepLoopParametersUserControl.Size = new System.Drawing.Size(774, 461);
            this.mSweepLoopParametersUserControl.TabIndex = 0;
            //
            // ParametricSweepSettingsPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSweepLoopParametersUserControl);
            this.Name = "SweepLoopSettingsPanel";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResourceStringCategory = "SWEEP_LOOP_STEP_TYPE";
            this.Size = new System.Drawing.Size(784, 471);
            this.ResumeLayout(false);
		}
		#endregion
	}

	///////////////////////
	// ParametersTabInfo //
	///////////////////////
	internal class ParametricSweepParametersTabInfo : StepTypeEditPanelTabInfoEx
	{
		// StepTypeEditPanelTabInfoEx overrides
		///////////////////////////////////////

		protected override StepSettingsPanel DoCreatePanel()
		{
			// Each call returns a new panel instance.
			return new ParametricSweepSettingsPanel();
		}

		protected override String TabTextRString
		{
			// This is a resource key, not display text; SweepLoopParametersTabInfo uses the same
			// key.
			get { return "PARAMETERS_TAB_TEXT"; }
		}
	}
}
