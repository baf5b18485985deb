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
	/// The settings panel for the Statement step type.
	/// </summary>
	internal class StatementSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		private TSLabel tsLabel1;
		private TSExprTextBox mExprTextBox;
		private TSLabel tsLabel2;
		private TSLabel tsLabel3;
		private TSLabel mStatementNoteLabel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public StatementSettingsPanel() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		#region Overrides

		/// <summary>
		/// Release access to our resources. We must release references to 
		/// outside objects.
		/// </summary>
		/// <param name="disposing">
		/// Flag indicating whether this is being called from Dispose()
		/// or from the finalizer.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Allow the base class to also release references.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Initialize our resources.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();//call at beginning of method
			// The statement text is stored in the step's post expression.
			mExprTextBox.PropertySpecifier = StepCollection.PostExpressionSpecifier;
		}

		protected override void RegisterForGotoLocation()
		{
			base.RegisterControlForGotoLocation(mExprTextBox);
		}

		protected override void RefreshContents( RefreshReasons refreshReason )
		{
			// The context must be set before RefreshControlValue reads the expression.
			mExprTextBox.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;

			// See if the locale uses a comma as a decimal point localization
			string decimalSeparator = Engine.GetLocalizedDecimalPoint (DecimalPointLocalizationOptions.DecimalPointLocalizeNullStringsToSimpleMode);
			// Only an exact "," counts as a comma locale; any other separator falls back to the
			// comma note.
			bool isCommaSeparator = (decimalSeparator == ",");

			// Set the note text according to the decimal separator of the local
			string textKey = isCommaSeparator ? "STATEMENT_NOTE_SEMICOLON_TEXT" : "STATEMENT_NOTE_COMMA_TEXT";
			// In comma-decimal locales the note names the semicolon, the other key names the
			// comma, so the note text tracks the separator the locale uses.
			mStatementNoteLabel.Text = Translator.Translate (textKey);

			mExprTextBox.RefreshControlValue();
		}

		/// <summary>
		/// Implementation of IHelpSupport interface.
		/// </summary>
		public string HelpFilePath // Only one help file used for all the STEP types created by the SDK.
		{
			get { return String.Empty; }
		}

		/// <summary>
		/// Implementation of IHelpSupport interface.
		/// </summary>
		public int HelpID
		{
			get { return 9211;	}
		}

		#endregion

		#region Windows Forms Designer generated code
		#region TestStand Controls
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StatementSettingsPanel));
			this.mExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.tsLabel1 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsLabel2 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.tsLabel3 = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mStatementNoteLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mExprTextBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mExprTextBox
			// 
			this.mExprTextBox.Anchor = (System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.mExprTextBox.CommandDescription = "EDIT_STATEMENT";
			this.mExprTextBox.Location = new System.Drawing.Point(16, 28);
			this.mExprTextBox.Name = "mExprTextBox";
			this.mExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExprTextBox.OcxState")));
			this.mExprTextBox.Size = new System.Drawing.Size(720, 139);
			this.mExprTextBox.TabIndex = 0;
			// 
			// tsLabel1
			// 
			this.tsLabel1.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel1.Location = new System.Drawing.Point(16, 8);
			this.tsLabel1.Name = "tsLabel1";
			this.tsLabel1.Size = new System.Drawing.Size(147, 13);
			this.tsLabel1.TabIndex = 1;
			this.tsLabel1.Text = "STATEMENT_EXPR_LABEL";
			// 
			// tsLabel2
			// 
			this.tsLabel2.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.tsLabel2.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel2.Location = new System.Drawing.Point(16, 177);
			this.tsLabel2.Name = "tsLabel2";
			this.tsLabel2.Size = new System.Drawing.Size(163, 13);
			this.tsLabel2.TabIndex = 2;
			this.tsLabel2.Text = "STATEMENT_EXPLAIN_LABEL";
			// 
			// tsLabel3
			// 
			this.tsLabel3.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.tsLabel3.BackColor = System.Drawing.Color.Transparent;
			this.tsLabel3.Location = new System.Drawing.Point(16, 193);
			this.tsLabel3.Name = "tsLabel3";
			this.tsLabel3.Size = new System.Drawing.Size(168, 13);
			this.tsLabel3.TabIndex = 3;
			this.tsLabel3.Text = "STATEMENT_EXAMPLE_LABEL";
			// 
			// mStatementNoteLabel
			// 
			this.mStatementNoteLabel.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.mStatementNoteLabel.BackColor = System.Drawing.Color.Transparent;
			this.mStatementNoteLabel.Location = new System.Drawing.Point(16, 209);
			this.mStatementNoteLabel.Name = "mStatementNoteLabel";
			this.mStatementNoteLabel.Size = new System.Drawing.Size(109, 13);
			this.mStatementNoteLabel.TabIndex = 4;
			this.mStatementNoteLabel.Text = "STATEMENT_NOTE";
			this.mStatementNoteLabel.UseMnemonic = false;
			// 
			// StatementSettingsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(263, 109);
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.mStatementNoteLabel);
			this.Controls.Add(this.tsLabel3);
			this.Controls.Add(this.tsLabel2);
			this.Controls.Add(this.tsLabel1);
			this.Controls.Add(this.mExprTextBox);
			this.Name = "StatementSettingsPanel";
			this.ResourceStringCategory = "STATEMENT_STEP_TYPE";
			((System.ComponentModel.ISupportInitialize)(this.mExprTextBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
		#endregion
	}

	/// <summary>
	/// Tab information of the Statement Step Type.
	/// </summary>
	internal class StatementTabInfo : StepTypeEditPanelTabInfo
	{
		// Create the settings panel for this tab.
		public override StepSettingsPanel CreatePanel()
		{
			return new StatementSettingsPanel();
		}
		
		// Get the localized text associated with this tab.
		public override string TextExpr
		{
			get { return "ResStr(\"STATEMENT_STEP_TYPE\", \"TAB_TEXT\")"; }
		}

		// Get the icon name associated with this tab
		public override string IconName
		{
			get { return "StatementStep.ico"; }
		}
	}
}
