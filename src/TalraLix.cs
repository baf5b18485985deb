/*
 * Builds the step-settings tab for a step that creates a CSV file input record stream.
 * NewCsvFileInputRecordStreamStepSettingsPanel hosts a single
 * NewCsvFileInputRecordStreamUserControl and forwards Initialize, RefreshContents,
 * RefreshAppearance and RegisterForGotoLocation to it. The panel's own work is limited to the help
 * values and to layout. NewCsvFileInputRecordStreamTabInfo only creates the panel; it overrides no
 * icon or caption.
 */
using System;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.IOConfigurationUI;

namespace NationalInstruments.TestStand.StepTypeControls
{
    #region NewCsvFileInputRecordStreamStepSettingsPanel Class
    /// <summary>
    /// Provides the settings panel using which the new CSV Input Record Stream step can be configured.
    /// </summary>
    public class NewCsvFileInputRecordStreamStepSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
    {
        #region Constructor

        public NewCsvFileInputRecordStreamStepSettingsPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Overrides and Properties

        protected override void Initialize()
        {
            base.Initialize();

            // The control gets this panel only after base initialization, so the panel is ready
            // when the control first uses it.
            mNewCsvFileInputRecordStreamUserControl.Initialize(this);
        }

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // Contents are refreshed by the control alone; base.RefreshContents is not called.
            // RefreshAppearance, by contrast, runs the base first and then the control.
            mNewCsvFileInputRecordStreamUserControl.RefreshContents(refreshReason);
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            mNewCsvFileInputRecordStreamUserControl.RefreshAppearance();
        }

        protected override void RegisterForGotoLocation()
        {
            mNewCsvFileInputRecordStreamUserControl.RegisterForGotoLocation();
        }
        #endregion

        #region IHelpSupport Members

        public string HelpFilePath
        {
            // An empty help file path is returned, so only HelpID identifies the topic.
            get { return String.Empty; }
        }

        public int HelpID
        {
            // The help ID is a fixed value and does not depend on the step's settings.
            get { return 9814; }
        }

        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose(true), never during
            // finalization; base disposal still runs in both cases.
            if ( disposing && components != null )
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mNewCsvFileInputRecordStreamUserControl = new NationalInstruments.TestStand.SeqEdit.Support.NewCsvFileInputRecordStreamUserControl();
            this.SuspendLayout();
            // 
            // mNewCsvFileInputRecordStreamUserControl
            // 
            this.mNewCsvFileInputRecordStreamUserControl.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.mNewCsvFileInputRecordStreamUserControl.AutoScroll = true;
            this.mNewCsvFileInputRecordStreamUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mNewCsvFileInputRecordStreamUserControl.Location = new System.Drawing.Point(0, 0);
            this.mNewCsvFileInputRecordStreamUserControl.Name = "mNewCsvFileInputRecordStreamUserControl";
            this.mNewCsvFileInputRecordStreamUserControl.Size = new System.Drawing.Size(1039, 255);
            this.mNewCsvFileInputRecordStreamUserControl.TabIndex = 0;
            // 
            // NewCsvFileInputRecordStreamStepSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.mNewCsvFileInputRecordStreamUserControl);
            this.Name = "NewCsvFileInputRecordStreamStepSettingsPanel";
            this.ResourceStringCategory = "NEW_CSV_FILE_INPUT_RECORD_STREAM_STEP_TYPE";
            this.Size = new System.Drawing.Size(1039, 255);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion

        #region Fields
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// This single hosted control carries the whole step UI; every forwarded call above depends
        /// on InitializeComponent having created it in the constructor.
        /// </summary>
        private NationalInstruments.TestStand.SeqEdit.Support.NewCsvFileInputRecordStreamUserControl mNewCsvFileInputRecordStreamUserControl;
        #endregion
    }
    #endregion // class NewCsvFileInputRecordStreamStepSettingsPanel

    #region NewCsvFileInputRecordStreamTabInfo class
    internal class NewCsvFileInputRecordStreamTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfoEx
    {
        /// <summary>
        /// A new panel is built on each call. The tab's icon and text come from the Ex base class,
        /// because this class overrides nothing else.
        /// </summary>
        protected override SeqEdit.Support.StepSettingsPanel DoCreatePanel()
        {
            return new NewCsvFileInputRecordStreamStepSettingsPanel();
        }
    }
    #endregion NewCsvFileInputRecordStreamTabInfo
}
