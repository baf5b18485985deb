using NationalInstruments.TestStand.TSUtils;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Summary description for NewCsvFileOutputRecordStreamStepSettingsPanel.
	/// </summary>
	[ToolboxItem(false)]
	public class NewCsvFileOutputRecordStreamStepSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
        

        
		public NewCsvFileOutputRecordStreamStepSettingsPanel()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();
            mNewCsvFileOutputRecordStreamUserControl.Initialize(this);

        }

        public string HelpFilePath
        {
            get
            {
                return String.Empty;
            }
        }

        public int HelpID
        {
            get
            {
                return 9815;
            }
        }
        #region Overloading methods defined in the StepTSettingsPanelPanel class...

        protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
        {
            mNewCsvFileOutputRecordStreamUserControl.RefreshContents(refreshReason);
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            mNewCsvFileOutputRecordStreamUserControl.RefreshAppearance();
        }

        protected override void RegisterForGotoLocation()
        {
            mNewCsvFileOutputRecordStreamUserControl.RegisterForGotoLocation();
        }

        #endregion


        #region Dispose of the Window and Resource cleanup...
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.mNewCsvFileOutputRecordStreamUserControl = new NationalInstruments.TestStand.SeqEdit.Support.NewCsvFileOutputRecordStreamUserControl();
            this.SuspendLayout();
            // 
            // mNewCsvFileOutputRecordStreamUserControl
            // 
            this.mNewCsvFileOutputRecordStreamUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mNewCsvFileOutputRecordStreamUserControl.AutoScroll = true;
            this.mNewCsvFileOutputRecordStreamUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mNewCsvFileOutputRecordStreamUserControl.Location = new System.Drawing.Point(0, 0);
            this.mNewCsvFileOutputRecordStreamUserControl.Name = "mNewCsvFileOutputRecordStreamUserControl";
            this.mNewCsvFileOutputRecordStreamUserControl.Size = new System.Drawing.Size(963, 288);
            this.mNewCsvFileOutputRecordStreamUserControl.TabIndex = 0;
            // 
            // NewCsvFileOutputRecordStreamStepSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.mNewCsvFileOutputRecordStreamUserControl);
            this.Name = "NewCsvFileOutputRecordStreamStepSettingsPanel";
            this.ResourceStringCategory = "NEW_CSV_FILE_OUTPUT_RECORD_STREAM_STEP_TYPE";
            this.Size = new System.Drawing.Size(963, 288);
            this.ResumeLayout(false);

        }
        #endregion

        private NationalInstruments.TestStand.SeqEdit.Support.NewCsvFileOutputRecordStreamUserControl mNewCsvFileOutputRecordStreamUserControl;
	}
}
