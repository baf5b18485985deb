using System;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public partial class CallExecutableWaitOptionsPanel
    {
        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null; 
        private TSTextBox mTimeToWait;
        private TSTextBoxContainer mTimeToWaitContainer;
        private TSLabel mTimeToWaitLabel;
        private TSComboBox mExitCodeStatusActionComboBox;
        private TSLabel mExitCodeStatusActionLabel;
        private TSComboBox mWaitConditionComboBox;
        private TSLabel mWaitConditionLabel;
        private TSCheckBox mTermExeCheckBox;
        private TSCheckBox mStoreProcessHandleCheckBox;
        private TSExprTextBox mProcessHandleExpr;
        private TSLabel mProcessHandleLabel;
        private TSLabel mProcessHandleWarningLabel;
        private TSGroupBox mProcessHandleGroupBox;
        private TSComboBox mExitCodeErrorActionComboBox;
        private TSLabel mExitCodeErrorActionLabel;
        private TSCheckBox mSetErrorCodeCheckBox;

		#endregion

		#region InitializeComponent
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CallExecutableWaitOptionsPanel));
            this.mTimeToWait = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
            this.mTimeToWaitContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
            this.mTimeToWaitLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mExitCodeStatusActionComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mExitCodeStatusActionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mWaitConditionComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mWaitConditionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTermExeCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mStoreProcessHandleCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mProcessHandleExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mProcessHandleLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mProcessHandleWarningLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mProcessHandleGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mExitCodeErrorActionComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mExitCodeErrorActionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mSetErrorCodeCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.mExitCodeStatusActionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWaitConditionComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProcessHandleExpr)).BeginInit();
            this.mProcessHandleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExitCodeErrorActionComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // mTimeToWait
            // 
            this.mTimeToWait.CommandDescription = "CHANGE_TIME_TO_WAIT";
            this.mTimeToWait.DisplayString = "";
            this.mTimeToWait.Label = this.mTimeToWaitLabel;
            this.mTimeToWait.Location = new System.Drawing.Point(201, 33);
            this.mTimeToWait.MaxLength = 0;
            this.mTimeToWait.Name = "mTimeToWait";
            this.mTimeToWait.Numeric = true;
            this.mTimeToWait.Size = new System.Drawing.Size(136, 20);
            this.mTimeToWait.TabIndex = 1;
            // 
            // mTimeToWaitContainer
            // 
            this.mTimeToWaitContainer.Location = new System.Drawing.Point(201, 33);
            this.mTimeToWaitContainer.Name = "mTimeToWait";
            this.mTimeToWaitContainer.Size = new System.Drawing.Size(136, 20);
            this.mTimeToWaitContainer.TabIndex = 1;
            this.mTimeToWaitContainer.ChildControl = this.mTimeToWait;
            // 
            // mTimeToWaitLabel
            // 
            this.mTimeToWaitLabel.Location = new System.Drawing.Point(8, 37);
            this.mTimeToWaitLabel.Name = "mTimeToWaitLabel";
            this.mTimeToWaitLabel.Size = new System.Drawing.Size(88, 13);
            this.mTimeToWaitLabel.TabIndex = 0;
            this.mTimeToWaitLabel.Text = "TIME_TO_WAIT";
            // 
            // mExitCodeStatusActionComboBox
            // 
            this.mExitCodeStatusActionComboBox.CommandDescription = "CHANGE_EXIT_CODE_STATUS_ACTION";
            this.mExitCodeStatusActionComboBox.Label = this.mExitCodeStatusActionLabel;
            this.mExitCodeStatusActionComboBox.Location = new System.Drawing.Point(201, 59);
            this.mExitCodeStatusActionComboBox.Name = "mExitCodeStatusActionComboBox";
            this.mExitCodeStatusActionComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExitCodeStatusActionComboBox.OcxState")));
            this.mExitCodeStatusActionComboBox.Size = new System.Drawing.Size(280, 19);
            this.mExitCodeStatusActionComboBox.TabIndex = 2;
            // 
            // mExitCodeStatusActionLabel
            // 
            this.mExitCodeStatusActionLabel.Location = new System.Drawing.Point(8, 62);
            this.mExitCodeStatusActionLabel.Name = "mExitCodeStatusActionLabel";
            this.mExitCodeStatusActionLabel.Size = new System.Drawing.Size(162, 13);
            this.mExitCodeStatusActionLabel.TabIndex = 0;
            this.mExitCodeStatusActionLabel.Text = "EXIT_CODE_STATUS_ACTION";
            // 
            // mWaitConditionComboBox
            // 
            this.mWaitConditionComboBox.CommandDescription = "CHANGE_WAIT_CONDITION";
            this.mWaitConditionComboBox.Location = new System.Drawing.Point(201, 8);
            this.mWaitConditionComboBox.Name = "mWaitConditionComboBox";
            this.mWaitConditionComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mWaitConditionComboBox.OcxState")));
            this.mWaitConditionComboBox.Size = new System.Drawing.Size(280, 19);
            this.mWaitConditionComboBox.TabIndex = 0;
            this.mWaitConditionComboBox.CommittedValue += new System.EventHandler(this.mWaitCondComboBox_CommittedValue);
            // 
            // mWaitConditionLabel
            // 
            this.mWaitConditionLabel.Location = new System.Drawing.Point(8, 11);
            this.mWaitConditionLabel.Name = "mWaitConditionLabel";
            this.mWaitConditionLabel.Size = new System.Drawing.Size(101, 13);
            this.mWaitConditionLabel.TabIndex = 0;
            this.mWaitConditionLabel.Text = "WAIT_CONDITION";
            // 
            // mTermExeCheckBox
            // 
            this.mTermExeCheckBox.CommandDescription = "CHANGE_TERMINATE_ON_ABORT";
            this.mTermExeCheckBox.Location = new System.Drawing.Point(11, 132);
            this.mTermExeCheckBox.Name = "mTermExeCheckBox";
            this.mTermExeCheckBox.Size = new System.Drawing.Size(154, 17);
            this.mTermExeCheckBox.TabIndex = 5;
            this.mTermExeCheckBox.Text = "TERMINATE_ON_ABORT";
            this.mTermExeCheckBox.UseVisualStyleBackColor = true;
            // 
            // mStoreProcessHandleCheckBox
            // 
            this.mStoreProcessHandleCheckBox.CommandDescription = "CHANGE_STORE_PROCESS_HANDLE";
            this.mStoreProcessHandleCheckBox.Location = new System.Drawing.Point(11, 156);
            this.mStoreProcessHandleCheckBox.Name = "mStoreProcessHandleCheckBox";
            this.mStoreProcessHandleCheckBox.Size = new System.Drawing.Size(170, 17);
            this.mStoreProcessHandleCheckBox.TabIndex = 6;
            this.mStoreProcessHandleCheckBox.Text = "STORE_PROCESS_HANDLE";
            this.mStoreProcessHandleCheckBox.UseVisualStyleBackColor = true;
            this.mStoreProcessHandleCheckBox.CommittedValue += new System.EventHandler(this.mStoreProcessHandleCheckBox_CommittedValue);
            // 
            // mProcessHandleExpr
            // 
            this.mProcessHandleExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mProcessHandleExpr.CommandDescription = "CHANGE_PROCESS_HANDLE_EXPR";
            this.mProcessHandleExpr.DisplayString = "";
            this.mProcessHandleExpr.Label = this.mProcessHandleLabel;
            this.mProcessHandleExpr.Location = new System.Drawing.Point(197, 19);
            this.mProcessHandleExpr.Name = "mProcessHandleExpr";
            this.mProcessHandleExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mProcessHandleExpr.OcxState")));
            this.mProcessHandleExpr.Size = new System.Drawing.Size(483, 19);
            this.mProcessHandleExpr.TabIndex = 0;
            // 
            // mProcessHandleLabel
            // 
            this.mProcessHandleLabel.Location = new System.Drawing.Point(12, 22);
            this.mProcessHandleLabel.Name = "mProcessHandleLabel";
            this.mProcessHandleLabel.Size = new System.Drawing.Size(147, 13);
            this.mProcessHandleLabel.TabIndex = 6;
            this.mProcessHandleLabel.Text = "PROCESS_HANDLE_LABEL";
            // 
            // mProcessHandleWarningLabel
            // 
            this.mProcessHandleWarningLabel.Location = new System.Drawing.Point(194, 41);
            this.mProcessHandleWarningLabel.Name = "mProcessHandleWarningLabel";
            this.mProcessHandleWarningLabel.Size = new System.Drawing.Size(167, 13);
            this.mProcessHandleWarningLabel.TabIndex = 1;
            this.mProcessHandleWarningLabel.Text = "PROCESS_HANDLE_WARNING";
            // 
            // mProcessHandleGroupBox
            // 
            this.mProcessHandleGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mProcessHandleGroupBox.Controls.Add(this.mProcessHandleWarningLabel);
            this.mProcessHandleGroupBox.Controls.Add(this.mProcessHandleLabel);
            this.mProcessHandleGroupBox.Controls.Add(this.mProcessHandleExpr);
            this.mProcessHandleGroupBox.Location = new System.Drawing.Point(5, 157);
            this.mProcessHandleGroupBox.Name = "mProcessHandleGroupBox";
            this.mProcessHandleGroupBox.Size = new System.Drawing.Size(686, 65);
            this.mProcessHandleGroupBox.TabIndex = 8;
            this.mProcessHandleGroupBox.TabStop = false;
            // 
            // mExitCodeErrorActionComboBox
            // 
            this.mExitCodeErrorActionComboBox.CommandDescription = "CHANGE_EXIT_CODE_ERROR_ACTION";
            this.mExitCodeErrorActionComboBox.Label = this.mExitCodeErrorActionLabel;
            this.mExitCodeErrorActionComboBox.Location = new System.Drawing.Point(201, 84);
            this.mExitCodeErrorActionComboBox.Name = "mExitCodeErrorActionComboBox";
            this.mExitCodeErrorActionComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mExitCodeErrorActionComboBox.OcxState")));
            this.mExitCodeErrorActionComboBox.Size = new System.Drawing.Size(280, 19);
            this.mExitCodeErrorActionComboBox.TabIndex = 3;
            // 
            // mExitCodeErrorActionLabel
            // 
            this.mExitCodeErrorActionLabel.Location = new System.Drawing.Point(8, 87);
            this.mExitCodeErrorActionLabel.Name = "mExitCodeErrorActionLabel";
            this.mExitCodeErrorActionLabel.Size = new System.Drawing.Size(158, 13);
            this.mExitCodeErrorActionLabel.TabIndex = 10;
            this.mExitCodeErrorActionLabel.Text = "EXIT_CODE_ERROR_ACTION";
            // 
            // mSetErrorCodeCheckBox
            // 
            this.mSetErrorCodeCheckBox.CommandDescription = "CHANGE_SET_ERROR_CODE";
            this.mSetErrorCodeCheckBox.Location = new System.Drawing.Point(11, 109);
            this.mSetErrorCodeCheckBox.Name = "mSetErrorCodeCheckBox";
            this.mSetErrorCodeCheckBox.Size = new System.Drawing.Size(128, 17);
            this.mSetErrorCodeCheckBox.TabIndex = 4;
            this.mSetErrorCodeCheckBox.Text = "SET_ERROR_CODE";
            this.mSetErrorCodeCheckBox.UseVisualStyleBackColor = true;
            // 
            // CallExecutableWaitOptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(500, 140);
            this.Controls.Add(this.mSetErrorCodeCheckBox);
            this.Controls.Add(this.mExitCodeErrorActionLabel);
            this.Controls.Add(this.mExitCodeErrorActionComboBox);
            this.Controls.Add(this.mStoreProcessHandleCheckBox);
            this.Controls.Add(this.mProcessHandleGroupBox);
            this.Controls.Add(this.mTermExeCheckBox);
            this.Controls.Add(this.mTimeToWaitContainer);
            this.Controls.Add(this.mTimeToWaitLabel);
            this.Controls.Add(this.mExitCodeStatusActionComboBox);
            this.Controls.Add(this.mExitCodeStatusActionLabel);
            this.Controls.Add(this.mWaitConditionComboBox);
            this.Controls.Add(this.mWaitConditionLabel);
            this.Name = "CallExecutableWaitOptionsPanel";
            this.ResourceStringCategory = "CALL_EXECUTABLE_STEP_TYPE";
            this.Size = new System.Drawing.Size(725, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mExitCodeStatusActionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mWaitConditionComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mProcessHandleExpr)).EndInit();
            this.mProcessHandleGroupBox.ResumeLayout(false);
            this.mProcessHandleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mExitCodeErrorActionComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
