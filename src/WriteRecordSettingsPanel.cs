/*
 * Settings panel for the Write Record step type, which hosts a single WriteRecordUserControl and
 * hands its lifecycle work to it. The base class calls Initialize, RefreshContents and
 * RegisterForGotoLocation, and each one forwards to the hosted control, so the panel itself holds
 * no step data. IHelpSupport supplies the help topic for the step.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using BFC = NationalInstruments.TestStand.TSUtils.BuiltInFunctionalityControls;
using NationalInstruments;
using NationalInstruments.TestStand;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.Controls;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public class WriteRecordSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private WriteRecordUserControl mWriteRecordUserControl;
        #endregion

        #region Constructors

        public WriteRecordSettingsPanel()
        {
            InitializeComponent();
        }

        #endregion

        #region Base class overrides

        //==================================================================================

        protected override void Initialize()
        {
            base.Initialize();

            // The control gets this panel as its host, after the base class has finished its own
            // setup.
            mWriteRecordUserControl.Initialize(this);
        }

        //==================================================================================

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The refresh reason is passed on unchanged, so the user control alone decides what to
            // reload.
            mWriteRecordUserControl.RefreshContents(refreshReason);
        }

        //==================================================================================

        protected override void RegisterForGotoLocation()
        {
            mWriteRecordUserControl.RegisterForGotoLocation();
        }
        #endregion
        #region IHelpSupport Members

        public string HelpFilePath 
        {
            get
            {
                // An empty path is returned, so only HelpID identifies the help topic.
                return string.Empty;
            }
        }

        public int HelpID
        {
            get
            {
                // The HelpFile enum member is cast to its integer topic id.
                return (int)HelpFile.WriteRecordStep;
            }
        }
        #endregion
        #region Disposal

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // components is only disposed when it has been set.
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion


        /// <summary>
        /// The user control is anchored to all four edges, so it stretches with the panel from
        /// their shared 507x98 starting size, and its minimum size keeps it from shrinking below
        /// that.
        /// </summary>
        private void InitializeComponent()
        {
            this.mWriteRecordUserControl = new NationalInstruments.TestStand.SeqEdit.Support.WriteRecordUserControl();
            this.SuspendLayout();
            // 
            // mWriteRecordUserControl
            // 
            this.mWriteRecordUserControl.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right));
            this.mWriteRecordUserControl.AutoScroll = true;
            this.mWriteRecordUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mWriteRecordUserControl.Location = new System.Drawing.Point(0, 0);
            this.mWriteRecordUserControl.MinimumSize = new System.Drawing.Size(507, 98);
            this.mWriteRecordUserControl.Name = "mWriteRecordUserControl";
            this.mWriteRecordUserControl.Size = new System.Drawing.Size(507, 98);
            this.mWriteRecordUserControl.TabIndex = 0;
            // 
            // WriteRecordSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.mWriteRecordUserControl);
            this.Name = "WriteRecordSettingsPanel";
            this.ResourceStringCategory = "WRITE_RECORD_STEP_TYPE";
            this.Size = new System.Drawing.Size(507, 98);
            this.ResumeLayout(false);
        }

    }
}
