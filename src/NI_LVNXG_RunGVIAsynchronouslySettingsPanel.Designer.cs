using NationalInstruments.TestStand.TSUtils;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Summary description for NI_LVNXG_RunGVIAsynchronouslySettingsPanel.
    /// </summary>
    /// 
    [ToolboxItem(false)]
    public class NI_LVNXG_RunGVIAsynchronouslySettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
    {

        private NationalInstruments.TestStand.LVNXGStepTypesUI.NI_LVNXG_RunGVIAsynchronouslyControl mNI_LVNXG_RunGVIAsynchronouslyControl;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;



        public NI_LVNXG_RunGVIAsynchronouslySettingsPanel()
        {

            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }


        #region Dispose of the Window and Resource cleanup...
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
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
            this.mNI_LVNXG_RunGVIAsynchronouslyControl = new NationalInstruments.TestStand.LVNXGStepTypesUI.NI_LVNXG_RunGVIAsynchronouslyControl();
            this.SuspendLayout();
            // 
            // mNI_LVNXG_RunGVIAsynchronouslyControl
            // 
            this.mNI_LVNXG_RunGVIAsynchronouslyControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mNI_LVNXG_RunGVIAsynchronouslyControl.AutoScroll = true;
            this.mNI_LVNXG_RunGVIAsynchronouslyControl.Location = new System.Drawing.Point(1, 1);
            this.mNI_LVNXG_RunGVIAsynchronouslyControl.Name = "mNI_LVNXG_RunGVIAsynchronouslyControl";
            this.mNI_LVNXG_RunGVIAsynchronouslyControl.Size = new System.Drawing.Size(736, 152);
            this.mNI_LVNXG_RunGVIAsynchronouslyControl.TabIndex = 0;
            // 
            // NI_LVNXG_RunGVIAsynchronouslySettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mNI_LVNXG_RunGVIAsynchronouslyControl);
            this.Name = "NI_LVNXG_RunGVIAsynchronouslySettingsPanel";
            this.ResourceStringCategory = "NI_LVNXG_RUNGVIASYNCHRONOUSLY_STEP_TYPE";
            this.Size = new System.Drawing.Size(740, 153);
            this.ResumeLayout(false);

        }
        #endregion


        #region StepTypeSettingsPanel member...
        protected override void Initialize()
        {
            base.Initialize();
            mNI_LVNXG_RunGVIAsynchronouslyControl.Initialize(this);
        }

        protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
        {        
            mNI_LVNXG_RunGVIAsynchronouslyControl.RefreshContents(refreshReason);
        }

        protected override void RegisterForGotoLocation()
        {
            mNI_LVNXG_RunGVIAsynchronouslyControl.RegisterForGotoLocation();
        }
        #endregion

        #region IHelpSupport member...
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
                return 9218;
            }
        }
        #endregion
    }
}
