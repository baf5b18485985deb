namespace NationalInstruments.TestStand.StepTypeControls
{
	partial class BatchSyncEnterUserControl
	{
		private System.ComponentModel.Container components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchSyncEnterUserControl));
			this.mSectNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mSectNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mSectTypeLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDescriptionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mSectTypeComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mTimeoutControl = new TimeoutControl();
			((System.ComponentModel.ISupportInitialize)(this.mSectNameExprEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mSectTypeComboBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mSectNameExprEdit
			// 
			this.mSectNameExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mSectNameExprEdit.CommandDescription = "EDIT_SECT_NAME";
			this.mSectNameExprEdit.DisplayString = "";
			this.mSectNameExprEdit.Label = this.mSectNameLabel;
			this.mSectNameExprEdit.Location = new System.Drawing.Point(278, 54);
			this.mSectNameExprEdit.Name = "mSectNameExprEdit";
			this.mSectNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSectNameExprEdit.OcxState")));
			this.mSectNameExprEdit.Size = new System.Drawing.Size(304, 19);
			this.mSectNameExprEdit.TabIndex = 1;
			// 
			// mSectNameLabel
			// 
			this.mSectNameLabel.AutoSize = false;
			this.mSectNameLabel.Location = new System.Drawing.Point(12, 61);
			this.mSectNameLabel.Name = "mSectNameLabel";
			this.mSectNameLabel.Size = new System.Drawing.Size(500, 41);
			this.mSectNameLabel.TabIndex = 0;
			this.mSectNameLabel.Text = "SECT_NAME_ENTER_EXPRESSION";
			this.mSectNameLabel.UseMnemonic = false;
			// 
			// mSectTypeLabel
			// 
			this.mSectTypeLabel.AutoSize = false;
			this.mSectTypeLabel.Location = new System.Drawing.Point(12, 113);
			this.mSectTypeLabel.Name = "mSectTypeLabel";
			this.mSectTypeLabel.Size = new System.Drawing.Size(260, 36);
			this.mSectTypeLabel.TabIndex = 2;
			this.mSectTypeLabel.Text = "SECT_TYPE";
			// 
			// mDescriptionLabel
			// 
			this.mDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mDescriptionLabel.AutoSize = false;
			this.mDescriptionLabel.Location = new System.Drawing.Point(12, 22);
			this.mDescriptionLabel.Name = "mDescriptionLabel";
			this.mDescriptionLabel.Size = new System.Drawing.Size(568, 29);
			this.mDescriptionLabel.TabIndex = 0;
			this.mDescriptionLabel.Text = "DESCRIPTION";
			this.mDescriptionLabel.UseMnemonic = false;
			// 
			// mSectTypeComboBox
			// 
			this.mSectTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mSectTypeComboBox.CommandDescription = "EDIT_SECT_TYPE";
			this.mSectTypeComboBox.Label = this.mSectTypeLabel;
			this.mSectTypeComboBox.Location = new System.Drawing.Point(278, 111);
			this.mSectTypeComboBox.MinimumSize = new System.Drawing.Size(300, 22);
			this.mSectTypeComboBox.Name = "mSectTypeComboBox";
			this.mSectTypeComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSectTypeComboBox.OcxState")));
			this.mSectTypeComboBox.Size = new System.Drawing.Size(304, 19);
			this.mSectTypeComboBox.TabIndex = 2;
			// 
			// mTimeoutControl
			// 
			this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mTimeoutControl.AutoScroll = true;
			this.mTimeoutControl.Location = new System.Drawing.Point(12, 155);
			this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
			this.mTimeoutControl.Name = "mTimeoutControl";
			this.mTimeoutControl.Size = new System.Drawing.Size(570, 72);
			this.mTimeoutControl.TabIndex = 3;
			// 
			// BatchSyncEnterUserControl
			// 
			this.Controls.Add(this.mSectNameExprEdit);
			this.Controls.Add(this.mSectNameLabel);
			this.Controls.Add(this.mTimeoutControl);
			this.Controls.Add(this.mSectTypeComboBox);
			this.Controls.Add(this.mSectTypeLabel);
			this.Controls.Add(this.mDescriptionLabel);
			this.DoubleBuffered = true;
			this.Name = "BatchSyncEnterUserControl";
			this.Size = new System.Drawing.Size(594, 230);
			((System.ComponentModel.ISupportInitialize)(this.mSectNameExprEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mSectTypeComboBox)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
