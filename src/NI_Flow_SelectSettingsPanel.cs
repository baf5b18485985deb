/*
 * Provides the settings tab for a Select step: an expression box bound to the step's ItemExpr
 * property and a checkbox bound to its CompareCase property. Initialize binds each control to its
 * property specifier once. RefreshContents then points the expression box at the current edit
 * context and reloads both controls. RegisterForGotoLocation exposes both controls for property
 * navigation, and NI_Flow_SelectTabInfo supplies the tab's icon and localized title and builds the
 * panel.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using TSUI = NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;


namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NI_Flow_SelectSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel1;
		private System.ComponentModel.IContainer components;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mCaseSensitiveCheckBox;
        public NI_Flow_SelectSettingsPanel()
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_Flow_SelectSettingsPanel));
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mCaseSensitiveCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.mExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// tsLabel1
			// 
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(8, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(162, 13);
			this.tsLabel1.TabIndex = 0;
			this.tsLabel1.Text = "SELECT_EXPRESSION_LABEL";
			// 
			// mExprEdit
			// 
			this.mExprEdit.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| (System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
			this.mExprEdit.CommandDescription = "EDIT_SELECT_EXPRESSOIN";
			this.mExprEdit.Label = this.tsLabel1;
			this.mExprEdit.Location = new System.Drawing.Point(8, 28);
			this.mExprEdit.Name = "mExprEdit";
			this.mExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExprEdit.OcxState")));
			this.mExprEdit.Size = new System.Drawing.Size(736, 175);
			this.mExprEdit.TabIndex = 1;
			// 
			// mCaseSensitiveCheckBox
			// 
			this.mCaseSensitiveCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mCaseSensitiveCheckBox.CommandDescription = "CHANGE_CASE_SENSITIVE";
			this.mCaseSensitiveCheckBox.Location = new System.Drawing.Point(8, 209);
			this.mCaseSensitiveCheckBox.Name = "mCaseSensitiveCheckBox";
			this.mCaseSensitiveCheckBox.Size = new System.Drawing.Size(239, 17);
			this.mCaseSensitiveCheckBox.TabIndex = 3;
			this.mCaseSensitiveCheckBox.Text = "CASE_SENSITIVE_FOR_STRING_VALUES";
			this.mCaseSensitiveCheckBox.UseVisualStyleBackColor = true;
			// 
			// NI_Flow_SelectSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(256, 64);
			this.Controls.Add(this.mCaseSensitiveCheckBox);
			this.Controls.Add(this.mExprEdit);
			this.Controls.Add(this.tsLabel1);
			this.Name = "NI_Flow_SelectSettingsPanel";
			this.ResourceStringCategory = "NI_FLOW_SELECT_STEP_TYPE";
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
			// Context is taken from the edit manager on each refresh, so the expression box
			// follows whichever steps are selected; the cast yields null if the edit context is
			// not a PropertyObject.
			this.mExprEdit.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
			this.mExprEdit.RefreshControlValue();
			// The checkbox is refreshed after the expression box and reads through the CompareCase
			// specifier set up in Initialize.
			this.mCaseSensitiveCheckBox.RefreshControlValue();
		}

		/// <summary>
		/// Called to setup the controls on the panel.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();
			this.mExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ItemExpr");
            // Both specifiers are set once here, before any refresh reads through them.
            this.mCaseSensitiveCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("CompareCase");
		}


		/// <summary>
		/// Called so the panel can register controls to support the GotoPropertyLocation interface.
		/// </summary>
		protected override void RegisterForGotoLocation()
		{
			this.RegisterControlForGotoLocation(this.mExprEdit);
            this.RegisterControlForGotoLocation(this.mCaseSensitiveCheckBox);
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
				// Fixed help topic number for this panel, returned alongside an empty
				// HelpFilePath.
				return 9202;
			}
		}
		#endregion
    }

    //==========================================================================================
    //
    //          NI_Flow_SelectTabInfo Class
    //
    //==========================================================================================

    internal class NI_Flow_SelectTabInfo : StepTypeEditPanelTabInfo
    {
        #region Overrides

        public override string IconName
        {
            get
            {
                return "FlowControl\\NI_Select.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return "ResStr(\"NI_FLOW_SELECT_STEP_TYPE\", \"TAB_TEXT\")";
            }
        }

        public override StepSettingsPanel CreatePanel()
        {
            return new NI_Flow_SelectSettingsPanel();
        }
        #endregion
    }
}
