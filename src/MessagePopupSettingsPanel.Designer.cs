namespace NationalInstruments.TestStand.StepTypeControls
{
    partial class MessagePopupSettingsPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Overridden code
        /// </summary>
        /// <param name="disposing">Indicates that this should be disposed</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
            MessageBoxToolbox.CleanUp();
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessagePopupSettingsPanel));
            this.mTitleExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mTitleLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mMsgLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mMessageExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mButton2Expr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mButton2Label = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mButton3Expr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mButton3Label = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mButton4Expr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mButton4Label = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mButton5Expr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mButton5Label = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mButton6Expr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mButton6Label = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mDefaultBtnComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mDefaultLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mCancelBtnComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mCancelLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mActiveControlComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mActiveLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTimeoutBtnComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mTimeoutLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTimeToWait = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mTimeToWaitContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.mWaitLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mButton1Label = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mButton1Expr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mDialogOptionsGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mButtonLabelGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mDefaultButtonErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
            this.mCanelButtonErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
            this.mActiveControlErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
            this.mTimeoutButtonErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.mTitleExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMessageExpr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton2Expr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton3Expr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton4Expr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton5Expr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton6Expr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDefaultBtnComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCancelBtnComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mActiveControlComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeoutBtnComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton1Expr)).BeginInit();
            this.mDialogOptionsGroupBox.SuspendLayout();
            this.mButtonLabelGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mTitleExpr
            // 
            this.mTitleExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTitleExpr.CommandDescription = "CHANGE_TITLE_EXPR";
            this.mTitleExpr.DisplayString = "";
            this.mTitleExpr.Label = this.mTitleLabel;
            this.mTitleExpr.Location = new System.Drawing.Point(124, 3);
            this.mTitleExpr.Name = "mTitleExpr";
            this.mTitleExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTitleExpr.OcxState")));
            this.mTitleExpr.Size = new System.Drawing.Size(625, 19);
            this.mTitleExpr.TabIndex = 0;
            // 
            // mTitleLabel
            // 
            this.mTitleLabel.Location = new System.Drawing.Point(6, 7);
            this.mTitleLabel.Name = "mTitleLabel";
            this.mTitleLabel.Size = new System.Drawing.Size(112, 13);
            this.mTitleLabel.TabIndex = 0;
            this.mTitleLabel.Text = "TITLE_EXPRESSION";
            // 
            // mMsgLabel
            // 
            this.mMsgLabel.Location = new System.Drawing.Point(6, 32);
            this.mMsgLabel.Name = "mMsgLabel";
            this.mMsgLabel.Size = new System.Drawing.Size(106, 13);
            this.mMsgLabel.TabIndex = 1;
            this.mMsgLabel.Text = "MSG_EXPRESSION";
            // 
            // mMessageExpr
            // 
            this.mMessageExpr.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMessageExpr.CommandDescription = "CHANGE_MSG_EXPR";
            this.mMessageExpr.DisplayString = "";
            this.mMessageExpr.Label = this.mMsgLabel;
            this.mMessageExpr.Location = new System.Drawing.Point(124, 28);
            this.mMessageExpr.Name = "mMessageExpr";
            this.mMessageExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mMessageExpr.OcxState")));
            this.mMessageExpr.Size = new System.Drawing.Size(625, 41);
            this.mMessageExpr.TabIndex = 1;
            this.mMessageExpr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mButton2Expr
            // 
            this.mButton2Expr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton2Expr.CommandDescription = "CHANGE_BUTTON_EXPR";
            this.mButton2Expr.DisplayString = "";
            this.mButton2Expr.Label = this.mButton2Label;
            this.mButton2Expr.Location = new System.Drawing.Point(115, 39);
            this.mButton2Expr.Name = "mButton2Expr";
            this.mButton2Expr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButton2Expr.OcxState")));
            this.mButton2Expr.Size = new System.Drawing.Size(295, 19);
            this.mButton2Expr.TabIndex = 2;
            this.mButton2Expr.Change += new System.EventHandler(this.mExprEdit_Change);
            this.mButton2Expr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mButton2Label
            // 
            this.mButton2Label.Location = new System.Drawing.Point(6, 43);
            this.mButton2Label.Name = "mButton2Label";
            this.mButton2Label.Size = new System.Drawing.Size(99, 13);
            this.mButton2Label.TabIndex = 2;
            this.mButton2Label.Text = "BUTTON_2_EXPR";
            // 
            // mButton3Expr
            // 
            this.mButton3Expr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton3Expr.CommandDescription = "CHANGE_BUTTON_EXPR";
            this.mButton3Expr.DisplayString = "";
            this.mButton3Expr.Label = this.mButton3Label;
            this.mButton3Expr.Location = new System.Drawing.Point(115, 62);
            this.mButton3Expr.Name = "mButton3Expr";
            this.mButton3Expr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButton3Expr.OcxState")));
            this.mButton3Expr.Size = new System.Drawing.Size(295, 19);
            this.mButton3Expr.TabIndex = 3;
            this.mButton3Expr.Change += new System.EventHandler(this.mExprEdit_Change);
            this.mButton3Expr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mButton3Label
            // 
            this.mButton3Label.Location = new System.Drawing.Point(6, 66);
            this.mButton3Label.Name = "mButton3Label";
            this.mButton3Label.Size = new System.Drawing.Size(99, 13);
            this.mButton3Label.TabIndex = 3;
            this.mButton3Label.Text = "BUTTON_3_EXPR";
            // 
            // mButton4Expr
            // 
            this.mButton4Expr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton4Expr.CommandDescription = "CHANGE_BUTTON_EXPR";
            this.mButton4Expr.DisplayString = "";
            this.mButton4Expr.Label = this.mButton4Label;
            this.mButton4Expr.Location = new System.Drawing.Point(115, 85);
            this.mButton4Expr.Name = "mButton4Expr";
            this.mButton4Expr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButton4Expr.OcxState")));
            this.mButton4Expr.Size = new System.Drawing.Size(295, 19);
            this.mButton4Expr.TabIndex = 4;
            this.mButton4Expr.Change += new System.EventHandler(this.mExprEdit_Change);
            this.mButton4Expr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mButton4Label
            // 
            this.mButton4Label.Location = new System.Drawing.Point(6, 89);
            this.mButton4Label.Name = "mButton4Label";
            this.mButton4Label.Size = new System.Drawing.Size(99, 13);
            this.mButton4Label.TabIndex = 4;
            this.mButton4Label.Text = "BUTTON_4_EXPR";
            // 
            // mButton5Expr
            // 
            this.mButton5Expr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton5Expr.CommandDescription = "CHANGE_BUTTON_EXPR";
            this.mButton5Expr.DisplayString = "";
            this.mButton5Expr.Label = this.mButton5Label;
            this.mButton5Expr.Location = new System.Drawing.Point(115, 108);
            this.mButton5Expr.Name = "mButton5Expr";
            this.mButton5Expr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButton5Expr.OcxState")));
            this.mButton5Expr.Size = new System.Drawing.Size(295, 19);
            this.mButton5Expr.TabIndex = 5;
            this.mButton5Expr.Change += new System.EventHandler(this.mExprEdit_Change);
            this.mButton5Expr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mButton5Label
            // 
            this.mButton5Label.Location = new System.Drawing.Point(6, 112);
            this.mButton5Label.Name = "mButton5Label";
            this.mButton5Label.Size = new System.Drawing.Size(99, 13);
            this.mButton5Label.TabIndex = 5;
            this.mButton5Label.Text = "BUTTON_5_EXPR";
            // 
            // mButton6Expr
            // 
            this.mButton6Expr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton6Expr.CommandDescription = "CHANGE_BUTTON_EXPR";
            this.mButton6Expr.DisplayString = "";
            this.mButton6Expr.Label = this.mButton6Label;
            this.mButton6Expr.Location = new System.Drawing.Point(115, 131);
            this.mButton6Expr.Name = "mButton6Expr";
            this.mButton6Expr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButton6Expr.OcxState")));
            this.mButton6Expr.Size = new System.Drawing.Size(295, 19);
            this.mButton6Expr.TabIndex = 6;
            this.mButton6Expr.Change += new System.EventHandler(this.mExprEdit_Change);
            this.mButton6Expr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mButton6Label
            // 
            this.mButton6Label.Location = new System.Drawing.Point(6, 135);
            this.mButton6Label.Name = "mButton6Label";
            this.mButton6Label.Size = new System.Drawing.Size(99, 13);
            this.mButton6Label.TabIndex = 6;
            this.mButton6Label.Text = "BUTTON_6_EXPR";
            // 
            // mDefaultBtnComboBox
            // 
            this.mDefaultBtnComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDefaultBtnComboBox.CommandDescription = "CHANGE_DEFAULT_BUTTON";
            this.mDefaultBtnComboBox.Label = this.mDefaultLabel;
            this.mDefaultBtnComboBox.Location = new System.Drawing.Point(141, 16);
            this.mDefaultBtnComboBox.Name = "mDefaultBtnComboBox";
            this.mDefaultBtnComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDefaultBtnComboBox.OcxState")));
            this.mDefaultBtnComboBox.Size = new System.Drawing.Size(160, 19);
            this.mDefaultBtnComboBox.TabIndex = 1;
            this.mDefaultBtnComboBox.Changed += new NationalInstruments.TestStand.Interop.Controls.Ax._TSComboBoxEvents_ChangedEventHandler(this.mBtnComboBox_Changed);
            // 
            // mDefaultLabel
            // 
            this.mDefaultLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mDefaultLabel.Location = new System.Drawing.Point(6, 20);
            this.mDefaultLabel.Name = "mDefaultLabel";
            this.mDefaultLabel.Size = new System.Drawing.Size(107, 13);
            this.mDefaultLabel.TabIndex = 0;
            this.mDefaultLabel.Text = "DEFAULT_BUTTON";
            // 
            // mCancelBtnComboBox
            // 
            this.mCancelBtnComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelBtnComboBox.CommandDescription = "CHANGE_CANCEL_BUTTON";
            this.mCancelBtnComboBox.Label = this.mCancelLabel;
            this.mCancelBtnComboBox.Location = new System.Drawing.Point(141, 44);
            this.mCancelBtnComboBox.Name = "mCancelBtnComboBox";
            this.mCancelBtnComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mCancelBtnComboBox.OcxState")));
            this.mCancelBtnComboBox.Size = new System.Drawing.Size(160, 19);
            this.mCancelBtnComboBox.TabIndex = 2;
            this.mCancelBtnComboBox.Changed += new NationalInstruments.TestStand.Interop.Controls.Ax._TSComboBoxEvents_ChangedEventHandler(this.mBtnComboBox_Changed);
            // 
            // mCancelLabel
            // 
            this.mCancelLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mCancelLabel.Location = new System.Drawing.Point(6, 48);
            this.mCancelLabel.Name = "mCancelLabel";
            this.mCancelLabel.Size = new System.Drawing.Size(100, 13);
            this.mCancelLabel.TabIndex = 1;
            this.mCancelLabel.Text = "CANCEL_BUTTON";
            // 
            // mActiveControlComboBox
            // 
            this.mActiveControlComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mActiveControlComboBox.CommandDescription = "CHANGE_ACTIVE_CONTROL";
            this.mActiveControlComboBox.Label = this.mActiveLabel;
            this.mActiveControlComboBox.Location = new System.Drawing.Point(141, 72);
            this.mActiveControlComboBox.Name = "mActiveControlComboBox";
            this.mActiveControlComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mActiveControlComboBox.OcxState")));
            this.mActiveControlComboBox.Size = new System.Drawing.Size(160, 19);
            this.mActiveControlComboBox.TabIndex = 3;
            this.mActiveControlComboBox.Changed += new NationalInstruments.TestStand.Interop.Controls.Ax._TSComboBoxEvents_ChangedEventHandler(this.mBtnComboBox_Changed);
            // 
            // mActiveLabel
            // 
            this.mActiveLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mActiveLabel.Location = new System.Drawing.Point(6, 76);
            this.mActiveLabel.Name = "mActiveLabel";
            this.mActiveLabel.Size = new System.Drawing.Size(103, 13);
            this.mActiveLabel.TabIndex = 2;
            this.mActiveLabel.Text = "ACTIVE_CONTROL";
            // 
            // mTimeoutBtnComboBox
            // 
            this.mTimeoutBtnComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutBtnComboBox.CommandDescription = "CHANGE_TIMEOUT_BUTTON";
            this.mTimeoutBtnComboBox.Label = this.mTimeoutLabel;
            this.mTimeoutBtnComboBox.Location = new System.Drawing.Point(141, 100);
            this.mTimeoutBtnComboBox.Name = "mTimeoutBtnComboBox";
            this.mTimeoutBtnComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTimeoutBtnComboBox.OcxState")));
            this.mTimeoutBtnComboBox.Size = new System.Drawing.Size(160, 19);
            this.mTimeoutBtnComboBox.TabIndex = 4;
            this.mTimeoutBtnComboBox.CommittedValue += new System.EventHandler(this.mTimeoutBtnComboBox_CommittedValue);
            this.mTimeoutBtnComboBox.Changed += new NationalInstruments.TestStand.Interop.Controls.Ax._TSComboBoxEvents_ChangedEventHandler(this.mBtnComboBox_Changed);
            // 
            // mTimeoutLabel
            // 
            this.mTimeoutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutLabel.Location = new System.Drawing.Point(6, 104);
            this.mTimeoutLabel.Name = "mTimeoutLabel";
            this.mTimeoutLabel.Size = new System.Drawing.Size(107, 13);
            this.mTimeoutLabel.TabIndex = 3;
            this.mTimeoutLabel.Text = "TIMEOUT_BUTTON";
            // 
            // mTimeToWait
            // 
            this.mTimeToWait.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeToWait.CommandDescription = "CHANGE_TIME_TO_WAIT";
            this.mTimeToWait.DisplayString = "";
            this.mTimeToWait.Label = this.mWaitLabel;
            this.mTimeToWait.Location = new System.Drawing.Point(141, 129);
            this.mTimeToWait.MaxLength = 0;
            this.mTimeToWait.Name = "mTimeToWait";
            this.mTimeToWait.Numeric = true;
            this.mTimeToWait.Size = new System.Drawing.Size(143, 20);
            this.mTimeToWait.TabIndex = 5;
            // 
            // mTimeToWaitContainer
            // 
            this.mTimeToWaitContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeToWaitContainer.ChildControl = this.mTimeToWait;
            this.mTimeToWaitContainer.Location = new System.Drawing.Point(141, 129);
            this.mTimeToWaitContainer.Name = "mTimeToWait";
            this.mTimeToWaitContainer.Size = new System.Drawing.Size(143, 20);
            this.mTimeToWaitContainer.TabIndex = 5;
            // 
            // mWaitLabel
            // 
            this.mWaitLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mWaitLabel.Location = new System.Drawing.Point(6, 133);
            this.mWaitLabel.Name = "mWaitLabel";
            this.mWaitLabel.Size = new System.Drawing.Size(88, 13);
            this.mWaitLabel.TabIndex = 4;
            this.mWaitLabel.Text = "TIME_TO_WAIT";
            // 
            // mButton1Label
            // 
            this.mButton1Label.Location = new System.Drawing.Point(6, 20);
            this.mButton1Label.Name = "mButton1Label";
            this.mButton1Label.Size = new System.Drawing.Size(99, 13);
            this.mButton1Label.TabIndex = 1;
            this.mButton1Label.Text = "BUTTON_1_EXPR";
            // 
            // mButton1Expr
            // 
            this.mButton1Expr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButton1Expr.CommandDescription = "CHANGE_BUTTON_EXPR";
            this.mButton1Expr.DisplayString = "";
            this.mButton1Expr.Label = this.mButton1Label;
            this.mButton1Expr.Location = new System.Drawing.Point(115, 16);
            this.mButton1Expr.Name = "mButton1Expr";
            this.mButton1Expr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mButton1Expr.OcxState")));
            this.mButton1Expr.Size = new System.Drawing.Size(295, 19);
            this.mButton1Expr.TabIndex = 1;
            this.mButton1Expr.Change += new System.EventHandler(this.mExprEdit_Change);
            this.mButton1Expr.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mExprEdit_ButtonClick);
            // 
            // mDialogOptionsGroupBox
            // 
            this.mDialogOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.mDialogOptionsGroupBox.Controls.Add(this.mDefaultBtnComboBox);
            this.mDialogOptionsGroupBox.Controls.Add(this.mTimeToWaitContainer);
            this.mDialogOptionsGroupBox.Controls.Add(this.mTimeoutBtnComboBox);
            this.mDialogOptionsGroupBox.Controls.Add(this.mActiveControlComboBox);
            this.mDialogOptionsGroupBox.Controls.Add(this.mCancelBtnComboBox);
            this.mDialogOptionsGroupBox.Controls.Add(this.mWaitLabel);
            this.mDialogOptionsGroupBox.Controls.Add(this.mTimeoutLabel);
            this.mDialogOptionsGroupBox.Controls.Add(this.mActiveLabel);
            this.mDialogOptionsGroupBox.Controls.Add(this.mCancelLabel);
            this.mDialogOptionsGroupBox.Controls.Add(this.mDefaultLabel);
            this.mDialogOptionsGroupBox.Location = new System.Drawing.Point(438, 74);
            this.mDialogOptionsGroupBox.Name = "mDialogOptionsGroupBox";
            this.mDialogOptionsGroupBox.Size = new System.Drawing.Size(311, 155);
            this.mDialogOptionsGroupBox.TabIndex = 3;
            this.mDialogOptionsGroupBox.TabStop = false;
            this.mDialogOptionsGroupBox.Text = "BUTTON_OPTIONS";
            // 
            // mButtonLabelGroupBox
            // 
            this.mButtonLabelGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mButtonLabelGroupBox.Controls.Add(this.mButton6Expr);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton5Expr);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton4Expr);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton3Expr);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton1Expr);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton2Expr);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton6Label);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton5Label);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton4Label);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton3Label);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton2Label);
            this.mButtonLabelGroupBox.Controls.Add(this.mButton1Label);
            this.mButtonLabelGroupBox.Location = new System.Drawing.Point(9, 74);
            this.mButtonLabelGroupBox.Name = "mButtonLabelGroupBox";
            this.mButtonLabelGroupBox.Size = new System.Drawing.Size(423, 155);
            this.mButtonLabelGroupBox.TabIndex = 2;
            this.mButtonLabelGroupBox.TabStop = false;
            this.mButtonLabelGroupBox.Text = "BUTTON_LABEL_EXPR";
            // 
            // mDefaultButtonErrorProvider
            // 
            this.mDefaultButtonErrorProvider.BlinkingRate = 250;
            this.mDefaultButtonErrorProvider.CommandDescription = "CHANGE_DEFAULT_BUTTON";
            this.mDefaultButtonErrorProvider.ControlName = "mDefaultButtonErrorProvider";
            // 
            // mCanelButtonErrorProvider
            // 
            this.mCanelButtonErrorProvider.BlinkingRate = 250;
            this.mCanelButtonErrorProvider.CommandDescription = "CHANGE_CANEL_BUTTON";
            this.mCanelButtonErrorProvider.ControlName = "mCanelButtonErrorProvider";
            // 
            // mActiveControlErrorProvider
            // 
            this.mActiveControlErrorProvider.BlinkingRate = 250;
            this.mActiveControlErrorProvider.CommandDescription = "CHANGE_ACTIVE_CONTROL";
            this.mActiveControlErrorProvider.ControlName = "mActiveControlErrorProvider";
            // 
            // mTimeoutButtonErrorProvider
            // 
            this.mTimeoutButtonErrorProvider.BlinkingRate = 250;
            this.mTimeoutButtonErrorProvider.CommandDescription = "CHANGE_TIMEOUT_BUTTON";
            this.mTimeoutButtonErrorProvider.ControlName = "mTimeoutButtonErrorProvider";
            // 
            // MessagePopupSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(660, 230);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mButtonLabelGroupBox);
            this.Controls.Add(this.mDialogOptionsGroupBox);
            this.Controls.Add(this.mMsgLabel);
            this.Controls.Add(this.mTitleLabel);
            this.Controls.Add(this.mMessageExpr);
            this.Controls.Add(this.mTitleExpr);
            this.Name = "MessagePopupSettingsPanel";
            this.ResourceStringCategory = "MESSAGE_POPUP_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mTitleExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMessageExpr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton2Expr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton3Expr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton4Expr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton5Expr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton6Expr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mDefaultBtnComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mCancelBtnComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mActiveControlComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mTimeoutBtnComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mButton1Expr)).EndInit();
            this.mDialogOptionsGroupBox.ResumeLayout(false);
            this.mDialogOptionsGroupBox.PerformLayout();
            this.mButtonLabelGroupBox.ResumeLayout(false);
            this.mButtonLabelGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mTitleExpr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mTitleLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mMsgLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mMessageExpr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mButton1Expr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mButton2Expr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mButton3Expr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mButton4Expr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mButton5Expr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mButton6Expr;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mDefaultBtnComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mCancelBtnComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mActiveControlComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mTimeoutBtnComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mTimeToWait;
        private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mTimeToWaitContainer;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButton1Label;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButton2Label;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButton3Label;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButton4Label;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButton5Label;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mButton6Label;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mDefaultLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mCancelLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mActiveLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mTimeoutLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mWaitLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mDialogOptionsGroupBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mButtonLabelGroupBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mDefaultButtonErrorProvider;
        private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mCanelButtonErrorProvider;
        private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mActiveControlErrorProvider;
        private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mTimeoutButtonErrorProvider;
    }
}
