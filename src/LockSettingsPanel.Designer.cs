namespace NationalInstruments.TestStand.StepTypeControls
{
    partial class LockSettingsPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.mGetstatusRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mCreateRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mUnlockRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mLockRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mLockPanel = new LockLockUserControl();
            this.mCreatePanel = new LockCreateUserControl();
            this.mGetStatusPanel = new LockGetStatusUserControl();
            this.mUnlockPanel = new LockUnlockUserControl();
            this.SuspendLayout();
            // 
            // mGetstatusRadioButton
            // 
            this.mGetstatusRadioButton.AutoSize = true;
            this.mGetstatusRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetstatusRadioButton.HighlightNonDefaultValues = false;
            this.mGetstatusRadioButton.Location = new System.Drawing.Point(15, 144);
            this.mGetstatusRadioButton.Name = "mGetstatusRadioButton";
            this.mGetstatusRadioButton.Size = new System.Drawing.Size(96, 17);
            this.mGetstatusRadioButton.TabIndex = 4;
            this.mGetstatusRadioButton.Text = "GET_STATUS";
            this.mGetstatusRadioButton.UseVisualStyleBackColor = true;
            this.mGetstatusRadioButton.CommittedValue += new System.EventHandler(this.mGetstatusRadioButton_CommittedValue);
            // 
            // mCreateRadioButton
            // 
            this.mCreateRadioButton.AutoSize = true;
            this.mCreateRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mCreateRadioButton.HighlightNonDefaultValues = false;
            this.mCreateRadioButton.Location = new System.Drawing.Point(15, 48);
            this.mCreateRadioButton.Name = "mCreateRadioButton";
            this.mCreateRadioButton.Size = new System.Drawing.Size(68, 17);
            this.mCreateRadioButton.TabIndex = 1;
            this.mCreateRadioButton.Text = "CREATE";
            this.mCreateRadioButton.UseVisualStyleBackColor = true;
            this.mCreateRadioButton.CommittedValue += new System.EventHandler(this.mCreateRadioButton_CommittedValue);
            // 
            // mUnlockRadioButton
            // 
            this.mUnlockRadioButton.AutoSize = true;
            this.mUnlockRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mUnlockRadioButton.HighlightNonDefaultValues = false;
            this.mUnlockRadioButton.Location = new System.Drawing.Point(15, 112);
            this.mUnlockRadioButton.Name = "mUnlockRadioButton";
            this.mUnlockRadioButton.Size = new System.Drawing.Size(69, 17);
            this.mUnlockRadioButton.TabIndex = 3;
            this.mUnlockRadioButton.Text = "UNLOCK";
            this.mUnlockRadioButton.UseVisualStyleBackColor = true;
            this.mUnlockRadioButton.CommittedValue += new System.EventHandler(this.mUnlockRadioButton_CommittedValue);
            // 
            // mLockRadioButton
            // 
            this.mLockRadioButton.AutoSize = true;
            this.mLockRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mLockRadioButton.HighlightNonDefaultValues = false;
            this.mLockRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mLockRadioButton.Name = "mLockRadioButton";
            this.mLockRadioButton.Size = new System.Drawing.Size(53, 17);
            this.mLockRadioButton.TabIndex = 2;
            this.mLockRadioButton.Text = "LOCK";
            this.mLockRadioButton.UseVisualStyleBackColor = true;
            this.mLockRadioButton.CommittedValue += new System.EventHandler(this.mLockRadioButton_CommittedValue);
            // 
            // mOperationLabel
            // 
            this.mOperationLabel.Location = new System.Drawing.Point(12, 19);
            this.mOperationLabel.Name = "mOperationLabel";
            this.mOperationLabel.Size = new System.Drawing.Size(70, 13);
            this.mOperationLabel.TabIndex = 0;
            this.mOperationLabel.Text = "OPERATION";
            // 
            // mTsGroupBox1
            // 
            this.mTsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.mTsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.mTsGroupBox1.Name = "mTsGroupBox1";
            this.mTsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.mTsGroupBox1.TabIndex = 12;
            this.mTsGroupBox1.TabStop = false;
            // 
            // mLockPanel
            // 
            this.mLockPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mLockPanel.AutoScroll = true;
            this.mLockPanel.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.mLockPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mLockPanel.BackColor = System.Drawing.Color.Transparent;
            this.mLockPanel.Location = new System.Drawing.Point(145, 0);
            this.mLockPanel.Name = "mLockPanel";
            this.mLockPanel.Size = new System.Drawing.Size(607, 230);
            this.mLockPanel.TabIndex = 6;
            this.mLockPanel.Visible = false;
            // 
            // mCreatePanel
            // 
            this.mCreatePanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mCreatePanel.AutoScroll = true;
            this.mCreatePanel.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.mCreatePanel.Location = new System.Drawing.Point(145, 0);
            this.mCreatePanel.Name = "mCreatePanel";
            this.mCreatePanel.Size = new System.Drawing.Size(607, 230);
            this.mCreatePanel.TabIndex = 5;
            // 
            // mGetStatusPanel
            // 
            this.mGetStatusPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mGetStatusPanel.AutoScroll = true;
            this.mGetStatusPanel.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.mGetStatusPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mGetStatusPanel.Location = new System.Drawing.Point(145, 0);
            this.mGetStatusPanel.Name = "mGetStatusPanel";
            this.mGetStatusPanel.Size = new System.Drawing.Size(607, 230);
            this.mGetStatusPanel.TabIndex = 8;
            this.mGetStatusPanel.Visible = false;
            // 
            // mUnlockPanel
            // 
            this.mUnlockPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mUnlockPanel.AutoScroll = true;
            this.mUnlockPanel.AutoScrollMargin = new System.Drawing.Size(2, 2);
            this.mUnlockPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mUnlockPanel.Location = new System.Drawing.Point(145, 0);
            this.mUnlockPanel.Name = "mUnlockPanel";
            this.mUnlockPanel.Size = new System.Drawing.Size(607, 230);
            this.mUnlockPanel.TabIndex = 7;
            this.mUnlockPanel.Visible = false;
            // 
            // LockSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mTsGroupBox1);
            this.Controls.Add(this.mGetstatusRadioButton);
            this.Controls.Add(this.mCreateRadioButton);
            this.Controls.Add(this.mUnlockRadioButton);
            this.Controls.Add(this.mLockRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mCreatePanel);
            this.Controls.Add(this.mGetStatusPanel);
            this.Controls.Add(this.mUnlockPanel);
            this.Controls.Add(this.mLockPanel);
            this.Name = "LockSettingsPanel";
            this.ResourceStringCategory = "LOCK_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mGetstatusRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mCreateRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mUnlockRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mLockRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOperationLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox mTsGroupBox1;
    }
}
