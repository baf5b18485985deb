namespace NationalInstruments.TestStand.StepTypeControls
{
    partial class QueueSettingsPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mGetstatusRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mCreateRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mDequeueRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mEnqueueRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mFlushRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mFlushPanel = new NationalInstruments.TestStand.StepTypeControls.QueueFlushUserControl();
            this.mDequeuePanel = new NationalInstruments.TestStand.StepTypeControls.QueueDequeueUserControl();
            this.mGetStatusPanel = new NationalInstruments.TestStand.StepTypeControls.QueueGetStatusUserControl();
            this.mCreatePanel = new NationalInstruments.TestStand.StepTypeControls.QueueCreateUserControl();
            this.mEnqueuePanel = new NationalInstruments.TestStand.StepTypeControls.QueueEnqueueUserControl();
            this.SuspendLayout();
            // 
            // mGetstatusRadioButton
            // 
            this.mGetstatusRadioButton.AutoSize = true;
            this.mGetstatusRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mGetstatusRadioButton.HighlightNonDefaultValues = false;
            this.mGetstatusRadioButton.Location = new System.Drawing.Point(15, 176);
            this.mGetstatusRadioButton.Name = "mGetstatusRadioButton";
            this.mGetstatusRadioButton.Size = new System.Drawing.Size(96, 17);
            this.mGetstatusRadioButton.TabIndex = 5;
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
            // mDequeueRadioButton
            // 
            this.mDequeueRadioButton.AutoSize = true;
            this.mDequeueRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mDequeueRadioButton.HighlightNonDefaultValues = false;
            this.mDequeueRadioButton.Location = new System.Drawing.Point(15, 112);
            this.mDequeueRadioButton.Name = "mDequeueRadioButton";
            this.mDequeueRadioButton.Size = new System.Drawing.Size(78, 17);
            this.mDequeueRadioButton.TabIndex = 3;
            this.mDequeueRadioButton.Text = "DEQUEUE";
            this.mDequeueRadioButton.UseVisualStyleBackColor = true;
            this.mDequeueRadioButton.CommittedValue += new System.EventHandler(this.mDequeueRadioButton_CommittedValue);
            // 
            // mEnqueueRadioButton
            // 
            this.mEnqueueRadioButton.AutoSize = true;
            this.mEnqueueRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mEnqueueRadioButton.HighlightNonDefaultValues = false;
            this.mEnqueueRadioButton.Location = new System.Drawing.Point(15, 80);
            this.mEnqueueRadioButton.Name = "mEnqueueRadioButton";
            this.mEnqueueRadioButton.Size = new System.Drawing.Size(78, 17);
            this.mEnqueueRadioButton.TabIndex = 2;
            this.mEnqueueRadioButton.Text = "ENQUEUE";
            this.mEnqueueRadioButton.UseVisualStyleBackColor = true;
            this.mEnqueueRadioButton.CommittedValue += new System.EventHandler(this.mEnqueueRadioButton_CommittedValue);
            // 
            // mOperationLabel
            // 
            this.mOperationLabel.Location = new System.Drawing.Point(12, 19);
            this.mOperationLabel.Name = "mOperationLabel";
            this.mOperationLabel.Size = new System.Drawing.Size(70, 13);
            this.mOperationLabel.TabIndex = 0;
            this.mOperationLabel.Text = "OPERATION";
            // 
            // tsGroupBox1
            // 
            this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
            this.tsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.tsGroupBox1.TabIndex = 12;
            this.tsGroupBox1.TabStop = false;
            // 
            // mFlushRadioButton
            // 
            this.mFlushRadioButton.AutoSize = true;
            this.mFlushRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mFlushRadioButton.HighlightNonDefaultValues = false;
            this.mFlushRadioButton.Location = new System.Drawing.Point(15, 144);
            this.mFlushRadioButton.Name = "mFlushRadioButton";
            this.mFlushRadioButton.Size = new System.Drawing.Size(60, 17);
            this.mFlushRadioButton.TabIndex = 4;
            this.mFlushRadioButton.Text = "FLUSH";
            this.mFlushRadioButton.UseVisualStyleBackColor = true;
            this.mFlushRadioButton.CommittedValue += new System.EventHandler(this.mFlushRadioButton_CommittedValue);
            // 
            // mFlushPanel
            // 
            this.mFlushPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.mFlushPanel.AutoScroll = true;
            this.mFlushPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mFlushPanel.Location = new System.Drawing.Point(145, 0);
            this.mFlushPanel.Name = "mFlushPanel";
            this.mFlushPanel.Size = new System.Drawing.Size(607, 230);
            this.mFlushPanel.TabIndex = 17;
            // 
            // mDequeuePanel
            // 
            this.mDequeuePanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.mDequeuePanel.AutoScroll = true;
            this.mDequeuePanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mDequeuePanel.Location = new System.Drawing.Point(145, 0);
            this.mDequeuePanel.Name = "mDequeuePanel";
            this.mDequeuePanel.Size = new System.Drawing.Size(607, 230);
            this.mDequeuePanel.TabIndex = 16;
            // 
            // mGetStatusPanel
            // 
            this.mGetStatusPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.mGetStatusPanel.AutoScroll = true;
            this.mGetStatusPanel.AutoScrollMinSize = new System.Drawing.Size(550, 0);
            this.mGetStatusPanel.Location = new System.Drawing.Point(145, 0);
            this.mGetStatusPanel.Name = "mGetStatusPanel";
            this.mGetStatusPanel.Size = new System.Drawing.Size(607, 230);
            this.mGetStatusPanel.TabIndex = 14;
            // 
            // mCreatePanel
            // 
            this.mCreatePanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.mCreatePanel.AutoScroll = true;
            this.mCreatePanel.Location = new System.Drawing.Point(145, 0);
            this.mCreatePanel.Name = "mCreatePanel";
            this.mCreatePanel.Size = new System.Drawing.Size(607, 230);
            this.mCreatePanel.TabIndex = 5;
            // 
            // mEnqueuePanel
            // 
            this.mEnqueuePanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.mEnqueuePanel.AutoScroll = true;
            this.mEnqueuePanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mEnqueuePanel.Location = new System.Drawing.Point(145, 0);
            this.mEnqueuePanel.Name = "mEnqueuePanel";
            this.mEnqueuePanel.Size = new System.Drawing.Size(607, 230);
            this.mEnqueuePanel.TabIndex = 15;
            // 
            // QueueSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mFlushRadioButton);
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.mGetstatusRadioButton);
            this.Controls.Add(this.mCreateRadioButton);
            this.Controls.Add(this.mDequeueRadioButton);
            this.Controls.Add(this.mEnqueueRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mDequeuePanel);
            this.Controls.Add(this.mGetStatusPanel);
            this.Controls.Add(this.mCreatePanel);
            this.Controls.Add(this.mEnqueuePanel);
            this.Controls.Add(this.mFlushPanel);
            this.Name = "QueueSettingsPanel";
            this.ResourceStringCategory = "QUEUE_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mGetstatusRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mCreateRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mDequeueRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mEnqueueRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mFlushRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOperationLabel;
        private QueueCreateUserControl mCreatePanel;
        private QueueGetStatusUserControl mGetStatusPanel;
        private QueueEnqueueUserControl mEnqueuePanel;
        private QueueDequeueUserControl mDequeuePanel;
        private QueueFlushUserControl mFlushPanel;
        private System.Collections.Generic.List<string> mQueueNameList;
        private bool mCommittedQueueName;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;
        private bool mIsComboBoxItemsValid;
    }
}
