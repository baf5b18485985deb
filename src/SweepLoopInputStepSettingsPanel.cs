/*
 * Hosts one SweepLoopInputUserControl and forwards the base panel's lifecycle calls to it.
 * SweepLoopInputTabInfo creates the panel and describes its tab: it opts out of multi-selection,
 * names an icon file, and gives the tab label as a TestStand expression. The panel shares the
 * "SWEEP_LOOP_STEP_TYPE" resource category with the output and parameters panels.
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
	public class SweepLoopInputStepSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private System.ComponentModel.IContainer components;

		private NationalInstruments.TestStand.SeqEdit.Support.SweepLoopInputUserControl mSweepLoopInputUserControl;

		public SweepLoopInputStepSettingsPanel()
		{
			// This assigns mSweepLoopInputUserControl, which the overrides use without a null
			// check.
			InitializeComponent();
		}

		// StepTypeSettingsPanel overrides
		//////////////////////////////////

		protected override void Initialize()
		{
			base.Initialize();
			// The child receives this panel after the base initialization.
			mSweepLoopInputUserControl.Initialize(this);
		}

		// StepSettingsPanel overrides
		//////////////////////////////

		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// The base RefreshContents is not called here.
			mSweepLoopInputUserControl.RefreshContents(refreshReason);
		}

		public override void RefreshAppearance()
		{
			base.RefreshAppearance();
			// The child refreshes its appearance after the base does.
			mSweepLoopInputUserControl.RefreshAppearance();
		}

		protected override void RegisterForGotoLocation()
		{
			// The child registers its own goto locations, and the base is skipped.
			mSweepLoopInputUserControl.RegisterForGotoLocation();
		}
		
		// IHelpSupport overrides
		//////////////////////////

		public string HelpFilePath
		{
			get 
			{
				// This returns an empty string, not a help file path.
				return String.Empty; 
			}
		}
		
		public int HelpID
		{
			get
			{
				// This help ID sits between the ID of the parameters panels and the ID of the
				// output panel.
				return 9819;
			}
		}

		// Others
		//////////
		protected override void Dispose(bool disposing)
		{
			// components stays null in this class, so only the base disposal runs.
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
            this.mSweepLoopInputUserControl = new NationalInstruments.TestStand.SeqEdit.Support.SweepLoopInputUserControl();
            this.SuspendLayout();
            //
            // mSweepLoopInputUserControl
            //
            this.mSweepLoopInputUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSweepLoopInputUserControl.AutoScroll = true;
            this.mSweepLoopInputUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSweepLoopInputUserControl.Location = new System.Drawing.Point(5, 5);
            this.mSweepLoopInputUserControl.Margin = new System.Windows.Forms.Padding(5);
            this.mSweepLoopInputUserControl.Name = "mSweepLoopInputUserControl";
            this.mSweepLoopInputUserControl.Size = new System.Drawing.Size(666, 284);
            this.mSweepLoopInputUserControl.TabIndex = 0;
            //
            // SweepLoopInputStepSettingsPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSweepLoopInputUserControl);
            this.Name = "SweepLoopInputStepSettingsPanel";
            this.ResourceStringCategory = "SWEEP_LOOP_STEP_TYPE";
            this.Size = new System.Drawing.Size(737, 299);
            this.ResumeLayout(false);
		}
		#endregion

	}

	////////////////////
	// InputTabInfo //
	////////////////////
	internal class SweepLoopInputTabInfo : StepTypeEditPanelTabInfoEx
	{
		// StepTypeEditPanelTabInfoEx overrides
		///////////////////////////////////////
		
		public override bool ShowOnMultiSelect
		{
			get
			{
				// Returning false makes this tab opt out when several steps are selected.
				return false;
			}
		}

		protected override StepSettingsPanel DoCreatePanel()
		{
			// A new input panel is created on each call.
			return new SweepLoopInputStepSettingsPanel();
		}

		public override String IconName
		{
			// The file name is returned as it stands.
			get { return "NI_CsvFileInputRecordStream.ico"; }
		}

		public override string TextExpr
		{
			// The label is an expression string, not a resource key, so the escaped quotes must
			// stay intact; ResStr reads INPUT_TAB_TEXT from the SWEEP_LOOP_STEP_TYPE category.
			get { return "ResStr(\"SWEEP_LOOP_STEP_TYPE\", \"INPUT_TAB_TEXT\")"; }
		}
	}
}
