/*
 * Hosts one SweepLoopOutputUserControl and forwards the base panel's lifecycle calls to it.
 * SweepLoopOutputTabInfo creates the panel and describes its tab: it opts out of multi-selection,
 * names an icon file, and gives the tab label as a TestStand expression. It mirrors the input
 * panel except for the child control type, the help ID, the icon and the label key.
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
	public class SweepLoopOutputStepSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private System.ComponentModel.IContainer components;

		private NationalInstruments.TestStand.SeqEdit.Support.SweepLoopOutputUserControl mSweepLoopOutputUserControl;

		public SweepLoopOutputStepSettingsPanel()
		{
			// This assigns mSweepLoopOutputUserControl, which the overrides use without a null
			// check.
			InitializeComponent();
		}

		// StepTypeSettingsPanel overrides
		//////////////////////////////////

		protected override void Initialize()
		{
			base.Initialize();
			// The child receives this panel once the base initialization is done.
			mSweepLoopOutputUserControl.Initialize(this);
		}

		// StepSettingsPanel overrides
		//////////////////////////////

		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// The refresh reason goes only to the child, and the base is not called.
			mSweepLoopOutputUserControl.RefreshContents(refreshReason);
		}

		public override void RefreshAppearance()
		{
			base.RefreshAppearance();
			// The base refreshes its appearance first, then the child does.
			mSweepLoopOutputUserControl.RefreshAppearance();
		}

		protected override void RegisterForGotoLocation()
		{
			// Goto-location registration is handled entirely by the child.
			mSweepLoopOutputUserControl.RegisterForGotoLocation();
		}
		
		// IHelpSupport overrides
		//////////////////////////

		public string HelpFilePath
		{
			get 
			{
				// An empty string stands in place of a help file path.
				return String.Empty; 
			}
		}
		
		public int HelpID
		{
			get
			{
				// This help ID is one above the input panel's.
				return 9820;
			}
		}

		// Others
		//////////
		protected override void Dispose(bool disposing)
		{
			// components is never assigned here, so this guard skips its disposal.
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
            this.mSweepLoopOutputUserControl = new NationalInstruments.TestStand.SeqEdit.Support.SweepLoopOutputUserControl();
            this.SuspendLayout();
            //
            // mSweepLoopOutputUserControl
            //
            this.mSweepLoopOutputUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mSweepLoopOutputUserControl.AutoScroll = true;
            this.mSweepLoopOutputUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mSweepLoopOutputUserControl.Location = new System.Drawing.Point(5, 5);
            this.mSweepLoopOutputUserControl.Margin = new System.Windows.Forms.Padding(5);
            this.mSweepLoopOutputUserControl.Name = "mSweepLoopOutputUserControl";
            this.mSweepLoopOutputUserControl.Size = new System.Drawing.Size(663, 283);
            this.mSweepLoopOutputUserControl.TabIndex = 0;
            //
            // SweepLoopOutputStepSettingsPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mSweepLoopOutputUserControl);
            this.Name = "SweepLoopOutputStepSettingsPanel";
            this.ResourceStringCategory = "SWEEP_LOOP_STEP_TYPE";
            this.Size = new System.Drawing.Size(714, 311);
            this.ResumeLayout(false);
		}
		#endregion

	}

	////////////////////
	// OutputTabInfo //
	////////////////////
	internal class SweepLoopOutputTabInfo : StepTypeEditPanelTabInfoEx
	{
		// StepTypeEditPanelTabInfoEx overrides
		///////////////////////////////////////
		
		public override bool ShowOnMultiSelect
		{
			get
			{
				// Returning false makes this tab opt out when more than one step is selected.
				return false;
			}
		}

		protected override StepSettingsPanel DoCreatePanel()
		{
			// A new output panel is built per call.
			return new SweepLoopOutputStepSettingsPanel();
		}

		public override String IconName
		{
			// The icon is named by file name only.
			get { return "NI_CsvFileOutputRecordStream.ico"; }
		}

		public override string TextExpr
		{
			// This is an expression, not a plain key, so its escaped quotes must stay intact;
			// ResStr reads OUTPUT_TAB_TEXT from the SWEEP_LOOP_STEP_TYPE category.
			get { return "ResStr(\"SWEEP_LOOP_STEP_TYPE\", \"OUTPUT_TAB_TEXT\")"; }
		}
	}
}
