/*
 * Hosts one AdditionalResultsUserControl that fills the panel, and passes the settings panel's
 * lifecycle on to it. Initialize hands the control this panel once base setup has run. Content and
 * appearance refreshes are also delegated to the control. Help is given as a fixed help ID with an
 * empty help file path.
 */
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using System.ComponentModel;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Provides UI for additional results step.
    /// </summary>
    internal class AdditionalResultsSettingsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary>
        /// Created in InitializeComponent and anchored on all four sides, so it resizes with the
        /// panel. All refresh work is passed to this control.
        /// </summary>
        AdditionalResultsUserControl mAdditionalResultsUserControl = null;
        private IContainer components = null;

        public AdditionalResultsSettingsPanel()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.mAdditionalResultsUserControl = new AdditionalResultsUserControl();
            this.SuspendLayout();
            // 
            // mAdditionalResultsUserControl
            // 
            this.mAdditionalResultsUserControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
            | AnchorStyles.Left)
            | AnchorStyles.Right)));
            this.mAdditionalResultsUserControl.BackColor = System.Drawing.Color.Transparent;
            this.mAdditionalResultsUserControl.Location = new System.Drawing.Point(3, 3);
            this.mAdditionalResultsUserControl.Name = "mAdditionalResultsUserControl";
            this.mAdditionalResultsUserControl.Size = new System.Drawing.Size(746, 224);
            this.mAdditionalResultsUserControl.TabIndex = 0;
            // 
            // AdditionalResultsSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = false;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(mAdditionalResultsUserControl);
            this.Name = "AdditionalResultsSettingsPanel";
            this.ResourceStringCategory = "STEP_ADDITIONALRESULTS_SETTINGS";
            this.ResumeLayout(false);
        }

        protected override void Initialize()
        {
            base.Initialize();
            // Base initialization runs first, then the control receives this panel.
            mAdditionalResultsUserControl.Initialize(this);
        }

        /// <summary>
        /// This method is called to allow the panel to refresh its contents.
        /// </summary>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The base RefreshContents is not called, so the control alone handles each refresh
            // reason.
            mAdditionalResultsUserControl.RefreshContents(refreshReason);
        }

        /// <summary>
        /// This method is called to allow the panel to refresh its appearance.
        /// </summary>
        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            mAdditionalResultsUserControl.RefreshAppearance();
        }

        /// <summary>
        /// Used to support the "Goto Location Specified by Property" feature.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
        }

        public string HelpFilePath
        {
            get { return string.Empty; }
        }

        public int HelpID
        {
            get { return 9216; }
        }
    }
}
