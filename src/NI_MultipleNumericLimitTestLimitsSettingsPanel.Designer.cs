namespace NationalInstruments.TestStand.StepTypeControls
{
	partial class NI_MultipleNumericLimitTestLimitsSettingsPanel
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mSplitContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSSplitContainer();
            this.mMeasurementsPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlWithAssociatedDeleteButton();
            this.mButtonPanel = new NationalInstruments.TestStand.SeqEdit.Support.TSPanel();
            this.mMoveDownMeasurementButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.mMoveUpMeasurementButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.mRemoveMeasurementButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.mAddMeasurementButton = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControlEditButton();
            this.mNumLimitUserControl = new NationalInstruments.TestStand.StepTypeControls.NumLimitUserControl();
            this.mSplitContainer.Panel1.SuspendLayout();
            this.mSplitContainer.Panel2.SuspendLayout();
            this.mSplitContainer.SuspendLayout();
            this.mButtonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // mSplitContainer
            // 
            this.mSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.mSplitContainer.Location = new System.Drawing.Point(4, 4);
            this.mSplitContainer.Name = "mSplitContainer";
            // 
            // mSplitContainer.Panel1
            // 
            this.mSplitContainer.Panel1.Controls.Add(this.mMeasurementsPropertyPanelControl);
            this.mSplitContainer.Panel1.Controls.Add(this.mButtonPanel);
            this.mSplitContainer.Panel1MinSize = 75;
            // 
            // mSplitContainer.Panel2
            // 
            this.mSplitContainer.Panel2.Controls.Add(this.mNumLimitUserControl);
            this.mSplitContainer.Size = new System.Drawing.Size(744, 222);
            this.mSplitContainer.SplitterDistance = 383;
            this.mSplitContainer.TabIndex = 4;
            // 
            // mMeasurementsPropertyPanelControl
            // 
            this.mMeasurementsPropertyPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMeasurementsPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
            this.mMeasurementsPropertyPanelControl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mMeasurementsPropertyPanelControl.HierarchicalView = false;
            this.mMeasurementsPropertyPanelControl.Location = new System.Drawing.Point(0, 0);
            this.mMeasurementsPropertyPanelControl.MultiSelect = true;
            this.mMeasurementsPropertyPanelControl.Name = "mMeasurementsPropertyPanelControl";
            this.mMeasurementsPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
            this.mMeasurementsPropertyPanelControl.Size = new System.Drawing.Size(354, 222);
            this.mMeasurementsPropertyPanelControl.TabIndex = 0;
            this.mMeasurementsPropertyPanelControl.KeyDown += new System.Windows.Forms.KeyEventHandler(this.mMeasurementsPropertyPanelControl_KeyDown);
            // 
            // mButtonPanel
            // 
            this.mButtonPanel.Controls.Add(this.mMoveDownMeasurementButton);
            this.mButtonPanel.Controls.Add(this.mMoveUpMeasurementButton);
            this.mButtonPanel.Controls.Add(this.mRemoveMeasurementButton);
            this.mButtonPanel.Controls.Add(this.mAddMeasurementButton);
            this.mButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.mButtonPanel.Location = new System.Drawing.Point(353, 0);
            this.mButtonPanel.Name = "mButtonPanel";
            this.mButtonPanel.Size = new System.Drawing.Size(30, 222);
            this.mButtonPanel.TabIndex = 7;
            // 
            // mMoveDownMeasurementButton
            // 
            this.mMoveDownMeasurementButton.CommandDescription = "MOVE_MEAS_DOWN_COMMAND";
            this.mMoveDownMeasurementButton.ImageIndex = 3;
            this.mMoveDownMeasurementButton.Location = new System.Drawing.Point(3, 84);
            this.mMoveDownMeasurementButton.Name = "mMoveDownMeasurementButton";
            this.mMoveDownMeasurementButton.PropertyPanelControl = null;
            this.mMoveDownMeasurementButton.Size = new System.Drawing.Size(24, 24);
            this.mMoveDownMeasurementButton.TabIndex = 3;
            this.mMoveDownMeasurementButton.Text = "D";
            this.mMoveDownMeasurementButton.ToolTipText = "MOVE_MEAS_DOWN_COMMAND";
            this.mMoveDownMeasurementButton.UseVisualStyleBackColor = true;
            this.mMoveDownMeasurementButton.Click += new System.EventHandler(this.mMoveDownMeasurementButton_Click);
            // 
            // mMoveUpMeasurementButton
            // 
            this.mMoveUpMeasurementButton.CommandDescription = "MOVE_MEAS_UP_COMMAND";
            this.mMoveUpMeasurementButton.ImageIndex = 2;
            this.mMoveUpMeasurementButton.Location = new System.Drawing.Point(3, 57);
            this.mMoveUpMeasurementButton.Name = "mMoveUpMeasurementButton";
            this.mMoveUpMeasurementButton.PropertyPanelControl = null;
            this.mMoveUpMeasurementButton.Size = new System.Drawing.Size(24, 24);
            this.mMoveUpMeasurementButton.TabIndex = 2;
            this.mMoveUpMeasurementButton.Text = "U";
            this.mMoveUpMeasurementButton.ToolTipText = "MOVE_MEAS_UP_COMMAND";
            this.mMoveUpMeasurementButton.UseVisualStyleBackColor = true;
            this.mMoveUpMeasurementButton.Click += new System.EventHandler(this.mMoveUpMeasurementButton_Click);
            // 
            // mRemoveMeasurementButton
            // 
            this.mRemoveMeasurementButton.CommandDescription = "REMOVE_MEAS_COMMAND";
            this.mRemoveMeasurementButton.ImageIndex = 1;
            this.mRemoveMeasurementButton.Location = new System.Drawing.Point(3, 30);
            this.mRemoveMeasurementButton.Name = "mRemoveMeasurementButton";
            this.mRemoveMeasurementButton.PropertyPanelControl = null;
            this.mRemoveMeasurementButton.Size = new System.Drawing.Size(24, 24);
            this.mRemoveMeasurementButton.TabIndex = 1;
            this.mRemoveMeasurementButton.Text = "-";
            this.mRemoveMeasurementButton.ToolTipText = "REMOVE_MEAS_COMMAND";
            this.mRemoveMeasurementButton.UseVisualStyleBackColor = true;
            this.mRemoveMeasurementButton.Click += new System.EventHandler(this.mRemoveMeasurementButton_Click);
            // 
            // mAddMeasurementButton
            // 
            this.mAddMeasurementButton.CommandDescription = "ADD_MEAS_COMMAND";
            this.mAddMeasurementButton.ImageIndex = 0;
            this.mAddMeasurementButton.Location = new System.Drawing.Point(3, 3);
            this.mAddMeasurementButton.Name = "mAddMeasurementButton";
            this.mAddMeasurementButton.PropertyPanelControl = null;
            this.mAddMeasurementButton.Size = new System.Drawing.Size(24, 24);
            this.mAddMeasurementButton.TabIndex = 0;
            this.mAddMeasurementButton.Text = "+";
            this.mAddMeasurementButton.ToolTipText = "ADD_MEAS_COMMAND";
            this.mAddMeasurementButton.UseVisualStyleBackColor = true;
            this.mAddMeasurementButton.Click += new System.EventHandler(this.mAddMeasurementButton_Click);
            // 
            // mNumLimitUserControl
            // 
            this.mNumLimitUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mNumLimitUserControl.Location = new System.Drawing.Point(0, 0);
            this.mNumLimitUserControl.Name = "mNumLimitUserControl";
            this.mNumLimitUserControl.ReadOnly = false;
            this.mNumLimitUserControl.Size = new System.Drawing.Size(357, 222);
            this.mNumLimitUserControl.TabIndex = 3;
            // 
            // NI_MultipleNumericLimitTestLimitsSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(450, 120);
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.mSplitContainer);
            this.Name = "NI_MultipleNumericLimitTestLimitsSettingsPanel";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.ResourceStringCategory = "NI_MULTINUMERIC_STEP_TYPE";
            this.mSplitContainer.Panel1.ResumeLayout(false);
            this.mSplitContainer.Panel2.ResumeLayout(false);
            this.mSplitContainer.ResumeLayout(false);
            this.mButtonPanel.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
