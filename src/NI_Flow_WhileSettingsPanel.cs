//==========================================================================================
//
//          NI_Flow_WhileSettingsPanel Class
//
//          Step Settings Controls for built-in step type: Flow While Loop and Do While Loop steps. 
// 
//==========================================================================================
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;


namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Serves both the While and Do While tabs; the two differ only in the help ID passed to the
	/// constructor, and both edit the same ConditionExpr property.
	/// </summary>
	public class NI_Flow_WhileSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel1;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mExprEdit;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Help topic number given at construction and returned unchanged by HelpID, for example
		/// 9203 for While and 9215 for Do While.
		/// </summary>
		int mHelpID;
		public NI_Flow_WhileSettingsPanel(int helpID)
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
			mHelpID = helpID;
		}
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
					components.Dispose();
			}
			base.Dispose( disposing );
		}
		
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_Flow_WhileSettingsPanel));
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			((System.ComponentModel.ISupportInitialize)(this.mExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// tsLabel1
			// 
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(8, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(141, 13);
			this.tsLabel1.TabIndex = 0;
			this.tsLabel1.Text = "LOOP_CONDITION_LABEL";
			// 
			// mExprEdit
			// 
			this.mExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mExprEdit.CommandDescription = "EDIT_WHILE_LOOP_CONDITION";
			this.mExprEdit.Label = this.tsLabel1;
			this.mExprEdit.Location = new System.Drawing.Point(8, 28);
			this.mExprEdit.Name = "mExprEdit";
			this.mExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExprEdit.OcxState")));
			this.mExprEdit.Size = new System.Drawing.Size(736, 192);
			this.mExprEdit.TabIndex = 1;
			// 
			// NI_Flow_WhileSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(256, 64);
			this.Controls.Add(this.mExprEdit);
			this.Controls.Add(this.tsLabel1);
			this.Name = "NI_Flow_WhileSettingsPanel";
			this.ResourceStringCategory = "NI_FLOW_WHILE_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#region Overrides
		/// <summary>
		/// Called when the panel is shown and when the selected steps change.
		/// </summary>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// Rebinding Context on every refresh makes the expression box show and edit
			// ConditionExpr of the currently selected steps rather than those present at the
			// previous refresh.
			this.mExprEdit.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
			this.mExprEdit.RefreshControlValue();
		}

		/// <summary>
		/// Called to setup the controls on the panel.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			// The property specifier is set once during setup; RefreshContents only changes the
			// object it is read from.
			this.mExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ConditionExpr");
		}

		/// <summary>
		/// Called so the panel can register controls to support the GotoPropertyLocation interface.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			// Only the expression box is registered, since the label beside it holds no property
			// value.
			this.RegisterControlForGotoLocation(this.mExprEdit);
		}
		#endregion

		#region IHelpSupport members

		public string HelpFilePath
		{
			get
			{
				return string.Empty;
			}
		}

		public int HelpID
		{
			get
			{
				// Returns the constructor's value, so the help topic depends on which tab info
				// created the panel.
				return mHelpID;
			}
		}
		#endregion
	}

	//==========================================================================================
	//
	//          NI_Flow_WhileTabInfo Class
	//
	//==========================================================================================

	internal class NI_Flow_WhileTabInfo : StepTypeEditPanelTabInfo
	{
		#region Overrides

		public override string IconName
		{
			get
			{
				return "FlowControl\\NI_While.ico";
			}
		}

		public override string TextExpr
		{
			get
			{
				// Returns a TestStand expression, not display text: ResStr looks up TAB_TEXT in
				// the While step type's resource category.
				return "ResStr(\"NI_FLOW_WHILE_STEP_TYPE\", \"TAB_TEXT\")";
			}
		}

		public override StepSettingsPanel CreatePanel()
		{
			// 9203 becomes the panel's HelpID for a While step.
			return new NI_Flow_WhileSettingsPanel(9203);
		}
		#endregion
	}

	//==========================================================================================
	//
	//          NI_Flow_DoWhileTabInfo Class
	//
	//==========================================================================================

	internal class NI_Flow_DoWhileTabInfo : StepTypeEditPanelTabInfo
	{
		#region Overrides

		public override string IconName
		{
			get
			{
				return "FlowControl\\NI_DoWhile.ico";
			}
		}

		public override string TextExpr
		{
			get
			{
				return "ResStr(\"NI_FLOW_DOWHILE_STEP_TYPE\", \"TAB_TEXT\")";
			}
		}

		public override StepSettingsPanel CreatePanel()
		{
			// Same panel class as the While tab; only the help ID 9215 differs, so changes to the
			// panel affect both tabs.
			return new NI_Flow_WhileSettingsPanel(9215);
		}
		#endregion
	}


}
