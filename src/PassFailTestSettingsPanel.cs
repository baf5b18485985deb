/*
 * Shows and edits the selected step's DataSource expression in one expression box, with a label
 * above it, for the Pass/Fail Test step type. Initialize tells the box which property to show,
 * RefreshContents gives it the current edit context and reloads its text, and
 * RegisterForGotoLocation registers the box as a goto target. PassFailTestTabInfo supplies the
 * tab's localized caption and builds the panel on request.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;

using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.SeqEdit.API;
using NationalInstruments.TestStand.TSUtils;


namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// The settings panel for the Pass/Fail Test step type.
	/// </summary>
	public class PassFailTestSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private TSLabel tsLabel1;
		private TSExprTextBox mDataSourceExprEdit;
		private System.ComponentModel.IContainer components = null;

		public PassFailTestSettingsPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region TestStand Controls
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PassFailTestSettingsPanel));
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDataSourceExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// tsLabel1
			// 
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(6, 10);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(162, 13);
			this.tsLabel1.TabIndex = 0;
			this.tsLabel1.Text = "MEAS_DATA_SOURCE_LABEL";
			// 
			// mDataSourceExprEdit
			// 
			this.mDataSourceExprEdit.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mDataSourceExprEdit.CommandDescription = "EDIT_DATA_SOURCE_EXPRESSION";
			this.mDataSourceExprEdit.Location = new System.Drawing.Point(8, 29);
			this.mDataSourceExprEdit.Name = "mDataSourceExprEdit";
			this.mDataSourceExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDataSourceExprEdit.OcxState")));
			this.mDataSourceExprEdit.Size = new System.Drawing.Size(732, 191);
			this.mDataSourceExprEdit.TabIndex = 1;
			// 
			// PassFailTestSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.mDataSourceExprEdit);
			this.Controls.Add(this.tsLabel1);
			this.Name = "PassFailTestSettingsPanel";
			this.ResourceStringCategory = "PASS_FAIL_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		protected override void Initialize()
		{
			base.Initialize ();
			// Binds the box to the value of the step's "DataSource" property; the object that path
			// is resolved against is set separately, in RefreshContents.
			mDataSourceExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataSource", PropertyObjectElements.PropObjElement_Value, false);
		}

		protected override void RefreshContents(RefreshReasons refreshReason)
		{
			// The edit context is cast with "as", so a context that is not a PropertyObject leaves
			// the box with a null context rather than throwing here.
			mDataSourceExprEdit.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
			// Re-reads the expression once the new context is set, so the box shows the current
			// step's value rather than the one it showed before.
			mDataSourceExprEdit.RefreshControlValue();
		}

		protected override void RegisterForGotoLocation()
		{
			base.RegisterControlForGotoLocation(mDataSourceExprEdit);
		}

		// Implementation of IHelpSupport interface.
		public string HelpFilePath
		{
			get { return String.Empty; }
		}

		public int HelpID
		{
			get { return 9190; }
		}
	}

	//******************************************************************
	// PassFailTestTabInfo
	//******************************************************************
	internal class PassFailTestTabInfo : StepTypeEditPanelTabInfo
	{
		public override StepSettingsPanel CreatePanel ()
		{
			// Each call builds a new panel instance.
			return new PassFailTestSettingsPanel();
		}

		// Get the localized name associated with this tab.
		public override string TextExpr
		{
			get { return "ResStr(\"PASS_FAIL_STEP_TYPE\", \"TAB_TEXT\")"; }
		}
	}
}
