using System;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public partial class QueueGetStatusUserControl : UserControl
	{
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueueGetStatusUserControl));
			this.mQueueNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mQueueNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
			this.mOptionalLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).BeginInit();
			this.SuspendLayout();
			this.mQueueNameExprEdit.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mQueueNameExprEdit.CommandDescription = "EDIT_QUEUE_NAME";
			this.mQueueNameExprEdit.DisplayString = "";
			this.mQueueNameExprEdit.Label = this.mQueueNameLabel;
			this.mQueueNameExprEdit.Location = new System.Drawing.Point(278, 22);
			this.mQueueNameExprEdit.Name = "mQueueNameExprEdit";
			this.mQueueNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mQueueNameExprEdit.OcxState")));
			this.mQueueNameExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mQueueNameExprEdit.TabIndex = 1;
			this.mQueueNameLabel.AutoSize = false;
			this.mQueueNameLabel.Location = new System.Drawing.Point(12, 22);
			this.mQueueNameLabel.Name = "mQueueNameLabel";
			this.mQueueNameLabel.Size = new System.Drawing.Size(257, 34);
			this.mQueueNameLabel.TabIndex = 0;
			this.mQueueNameLabel.Text = "QUEUE_NAME_REF_EXPRESSION";
			this.mPropertyPanelControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.mPropertyPanelControl.AutoSize = true;
			this.mPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
			this.mPropertyPanelControl.HierarchicalView = false;
			this.mPropertyPanelControl.Location = new System.Drawing.Point(15, 82);
			this.mPropertyPanelControl.Name = "mPropertyPanelControl";
			this.mPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
			this.mPropertyPanelControl.Size = new System.Drawing.Size(580, 128);
			this.mPropertyPanelControl.TabIndex = 3;
			this.mPropertyPanelControl.Resize += new System.EventHandler(this.mPropertyPanelControl_Resize);
			this.mOptionalLabel.Location = new System.Drawing.Point(12, 66);
			this.mOptionalLabel.Name = "mOptionalLabel";
			this.mOptionalLabel.Size = new System.Drawing.Size(61, 13);
			this.mOptionalLabel.TabIndex = 2;
			this.mOptionalLabel.Text = "OPTIONAL";
			this.Controls.Add(this.mOptionalLabel);
			this.Controls.Add(this.mPropertyPanelControl);
			this.Controls.Add(this.mQueueNameExprEdit);
			this.Controls.Add(this.mQueueNameLabel);
			this.Name = "QueueGetStatusUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mQueueNameExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
