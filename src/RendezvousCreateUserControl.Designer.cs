namespace NationalInstruments.TestStand.StepTypeControls
{
    partial class RendezvousCreateUserControl
    {
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mLifetimeExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mLifetimeComboBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mLifetimeLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mAlreadyExistsExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mRenNameExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mRenNameLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mAlreadyExistsLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mNumThreadsExprEdit;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mNumThreadsLabel;
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mObjRefLabel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RendezvousCreateUserControl));
            this.mLifetimeExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mObjRefLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mLifetimeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mLifetimeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mAlreadyExistsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mAlreadyExistsLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mRenNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mRenNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mNumThreadsExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mNumThreadsLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRenNameExprEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumThreadsExprEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // mLifetimeExprEdit
            // 
            this.mLifetimeExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mLifetimeExprEdit.CommandDescription = "EDIT_LIFETIME";
            this.mLifetimeExprEdit.DisplayString = "";
            this.mLifetimeExprEdit.Label = this.mObjRefLabel;
            this.mLifetimeExprEdit.Location = new System.Drawing.Point(278, 111);
            this.mLifetimeExprEdit.Name = "mLifetimeExprEdit";
            this.mLifetimeExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeExprEdit.OcxState")));
            this.mLifetimeExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mLifetimeExprEdit.TabIndex = 6;
            this.mLifetimeExprEdit.Visible = false;
            // 
            // mObjRefLabel
            // 
            this.mObjRefLabel.AutoSize = false;
            this.mObjRefLabel.Location = new System.Drawing.Point(12, 111);
            this.mObjRefLabel.Name = "mObjRefLabel";
            this.mObjRefLabel.Size = new System.Drawing.Size(257, 34);
            this.mObjRefLabel.TabIndex = 4;
            this.mObjRefLabel.Text = "OBJ_REF";
            this.mObjRefLabel.Visible = false;
            // 
            // mLifetimeComboBox
            // 
            this.mLifetimeComboBox.CommandDescription = "SELECT_LIFETIME";
            this.mLifetimeComboBox.Label = this.mLifetimeLabel;
            this.mLifetimeComboBox.Location = new System.Drawing.Point(278, 86);
            this.mLifetimeComboBox.Name = "mLifetimeComboBox";
            this.mLifetimeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mLifetimeComboBox.OcxState")));
            this.mLifetimeComboBox.Size = new System.Drawing.Size(200, 19);
            this.mLifetimeComboBox.TabIndex = 5;
            this.mLifetimeComboBox.CommittedValue += new System.EventHandler(this.mLifetimeComboBox_CommittedValue);
            // 
            // mLifetimeLabel
            // 
            this.mLifetimeLabel.AutoSize = false;
            this.mLifetimeLabel.Location = new System.Drawing.Point(12, 86);
            this.mLifetimeLabel.Name = "mLifetimeLabel";
            this.mLifetimeLabel.Size = new System.Drawing.Size(257, 19);
            this.mLifetimeLabel.TabIndex = 4;
            this.mLifetimeLabel.Text = "LIFETIME";
            // 
            // mAlreadyExistsExprEdit
            // 
            this.mAlreadyExistsExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mAlreadyExistsExprEdit.CommandDescription = "EDIT_ALREADY_EXISTS";
            this.mAlreadyExistsExprEdit.DisplayString = "";
            this.mAlreadyExistsExprEdit.Label = this.mAlreadyExistsLabel;
            this.mAlreadyExistsExprEdit.Location = new System.Drawing.Point(278, 54);
            this.mAlreadyExistsExprEdit.Name = "mAlreadyExistsExprEdit";
            this.mAlreadyExistsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mAlreadyExistsExprEdit.OcxState")));
            this.mAlreadyExistsExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mAlreadyExistsExprEdit.TabIndex = 3;
            // 
            // mAlreadyExistsLabel
            // 
            this.mAlreadyExistsLabel.AutoSize = false;
            this.mAlreadyExistsLabel.Location = new System.Drawing.Point(12, 54);
            this.mAlreadyExistsLabel.Name = "mAlreadyExistsLabel";
            this.mAlreadyExistsLabel.Size = new System.Drawing.Size(257, 32);
            this.mAlreadyExistsLabel.TabIndex = 2;
            this.mAlreadyExistsLabel.Text = "ALREADY_EXISTS";
            // 
            // mRenNameExprEdit
            // 
            this.mRenNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mRenNameExprEdit.CommandDescription = "EDIT_REN_NAME";
            this.mRenNameExprEdit.DisplayString = "";
            this.mRenNameExprEdit.Label = this.mRenNameLabel;
            this.mRenNameExprEdit.Location = new System.Drawing.Point(278, 22);
            this.mRenNameExprEdit.Name = "mRenNameExprEdit";
            this.mRenNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mRenNameExprEdit.OcxState")));
            this.mRenNameExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mRenNameExprEdit.TabIndex = 1;
            // 
            // mRenNameLabel
            // 
            this.mRenNameLabel.AutoSize = false;
            this.mRenNameLabel.Location = new System.Drawing.Point(12, 22);
            this.mRenNameLabel.Name = "mRenNameLabel";
            this.mRenNameLabel.Size = new System.Drawing.Size(257, 32);
            this.mRenNameLabel.TabIndex = 0;
            this.mRenNameLabel.Text = "REN_NAME_EXPRESSION";
            this.mRenNameLabel.UseMnemonic = false;
            // 
            // mNumThreadsExprEdit
            // 
            this.mNumThreadsExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.mNumThreadsExprEdit.CommandDescription = "EDIT_NUM_THREADS";
            this.mNumThreadsExprEdit.DisplayString = "";
            this.mNumThreadsExprEdit.Label = this.mNumThreadsLabel;
            this.mNumThreadsExprEdit.Location = new System.Drawing.Point(278, 145);
            this.mNumThreadsExprEdit.Name = "mNumThreadsExprEdit";
            this.mNumThreadsExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mNumThreadsExprEdit.OcxState")));
            this.mNumThreadsExprEdit.Size = new System.Drawing.Size(317, 19);
            this.mNumThreadsExprEdit.TabIndex = 8;
            // 
            // mNumThreadsLabel
            // 
            this.mNumThreadsLabel.AutoSize = false;
            this.mNumThreadsLabel.Location = new System.Drawing.Point(12, 145);
            this.mNumThreadsLabel.Name = "mNumThreadsLabel";
            this.mNumThreadsLabel.Size = new System.Drawing.Size(257, 60);
            this.mNumThreadsLabel.TabIndex = 9;
            this.mNumThreadsLabel.Text = "NUM_THREADS_PER";
            // 
            // RendezvousCreateUserControl
            // 
            this.Controls.Add(this.mNumThreadsLabel);
            this.Controls.Add(this.mNumThreadsExprEdit);
            this.Controls.Add(this.mLifetimeExprEdit);
            this.Controls.Add(this.mLifetimeComboBox);
            this.Controls.Add(this.mObjRefLabel);
            this.Controls.Add(this.mLifetimeLabel);
            this.Controls.Add(this.mAlreadyExistsExprEdit);
            this.Controls.Add(this.mRenNameExprEdit);
            this.Controls.Add(this.mRenNameLabel);
            this.Controls.Add(this.mAlreadyExistsLabel);
            this.DoubleBuffered = true;
            this.Name = "RendezvousCreateUserControl";
            this.Size = new System.Drawing.Size(607, 230);
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mLifetimeComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mAlreadyExistsExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRenNameExprEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mNumThreadsExprEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
