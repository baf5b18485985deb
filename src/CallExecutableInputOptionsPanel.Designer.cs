using System.ComponentModel;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	partial class CallExecutableInputOptionsPanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallExecutableInputOptionsPanel));
            this.mInputMethodComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mInputMethodLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mInputMethodErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
            this.mInputTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mInputTextBoxContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.mInputStringLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mInputStringExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mInputStringExpressionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mInputPathControl = new NationalInstruments.TestStand.SeqEdit.Support.PathControl();
            this.mInputFilePathLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mInputPathByExprCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mPathExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mInputFileExprLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mInputPathAbsPathControl = new TSTextBox();
            this.mInputPathAbsPathControlContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.mInputPathText = new TSTextBox();
            this.mInputPathTextContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.mInputTextLabel = new TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mInputMethodComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInputStringExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPathExprTextBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mInputMethodComboBox
            // 
            this.mInputMethodComboBox.CommandDescription = "CHANGE_INTPUT_METHOD";
            this.mInputMethodComboBox.Label = this.mInputMethodLabel;
            this.mInputMethodComboBox.Location = new System.Drawing.Point(160, 8);
            this.mInputMethodComboBox.Name = "mInputMethodComboBox";
            this.mInputMethodComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInputMethodComboBox.OcxState")));
            this.mInputMethodComboBox.Size = new System.Drawing.Size(250, 19);
            this.mInputMethodComboBox.TabIndex = 1;
            this.mInputMethodComboBox.CommittedValue += new System.EventHandler(this.mInputMethodComboBox_CommittedValue);
            // 
            // mInputMethodLabel
            // 
            this.mInputMethodLabel.Location = new System.Drawing.Point(8, 11);
            this.mInputMethodLabel.Name = "mInputMethodLabel";
            this.mInputMethodLabel.Size = new System.Drawing.Size(93, 13);
            this.mInputMethodLabel.TabIndex = 1;
            this.mInputMethodLabel.Text = "INPUT_METHOD";
            // 
            // mInputMethodErrorProvider
            // 
            this.mInputMethodErrorProvider.BlinkingRate = 250;
            this.mInputMethodErrorProvider.ControlName = null;
            // 
            // mInputTextBox
            // 
            this.mInputTextBox.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputTextBox.CommandDescription = "EDIT_INPUT_STRING";
            this.mInputTextBox.DisplayString = "";
            this.mInputTextBox.Label = this.mInputStringLabel;
            this.mInputTextBox.Location = new System.Drawing.Point(160, 34);
            this.mInputTextBox.MaxLength = 0;
            this.mInputTextBox.Multiline = true;
            this.mInputTextBox.Name = "mInputTextBox";
            this.mInputTextBox.ScrollBars = ScrollBars.Vertical;
            this.mInputTextBox.Size = new System.Drawing.Size(589, 183);
            this.mInputTextBox.TabIndex = 3;
            // 
            // mInputTextBoxContainer
            // 
            this.mInputTextBoxContainer.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputTextBoxContainer.ChildControl = this.mInputTextBox;
            this.mInputTextBoxContainer.Location = new System.Drawing.Point(160, 34);
            this.mInputTextBoxContainer.Name = "mInputTextBoxContainer";
            this.mInputTextBoxContainer.Size = new System.Drawing.Size(589, 183);
            this.mInputTextBoxContainer.TabIndex = 3;
            // 
            // mInputStringLabel
            // 
            this.mInputStringLabel.Location = new System.Drawing.Point(8, 37);
            this.mInputStringLabel.Name = "mInputStringLabel";
            this.mInputStringLabel.Size = new System.Drawing.Size(126, 13);
            this.mInputStringLabel.TabIndex = 4;
            this.mInputStringLabel.Text = "INPUT_STRING_LABEL";
            // 
            // mInputStringExpr
            // 
            this.mInputStringExpr.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputStringExpr.CommandDescription = "EDIT_INPUT_EXPR";
            this.mInputStringExpr.DisplayString = "";
            this.mInputStringExpr.Label = this.mInputStringExpressionLabel;
            this.mInputStringExpr.Location = new System.Drawing.Point(160, 34);
            this.mInputStringExpr.Name = "mInputStringExpr";
            this.mInputStringExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mInputStringExpr.OcxState")));
            this.mInputStringExpr.Size = new System.Drawing.Size(589, 183);
            this.mInputStringExpr.TabIndex = 6;
            this.mInputStringExpr.Visible = false;
            // 
            // mInputStringExpressionLabel
            // 
            this.mInputStringExpressionLabel.Location = new System.Drawing.Point(8, 37);
            this.mInputStringExpressionLabel.Name = "mInputStringExpressionLabel";
            this.mInputStringExpressionLabel.Size = new System.Drawing.Size(114, 13);
            this.mInputStringExpressionLabel.TabIndex = 2;
            this.mInputStringExpressionLabel.Text = "INPUT_EXPR_LABEL";
            // 
            // mInputPathControl
            // 
            this.mInputPathControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputPathControl.BackColor = System.Drawing.Color.Transparent;
            this.mInputPathControl.ComboBoxReadOnly = false;
            this.mInputPathControl.CommandDescription = "EDIT_INPUT_FILE_PATH";
            this.mInputPathControl.Label = this.mInputFilePathLabel;
            this.mInputPathControl.Location = new System.Drawing.Point(160, 34);
            this.mInputPathControl.MRULookupString = "";
            this.mInputPathControl.Name = "mInputPathControl";
            this.mInputPathControl.ReadOnly = false;
            this.mInputPathControl.RelativePath = "";
            this.mInputPathControl.Size = new System.Drawing.Size(589, 43);
            this.mInputPathControl.TabIndex = 3;
            this.mInputPathControl.UseProcessModelMRUList = false;
            this.mInputPathControl.Visible = false;
            // 
            // mInputFilePathLabel
            // 
            this.mInputFilePathLabel.Location = new System.Drawing.Point(8, 37);
            this.mInputFilePathLabel.Name = "mInputFilePathLabel";
            this.mInputFilePathLabel.Size = new System.Drawing.Size(103, 13);
            this.mInputFilePathLabel.TabIndex = 1;
            this.mInputFilePathLabel.Text = "INPUT_FILE_PATH";
            // 
            // mInputPathByExprCheckBox
            // 
            this.mInputPathByExprCheckBox.CommandDescription = "CHANGE_INPUT_PATH_BY_EXPR";
            this.mInputPathByExprCheckBox.Location = new System.Drawing.Point(160, 87);
            this.mInputPathByExprCheckBox.Name = "mInputPathByExprCheckBox";
            this.mInputPathByExprCheckBox.Size = new System.Drawing.Size(199, 17);
            this.mInputPathByExprCheckBox.TabIndex = 5;
            this.mInputPathByExprCheckBox.Text = "SPECIFY_INPUT_PATH_BY_EXPR";
            this.mInputPathByExprCheckBox.UseVisualStyleBackColor = true;
            this.mInputPathByExprCheckBox.Visible = false;
            this.mInputPathByExprCheckBox.CommittedValue += new System.EventHandler(this.mInputPathByExprCheckBox_CommittedValue);
            // 
            // mPathExprTextBox
            // 
            this.mPathExprTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mPathExprTextBox.CommandDescription = "EDIT_INPUT_FILE_EXPR";
            this.mPathExprTextBox.DisplayString = "";
            this.mPathExprTextBox.Label = this.mInputFileExprLabel;
            this.mPathExprTextBox.Location = new System.Drawing.Point(160, 34);
            this.mPathExprTextBox.Name = "mPathExprTextBox";
            this.mPathExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mPathExprTextBox.OcxState")));
            this.mPathExprTextBox.Size = new System.Drawing.Size(589, 19);
            this.mPathExprTextBox.TabIndex = 2;
            // 
            // mInputFileExprLabel
            // 
            this.mInputFileExprLabel.Location = new System.Drawing.Point(8, 37);
            this.mInputFileExprLabel.Name = "mInputFileExprLabel";
            this.mInputFileExprLabel.Size = new System.Drawing.Size(103, 13);
            this.mInputFileExprLabel.TabIndex = 7;
            this.mInputFileExprLabel.Text = "INPUT_FILE_PATH";
            // 
            // mInputPathAbsPathControl
            // 
            this.mInputPathAbsPathControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputPathAbsPathControl.DisplayString = "";
            this.mInputPathAbsPathControl.Location = new System.Drawing.Point(160, 56);
            this.mInputPathAbsPathControl.MaxLength = 0;
            this.mInputPathAbsPathControl.Name = "mInputPathAbsPathControl";
            this.mInputPathAbsPathControl.ReadOnly = true;
            this.mInputPathAbsPathControl.Size = new System.Drawing.Size(561, 20);
            this.mInputPathAbsPathControl.TabIndex = 4;
            this.mInputPathAbsPathControl.Visible = false;
            // 
            // mInputPathAbsPathControlContainer
            // 
            this.mInputPathAbsPathControlContainer.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputPathAbsPathControlContainer.ChildControl = this.mInputPathAbsPathControl;
            this.mInputPathAbsPathControlContainer.Location = new System.Drawing.Point(160, 56);
            this.mInputPathAbsPathControlContainer.Name = "mInputPathAbsPathControlContainer";
            this.mInputPathAbsPathControlContainer.Size = new System.Drawing.Size(561, 20);
            this.mInputPathAbsPathControlContainer.TabIndex = 4;
            this.mInputPathAbsPathControlContainer.Visible = false;
            // 
            // mInputPathText
            // 
            this.mInputPathText.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputPathText.DisplayString = "";
            this.mInputPathText.Enabled = false;
            this.mInputPathText.Label = this.mInputTextLabel;
            this.mInputPathText.Location = new System.Drawing.Point(160, 34);
            this.mInputPathText.MaxLength = 0;
            this.mInputPathText.Name = "mInputPathText";
            this.mInputPathText.Size = new System.Drawing.Size(589, 20);
            this.mInputPathText.TabIndex = 8;
            // 
            // mInputPathTextContainer
            // 
            this.mInputPathTextContainer.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.mInputPathTextContainer.ChildControl = this.mInputPathText;
            this.mInputPathTextContainer.Enabled = false;
            this.mInputPathTextContainer.Location = new System.Drawing.Point(160, 34);
            this.mInputPathTextContainer.Name = "mInputPathTextContainer";
            this.mInputPathTextContainer.Size = new System.Drawing.Size(589, 20);
            this.mInputPathTextContainer.TabIndex = 8;
            // 
            // mInputTextLabel
            // 
            this.mInputTextLabel.Location = new System.Drawing.Point(8, 37);
            this.mInputTextLabel.Name = "mInputTextLabel";
            this.mInputTextLabel.Size = new System.Drawing.Size(103, 13);
            this.mInputTextLabel.TabIndex = 9;
            this.mInputTextLabel.Text = "INPUT_FILE_PATH";
            // 
            // CallExecutableInputOptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(460, 110);
            this.Controls.Add(this.mInputTextLabel);
            this.Controls.Add(this.mInputFileExprLabel);
            this.Controls.Add(this.mInputPathAbsPathControlContainer);
            this.Controls.Add(this.mPathExprTextBox);
            this.Controls.Add(this.mInputPathByExprCheckBox);
            this.Controls.Add(this.mInputPathControl);
            this.Controls.Add(this.mInputStringExpr);
            this.Controls.Add(this.mInputTextBoxContainer);
            this.Controls.Add(this.mInputFilePathLabel);
            this.Controls.Add(this.mInputStringExpressionLabel);
            this.Controls.Add(this.mInputStringLabel);
            this.Controls.Add(this.mInputMethodLabel);
            this.Controls.Add(this.mInputMethodComboBox);
            this.Controls.Add(this.mInputPathTextContainer);
            this.Name = "CallExecutableInputOptionsPanel";
            this.ResourceStringCategory = "CALL_EXECUTABLE_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mInputMethodComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mInputStringExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mPathExprTextBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        // Input option controls
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mInputMethodComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mInputMethodLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mInputMethodErrorProvider;
        // For no input mode we do not show anything
        private TSTextBox mInputTextBox;
        private TSTextBoxContainer mInputTextBoxContainer;
        private TSLabel mInputStringLabel;
        // For expression input mode
        private TSExprTextBox mInputStringExpr;
        private TSLabel mInputStringExpressionLabel;
        // For path input mode
        private PathControl mInputPathControl;
        private TSLabel mInputFilePathLabel;
        private TSCheckBox mInputPathByExprCheckBox;
        private TSExprTextBox mPathExprTextBox;
        // This control is used when PathSpecifierType = AbsPath to show the Absolute path.
		private TSTextBox mInputPathAbsPathControl;
		private TSTextBoxContainer mInputPathAbsPathControlContainer;
        private TSLabel mInputFileExprLabel;
        // This control is used to show multiple file paths.
		private TSTextBox mInputPathText;
		private TSTextBoxContainer mInputPathTextContainer;
		private TSLabel mInputTextLabel;
    }
}
