using NationalInstruments.TestStand.TSUtils;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Summary description for NI_PathInputSettingsPanel.
	/// </summary>
	[ToolboxItem(false)]
	public class NI_PathInputSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.IContainer components = null;
        private NationalInstruments.TestStand.SeqEdit.Support.PathInputStepTypeUserControl mPathInputStepTypeUserControl;
		public NI_PathInputSettingsPanel()
		{

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();
            mPathInputStepTypeUserControl.Initialize(this);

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
                return 9813;
            }
        }
        #region Overloading methods defined in the StepTSettingsPanelPanel class...

        protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
        {
            mPathInputStepTypeUserControl.RefreshContents(refreshReason);
        }

        protected override void RegisterForGotoLocation()
        {
            mPathInputStepTypeUserControl.RegisterForGotoLocation();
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
            this.mPathInputStepTypeUserControl = new NationalInstruments.TestStand.SeqEdit.Support.PathInputStepTypeUserControl();
            this.SuspendLayout();
            // 
            // mPathInputStepTypeUserControl
            // 
            this.mPathInputStepTypeUserControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPathInputStepTypeUserControl.AutoScroll = true;
            this.mPathInputStepTypeUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mPathInputStepTypeUserControl.Location = new System.Drawing.Point(0, 0);
            this.mPathInputStepTypeUserControl.MinimumSize = new System.Drawing.Size(414, 105);
            this.mPathInputStepTypeUserControl.Name = "mPathInputStepTypeUserControl";
            this.mPathInputStepTypeUserControl.Size = new System.Drawing.Size(716, 200);
            this.mPathInputStepTypeUserControl.TabIndex = 0;
            // 
            // NI_PathInputSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mPathInputStepTypeUserControl);
            this.MinimumSize = new System.Drawing.Size(414, 105);
            this.Name = "NI_PathInputSettingsPanel";
            this.ResourceStringCategory = "PATH_INPUT_STEP_TYPE";
            this.Size = new System.Drawing.Size(716, 203);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
