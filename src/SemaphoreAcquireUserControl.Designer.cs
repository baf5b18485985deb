// ReSharper disable InconsistentNaming
namespace NationalInstruments.TestStand.StepTypeControls
{
    partial class SemaphoreAcquireUserControl
    {
        /// <summary>
        /// Gets the TestStand engine. Through the engine, you can get references to other
        /// objects in TestStand, such as sequences, locks, and so on.
        /// </summary>
        private TestStand.Interop.API.Engine Engine
        {
            get
            {
                return this.mParentPanel.Engine;
            }
        }

        /// <summary>
        /// Gets the translator object you must use to localize any strings
        /// that you display in your custom step.
        /// </summary>
        private TestStand.SeqEdit.Support.ITranslator Translator
        {
            get
            {
                return mParentPanel.Translator;
            }
        }

        /// <summary>
        /// Gets the expression text box that holds the semaphore name, which may be either a string, string array, or semaphore reference.
        /// </summary>
        public TestStand.SeqEdit.Support.TSExprTextBox SemaphoreNameExprEdit
        {
            get { return mSemaphoreNameExprEdit; }
        }
        
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(SemaphoreAcquireUserControl));
            mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mAutoReleaseCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            mSemaphoreNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            mSemaphoreNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            mAutoReleaseGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mTimeoutControl = new TimeoutControl();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSemaphoreNameExprEdit)).BeginInit();
            this.mAutoReleaseGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // mLifetimeComboBox
            // 
            this.mLifetimeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.mLifetimeComboBox.CommandDescription = "SELECT_OPER_LIFETIME";
            this.mLifetimeComboBox.Label = this.mLifetimeLabel;
            this.mLifetimeComboBox.Location = new System.Drawing.Point(263, 16);
            this.mLifetimeComboBox.Name = "mLifetimeComboBox";
            this.mLifetimeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeComboBox.OcxState")));
            this.mLifetimeComboBox.Size = new System.Drawing.Size(311, 19);
            this.mLifetimeComboBox.TabIndex = 4;
            this.mLifetimeComboBox.CommittedValue += new System.EventHandler(this.mLifetimeComboBox_CommittedValue);
            // 
            // mLifetimeLabel
            // 
            this.mLifetimeLabel.AutoSize = false;
            this.mLifetimeLabel.Location = new System.Drawing.Point(6, 16);
            this.mLifetimeLabel.Name = "mLifetimeLabel";
            this.mLifetimeLabel.Size = new System.Drawing.Size(193, 19);
            this.mLifetimeLabel.TabIndex = 3;
            this.mLifetimeLabel.Text = "ACQUIRE_LIFETIME";
            // 
            // mLifetimeExprEdit
            // 
            this.mLifetimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
            this.mLifetimeExprEdit.DisplayString = "";
            this.mLifetimeExprEdit.Label = this.mObjRefLabel;
            this.mLifetimeExprEdit.Location = new System.Drawing.Point(263, 41);
            this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            this.mLifetimeExprEdit.Size = new System.Drawing.Size(311, 19);
            this.mLifetimeExprEdit.TabIndex = 5;
            this.mLifetimeExprEdit.Visible = false;
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(6, 41);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(193, 19);
            this.mObjRefLabel.TabIndex = 3;
            this.mObjRefLabel.Text = "OBJ_REF";
            this.mObjRefLabel.Visible = false;
            // 
            // mAutoReleaseCheckBox
            // 
            this.mAutoReleaseCheckBox.CommandDescription = "EDIT_AUTO_RELEASE";
            this.mAutoReleaseCheckBox.Location = new System.Drawing.Point(27, 64);
            this.mAutoReleaseCheckBox.Name = "mAutoReleaseCheckBox";
            this.mAutoReleaseCheckBox.Size = new System.Drawing.Size(111, 17);
            this.mAutoReleaseCheckBox.TabIndex = 2;
            this.mAutoReleaseCheckBox.Text = "AUTO_RELEASE";
            this.mAutoReleaseCheckBox.UseVisualStyleBackColor = true;
            this.mAutoReleaseCheckBox.CommittedValue += new System.EventHandler(this.mAutoReleaseCheckBox_CommittedValue);
            // 
            // mSemaphoreNameExprEdit
            // 
            this.mSemaphoreNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mSemaphoreNameExprEdit.CommandDescription = "EDIT_SEMAPHORE_NAME";
            this.mSemaphoreNameExprEdit.DisplayString = "";
            this.mSemaphoreNameExprEdit.Label = this.mSemaphoreNameLabel;
            this.mSemaphoreNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mSemaphoreNameExprEdit.Name = "mSemaphoreNameExprEdit";
            this.mSemaphoreNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSemaphoreNameExprEdit.OcxState")));
            this.mSemaphoreNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mSemaphoreNameExprEdit.TabIndex = 1;
            // 
            // mSemaphoreNameLabel
            // 
            this.mSemaphoreNameLabel.AutoSize = false;
            this.mSemaphoreNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mSemaphoreNameLabel.Name = "mSemaphoreNameLabel";
            this.mSemaphoreNameLabel.Size = new System.Drawing.Size(260, 39);
            this.mSemaphoreNameLabel.TabIndex = 0;
            this.mSemaphoreNameLabel.Text = "SEMAPHORE_NAME_REF_EXPRESSION";
            // 
            // mAutoReleaseGroupBox
            // 
            this.mAutoReleaseGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mAutoReleaseGroupBox.Controls.Add(this.mLifetimeComboBox);
            this.mAutoReleaseGroupBox.Controls.Add(this.mLifetimeExprEdit);
            this.mAutoReleaseGroupBox.Controls.Add(this.mObjRefLabel);
            this.mAutoReleaseGroupBox.Controls.Add(this.mLifetimeLabel);
            this.mAutoReleaseGroupBox.Location = new System.Drawing.Point(15, 67);
            this.mAutoReleaseGroupBox.Name = "mAutoReleaseGroupBox";
            this.mAutoReleaseGroupBox.Size = new System.Drawing.Size(580, 70);
            this.mAutoReleaseGroupBox.TabIndex = 3;
            this.mAutoReleaseGroupBox.TabStop = false;
            // 
            // mTimeoutControl
            // 
            this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mTimeoutControl.AutoScroll = true;
            this.mTimeoutControl.Location = new System.Drawing.Point(15, 145);
            this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
            this.mTimeoutControl.Name = "mTimeoutControl";
            this.mTimeoutControl.Size = new System.Drawing.Size(580, 72);
            this.mTimeoutControl.TabIndex = 6;
            // 
            // SemaphoreAcquireUserControl
            // 
            this.Controls.Add(this.mAutoReleaseCheckBox);
            this.Controls.Add(this.mTimeoutControl);
            this.Controls.Add(this.mSemaphoreNameExprEdit);
            this.Controls.Add(this.mSemaphoreNameLabel);
            this.Controls.Add(this.mAutoReleaseGroupBox);
            this.DoubleBuffered = true;
            this.Name = "SemaphoreAcquireUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mSemaphoreNameExprEdit)).EndInit();
            this.mAutoReleaseGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private TestStand.SeqEdit.Support.StepSettingsPanel mParentPanel;
        private SeqEdit.Support.TSExprTextBox mSemaphoreNameExprEdit;
        private SeqEdit.Support.TSLabel mSemaphoreNameLabel;
        private SeqEdit.Support.TSExprTextBox mLifetimeExprEdit;
        private SeqEdit.Support.TSCheckBox mAutoReleaseCheckBox;
        private SeqEdit.Support.TSLabel mLifetimeLabel;
        private SeqEdit.Support.TSComboBox mLifetimeComboBox;
        private TimeoutControl mTimeoutControl;
        private TestStand.SeqEdit.Support.TSGroupBox mAutoReleaseGroupBox;
        private TestStand.SeqEdit.Support.TSLabel mObjRefLabel;
    }
}
// ReSharper restore InconsistentNaming
