/*
 * Edits the time expression of a wait step that waits for multiple targets, and shows a fixed note
 * label beneath it. Initialize stores the parent panel and binds the box to TimeExpr.
 * RefreshContents sets the context and then reloads the value. RegisterControlForGotoLocation uses
 * the stored panel, so it must follow Initialize.
 */
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class WaitMultipleUserControl : UserControl
	{
		private StepSettingsPanel mParentPanel;
		private TSExprTextBox mTimeExprEdit;
		private TSLabel mTimeLabel;
		private TSLabel mNoteLabel;
		private System.ComponentModel.Container components;

		public WaitMultipleUserControl()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitMultipleUserControl));
			this.mNoteLabel = new TSLabel();
			this.mTimeExprEdit = new TSExprTextBox();
			this.mTimeLabel = new TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mTimeExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mNoteLabel
			// 
			this.mNoteLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mNoteLabel.AutoSize = false;
			this.mNoteLabel.Location = new System.Drawing.Point(12, 54);
			this.mNoteLabel.Name = "mNoteLabel";
			this.mNoteLabel.Size = new System.Drawing.Size(580, 49);
			this.mNoteLabel.TabIndex = 2;
			this.mNoteLabel.Text = "NOTE";
			// 
			// mTimeExprEdit
			// 
			this.mTimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mTimeExprEdit.CommandDescription = "EDIT_TIME_MULTIPLE";
			this.mTimeExprEdit.DisplayString = "";
			this.mTimeExprEdit.Label = this.mTimeLabel;
			this.mTimeExprEdit.Location = new System.Drawing.Point(278, 22);
			this.mTimeExprEdit.Name = "mTimeExprEdit";
			this.mTimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTimeExprEdit.OcxState")));
			this.mTimeExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mTimeExprEdit.TabIndex = 1;
			// 
			// mTimeLabel
			// 
			this.mTimeLabel.AutoSize = false;
			this.mTimeLabel.Location = new System.Drawing.Point(12, 22);
			this.mTimeLabel.Name = "mTimeLabel";
			this.mTimeLabel.Size = new System.Drawing.Size(260, 32);
			this.mTimeLabel.TabIndex = 0;
			this.mTimeLabel.Text = "TIME_MULTIPLE_AMOUNT";
			// 
			// WaitMultipleUserControl
			// 
			this.Controls.Add(this.mNoteLabel);
			this.Controls.Add(this.mTimeExprEdit);
			this.Controls.Add(this.mTimeLabel);
			this.DoubleBuffered = true;
			this.Name = "WaitMultipleUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mTimeExprEdit)).EndInit();
			this.ResumeLayout(false);
		}

		public void Initialize(StepSettingsPanel parentPanel)
		{
			mParentPanel = parentPanel;
            mTimeExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TimeExpr");

            mTimeExprEdit.RequiredTypes = 2;
            mTimeExprEdit.ErrorCheck = ErrorCheck.ErrorCheck_Abort;
		}

		/// <summary>
		/// Refresh the control with data from the Context
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			// The context is assigned before the refresh, so the value is read against the new
			// context.
			mTimeExprEdit.Context = context;
            mTimeExprEdit.RefreshControlValue();
		}

		public void RegisterControlForGotoLocation()
		{
			mParentPanel.RegisterControlForGotoLocation(mTimeExprEdit, CanGotoMultiplePanel);
		}

		/// <summary>
		/// Returns true only when WaitForTarget is readable and, cast to int, equals
		/// WaitOptions.Multiple. If the read fails, the result is false.
		/// </summary>
		private bool CanGotoMultiplePanel(StepCollection selectedSteps)
		{
			double waitFor;
			IPropertyValueAccessor waitForAccessor = selectedSteps.GetPropertyAccessor("WaitForTarget");
			return waitForAccessor.TryGetValue(out waitFor) && (int)waitFor == (int)WaitSettingsPanel.WaitOptions.Multiple;
		}
	}
}
