namespace NationalInstruments.TestStand.StepTypeControls
{
	partial class BatchSyncExitUserControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BatchSyncExitUserControl));
			this.mSectNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mSectNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mDescriptionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mTimeoutControl = new TimeoutControl();
			((System.ComponentModel.ISupportInitialize)(this.mSectNameExprEdit)).BeginInit();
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
			this.mSectNameLabel.Size = new System.Drawing.Size(465, 56);
			this.mSectNameLabel.TabIndex = 0;
			this.mSectNameLabel.Text = "SECT_NAME_EXIT_EXPRESSION";
			this.mSectNameLabel.UseMnemonic = false;
			// 
			// mDescriptionLabel
			// 
			this.mDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mDescriptionLabel.AutoSize = false;
			this.mDescriptionLabel.Location = new System.Drawing.Point(12, 22);
			this.mDescriptionLabel.Name = "mDescriptionLabel";
			this.mDescriptionLabel.Size = new System.Drawing.Size(567, 35);
			this.mDescriptionLabel.TabIndex = 0;
			this.mDescriptionLabel.Text = "DESCRIPTION";
			this.mDescriptionLabel.UseMnemonic = false;
			// 
			// mTimeoutControl
			// 
			this.mTimeoutControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.mTimeoutControl.AutoScroll = true;
			this.mTimeoutControl.Location = new System.Drawing.Point(12, 155);
			this.mTimeoutControl.MinimumSize = new System.Drawing.Size(400, 72);
			this.mTimeoutControl.Name = "mTimeoutControl";
			this.mTimeoutControl.Size = new System.Drawing.Size(570, 72);
			this.mTimeoutControl.TabIndex = 2;
			// 
			// BatchSyncExitUserControl
			// 
			this.Controls.Add(this.mSectNameExprEdit);
			this.Controls.Add(this.mSectNameLabel);
			this.Controls.Add(this.mTimeoutControl);
			this.Controls.Add(this.mDescriptionLabel);
			this.DoubleBuffered = true;
			this.Name = "BatchSyncExitUserControl";
			this.Size = new System.Drawing.Size(594, 230);
			((System.ComponentModel.ISupportInitialize)(this.mSectNameExprEdit)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
