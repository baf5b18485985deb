//==========================================================================================
//
//          NI_Flow_IfSettingsPanel Class
//
//          Step Settings Controls for built-in step type: Flow If ... Else If step. 
// 
//==========================================================================================
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TSUI = NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;


namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Settings panel for If and Else If steps; both tab infos create this same panel, so it always
	/// edits the step's ConditionExpr property and reports help ID 9201 for either step type.
	/// </summary>
	public class NI_Flow_IfSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{

		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel1;
		private System.ComponentModel.IContainer components;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mIfExprEdit;
		/// <summary>
		/// Kind value given to the custom button added in Initialize; the ButtonClick handler
		/// matches on it, so the two uses must stay equal.
		/// </summary>
		private const int ID_PRECONDITION = 1000;
		public NI_Flow_IfSettingsPanel()
		{
			//This call is required by the Windows.Forms Designer.
			InitializeComponent();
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_Flow_IfSettingsPanel));
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mIfExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			((System.ComponentModel.ISupportInitialize)(this.mIfExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mIfExprEdit
			// 
			this.mIfExprEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.mIfExprEdit.CommandDescription = "EDIT_IF_CONDITION";
			this.mIfExprEdit.Label = this.tsLabel1;
			this.mIfExprEdit.Location = new System.Drawing.Point(8, 28);
			this.mIfExprEdit.Name = "mIfExprEdit";
			this.mIfExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mIfExprEdit.OcxState")));
			this.mIfExprEdit.Size = new System.Drawing.Size(736, 192);
			this.mIfExprEdit.TabIndex = 0;
			this.mIfExprEdit.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mIfExprEdit_ButtonClick);
			// 
			// tsLabel1
			// 
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(8, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(130, 13);
			this.tsLabel1.TabIndex = 0;
			this.tsLabel1.Text = "IF_EXPRESSION_LABEL";
			// 
			// NI_Flow_IfSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(256, 64);
			this.Controls.Add(this.tsLabel1);
			this.Controls.Add(this.mIfExprEdit);
			this.Name = "NI_Flow_IfSettingsPanel";
			this.ResourceStringCategory = "NI_FLOW_IF_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mIfExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		
		#region Overrides
		/// <summary>
		/// Called when the panel is shown and when the selected steps change.
		/// </summary>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			// Context is reassigned from the current edit context before the value is refreshed,
			// so both follow the newly selected steps on every refresh.
			this.mIfExprEdit.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
			this.mIfExprEdit.RefreshControlValue();
		}

		/// <summary>
		/// Called to setup the controls on the panel.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// Set the custom icon for the button on the expression edit control.
			this.mIfExprEdit.SetCustomIcon("NI_SequenceEditor\\StepSettings\\ni_ConditionBuilder.ico", ID_PRECONDITION);
			// Binds the expression box to the step's ConditionExpr property; RefreshContents reads
			// and shows this property.
			this.mIfExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ConditionExpr");
		}

		/// <summary>
		/// Called so the panel can register controls to support the GotoPropertyLocation interface.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			this.RegisterControlForGotoLocation(this.mIfExprEdit);
		}

		/// <summary>
		/// Buttons of any other kind fall through the switch and do nothing here.
		/// </summary>
		private void mIfExprEdit_ButtonClick(object sender, TSUI.Ax._ExpressionEditEvents_ButtonClickEvent e)
		{
			// Find out which button was clicked, if the preconditions button was clicked bring up
			// the condition builder dialog.
			switch (e.btn.Kind)
			{
				case ID_PRECONDITION: // Precondition button
					// Bring up the preconditions building dialog.
					mIfExprEdit.DisplayPreconditionsBuilderDialog(this.Translator.Translate("CONDITION_BUILDER_TITLE"));
					break;
			}
		}
		#endregion

		#region IHelpSupport members

		public string HelpFilePath
		{
			get
			{
				// An empty path goes with HelpID, so the panel points to a help topic by number
				// instead of by file.
				return string.Empty;
			}
		}

		public int HelpID
		{
			get
			{
				return 9201;
			}
		}
		#endregion
	}

	//==========================================================================================
	//
	//          NI_Flow_IfTabInfo Class
	//
	//==========================================================================================

	internal class NI_Flow_IfTabInfo : StepTypeEditPanelTabInfo
	{
		#region Overrides

		public override string IconName
		{
			get
			{
				return "FlowControl\\NI_If.ico";
			}
		}

		public override string TextExpr
		{
			get
			{
				// This is a TestStand expression evaluated later, so the inner quotes are escaped
				// to keep the resource category and key as string literals.
				return "ResStr(\"NI_FLOW_IF_STEP_TYPE\", \"TAB_TEXT\")";
			}
		}

		public override StepSettingsPanel CreatePanel()
		{
			return new NI_Flow_IfSettingsPanel();
		}
		#endregion
	}

	//==========================================================================================
	//
	//          NI_Flow_ElseIfTabInfo Class
	//
	//==========================================================================================

	internal class NI_Flow_ElseIfTabInfo : StepTypeEditPanelTabInfo
	{
		#region Overrides

		public override string IconName
		{
			get
			{
				return "FlowControl\\NI_ElseIf.ico";
			}
		}

		public override string TextExpr
		{
			get
			{
				return "ResStr(\"NI_FLOW_ELSEIF_STEP_TYPE\", \"TAB_TEXT\")";
			}
		}

		/// <summary>
		/// Else If reuses the If panel, so it reports the If help ID 9201 and gets the same
		/// condition builder button.
		/// </summary>
		public override StepSettingsPanel CreatePanel()
		{
			return new NI_Flow_IfSettingsPanel();
		}
		#endregion
	}
}
