namespace NationalInstruments.TestStand.StepTypeControls
{
    using NationalInstruments.TestStand.Interop.API;
	using NationalInstruments.TestStand.Interop.UI.Ax;
	using NationalInstruments.TestStand.SeqEdit.Support;
	using NationalInstruments.TestStand.TSUtils;
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// The only control that needs to be created for the NI_Flow_Case is the TSExprTextBox,
	/// which acts as the interface to the case expression.
	/// </summary>
	public class NI_Flow_CaseSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		#region Required designer variable.
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Label for the mExprEdit expression edit control.
        /// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabel1;
        /// <summary>
        /// User interface panel for editing the case expression property.
        /// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mExprEdit;
        /// <summary>
        /// User interface panel for editing the is default property.
        /// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mIsDefaultCheckBox;
		#endregion

        public NI_Flow_CaseSettingsPanel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if(components != null)
				    components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
		    // The expression control is an ActiveX host, so its saved OcxState is loaded from this
		    // panel's resources.
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_Flow_CaseSettingsPanel));
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mIsDefaultCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			// BeginInit and EndInit bracket the ActiveX setup so OcxState is applied before the
			// control is created.
			this.mExprEdit.BeginInit();
			this.SuspendLayout();
			// 
			// tsLabel1
			// 
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(8, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(149, 13);
			this.tsLabel1.TabIndex = 0;
			// This text and the command descriptions are resource keys, not display text. They are
			// looked up in ResourceStringCategory.
			this.tsLabel1.Text = "CASE_EXPRESSION_LABEL";
			// 
			// mExprEdit
			// 
			this.mExprEdit.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right);
			this.mExprEdit.CommandDescription = "EDIT_CASE";
			this.mExprEdit.Label = this.tsLabel1;
			this.mExprEdit.Location = new System.Drawing.Point(8, 28);
			this.mExprEdit.Name = "mExprEdit";
			this.mExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExprEdit.OcxState")));
			this.mExprEdit.Size = new System.Drawing.Size(736, 155);
			this.mExprEdit.TabIndex = 1;
			// 
			// mIsDefaultCheckBox
			// 
			this.mIsDefaultCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.mIsDefaultCheckBox.CommandDescription = "CHANGE_IS_DEFAULT_CASE";
			this.mIsDefaultCheckBox.Location = new System.Drawing.Point(8, 189);
			this.mIsDefaultCheckBox.Name = "mIsDefaultCheckBox";
			this.mIsDefaultCheckBox.Size = new System.Drawing.Size(164, 17);
			this.mIsDefaultCheckBox.TabIndex = 2;
			this.mIsDefaultCheckBox.Text = "IS_DEFAULT_CASE_LABEL";
			this.mIsDefaultCheckBox.UseVisualStyleBackColor = true;
			// Enabling is recomputed only when the checkbox commits a value, and again on every
			// refresh.
			this.mIsDefaultCheckBox.CommittedValue += new System.EventHandler(this.mIsDefaultCheckBox_CommittedValue);

			// 
			// NI_Flow_CaseSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(300, 95);
			this.Controls.Add(this.mIsDefaultCheckBox);
			this.Controls.Add(this.mExprEdit);
			this.Controls.Add(this.tsLabel1);
			this.Name = "NI_Flow_CaseSettingsPanel";
			this.ResourceStringCategory = "NI_FLOW_CASE_STEP_TYPE";
			// EndInit runs after the control is added to Controls, so the ActiveX control is
			// created with its parent in place.
			this.mExprEdit.EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Initializes the control with each properties PropertySpecifier instance.
		/// </summary>
		protected override void Initialize ()
		{
			base.Initialize();
			// Specifiers are fetched by property name, so these strings must match the names the
			// collection registers.
			this.mExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ItemExpr");
            this.mIsDefaultCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("IsDefault");
		}

        /// <summary>
        /// The values are refreshed before EnableControls, so enabling is computed from the
        /// checkbox's current value.
        /// </summary>
        protected override void RefreshContents(RefreshReasons refreshReason)
        {
            ((AxExpressionEdit)this.mExprEdit).Context = ((PropertySource)this.SelectedSteps).EditManager.EditContext as PropertyObject;
            this.mExprEdit.RefreshControlValue();
            this.mIsDefaultCheckBox.RefreshControlValue();
            this.EnableControls();
        }

        /// <summary>
		/// Registers controls that display properties with the panel for Go To Properties support.
		/// </summary>
		protected override void RegisterForGotoLocation ()
		{
			base.RegisterControlForGotoLocation( this.mExprEdit );
            base.RegisterControlForGotoLocation(this.mIsDefaultCheckBox);
        }

        /// <summary>
		/// Only enable Case Expression if not default case.
		/// </summary>
        private void EnableControls()
        {
            // The expression is editable only when the checkbox is clearly unchecked. A checked or
            // indeterminate state, as with a mixed multi-step selection, disables it.
            this.mExprEdit.Enabled = this.mIsDefaultCheckBox.CheckState == System.Windows.Forms.CheckState.Unchecked;
        }



        private void mIsDefaultCheckBox_CommittedValue(object sender, EventArgs e)
        {
            this.EnableControls();
        }



        #region IHelpSupport Members

        public string HelpFilePath
        {
            // An empty path appears to select the default help file, with HelpID naming the topic.
            get { return string.Empty; }
        }

        public int HelpID
        {
            get { return 9198; }
        }

        #endregion
    }
}
