using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    #region Property Cradle
    public partial class BatchSyncSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        #region Private Member Variables

        private System.ComponentModel.IContainer components = null;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mEnterRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton mExitRadioButton;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOperationLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox tsGroupBox1;
        private BatchSyncEnterUserControl mEnterPanel;
        private BatchSyncExitUserControl mExitPanel;
	    #endregion
    }
    #endregion

    #region Edit Pane
    public partial class BatchSyncSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        #region Windows Form Designer generated event handlers

        #region InitializeComponent
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mEnterRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mExitRadioButton = new NationalInstruments.TestStand.SeqEdit.Support.TSRadioButton();
            this.mOperationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsGroupBox1 = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mEnterPanel = new NationalInstruments.TestStand.StepTypeControls.BatchSyncEnterUserControl();
            this.mExitPanel = new NationalInstruments.TestStand.StepTypeControls.BatchSyncExitUserControl();
            this.SuspendLayout();
            // 
            // mEnterRadioButton
            // 
            this.mEnterRadioButton.AutoSize = true;
            this.mEnterRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mEnterRadioButton.HighlightNonDefaultValues = false;
            this.mEnterRadioButton.Location = new System.Drawing.Point(15, 48);
            this.mEnterRadioButton.Name = "mEnterRadioButton";
            this.mEnterRadioButton.Size = new System.Drawing.Size(62, 17);
            this.mEnterRadioButton.TabIndex = 1;
            this.mEnterRadioButton.Text = "ENTER";
            this.mEnterRadioButton.UseVisualStyleBackColor = true;
            this.mEnterRadioButton.CommittedValue += new System.EventHandler(this.mEnterRadioButton_CommittedValue);
            // 
            // mExitRadioButton
            // 
            this.mExitRadioButton.AutoSize = true;
            this.mExitRadioButton.CommandDescription = "SELECT_OPERATION";
            this.mExitRadioButton.HighlightNonDefaultValues = false;
            this.mExitRadioButton.Location = new System.Drawing.Point(15, 96);
            this.mExitRadioButton.Name = "mExitRadioButton";
            this.mExitRadioButton.Size = new System.Drawing.Size(49, 17);
            this.mExitRadioButton.TabIndex = 2;
            this.mExitRadioButton.Text = "EXIT";
            this.mExitRadioButton.UseVisualStyleBackColor = true;
            this.mExitRadioButton.CommittedValue += new System.EventHandler(this.mExitRadioButton_CommittedValue);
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
            this.tsGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.tsGroupBox1.Location = new System.Drawing.Point(137, 3);
            this.tsGroupBox1.Name = "tsGroupBox1";
            this.tsGroupBox1.Size = new System.Drawing.Size(2, 224);
            this.tsGroupBox1.TabIndex = 12;
            this.tsGroupBox1.TabStop = false;
            // 
            // mEnterPanel
            // 
            this.mEnterPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mEnterPanel.AutoScroll = true;
            this.mEnterPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mEnterPanel.Location = new System.Drawing.Point(145, 0);
            this.mEnterPanel.Name = "mEnterPanel";
            this.mEnterPanel.Size = new System.Drawing.Size(594, 230);
            this.mEnterPanel.TabIndex = 13;
            // 
            // mExitPanel
            // 
            this.mExitPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mExitPanel.AutoScroll = true;
            this.mExitPanel.AutoScrollMinSize = new System.Drawing.Size(585, 0);
            this.mExitPanel.Location = new System.Drawing.Point(145, 0);
            this.mExitPanel.Name = "mExitPanel";
            this.mExitPanel.Size = new System.Drawing.Size(594, 230);
            this.mExitPanel.TabIndex = 14;
            // 
            // BatchSyncSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tsGroupBox1);
            this.Controls.Add(this.mEnterRadioButton);
            this.Controls.Add(this.mExitRadioButton);
            this.Controls.Add(this.mOperationLabel);
            this.Controls.Add(this.mEnterPanel);
            this.Controls.Add(this.mExitPanel);
            this.Name = "BatchSyncSettingsPanel";
            this.ResourceStringCategory = "BATCH_SYNC_STEP_TYPE";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
    #endregion
}
