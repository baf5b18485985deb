using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// This panel is the settings panel for the Options tab on the Parametric Sweep
    /// Loop step type.
    /// </summary>
    public class ParametricSweepLoopOptionsPanel : StepTypeSettingsPanel, IHelpSupport
    {
        private System.ComponentModel.IContainer components;
        private NationalInstruments.TestStand.SeqEdit.Support.ParametricSweepLoopOptionsUserControl mParametricSweepLoopOptionsUserControl;

        public ParametricSweepLoopOptionsPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialize is called once right after the creation of the control.  At that time
        /// you can initialize any change binding you may need with the UI.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The user control needs this panel as its host, so it is initialized only after
            // base.Initialize.
            this.mParametricSweepLoopOptionsUserControl.Initialize(this);
        }

        /// <summary>
        /// RefreshContents is called when the panel needs to update its user interface.
        /// This method needs to pull properties out of the step objects and present them to the user.
        /// This is where you initialize your controls. If you require more than one refresh you won't
        /// need to reinitialize them so make sure that in these scenarios you don't clobber the users
        /// modification to the UI. Also note that you don't have to test to see if you have the focus 
        /// in these controls because the infrastructure will only call RefreshContents on unfocused 
        /// controls.
        /// </summary>
        /// <param name="refreshReason">The reasons for refreshing.</param>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // All panel content lives in the user control, so the refresh reason is passed through
            // unchanged.
            this.mParametricSweepLoopOptionsUserControl.RefreshContents(refreshReason);
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();

            // Base appearance is refreshed first, then the docked user control that covers the
            // whole panel.
            this.mParametricSweepLoopOptionsUserControl.RefreshAppearance();
        }

        protected override void RegisterForGotoLocation()
        {
            // Goto registration is delegated because the panel has no controls of its own.
            this.mParametricSweepLoopOptionsUserControl.RegisterForGotoLocation();
        }

        #region HelpSupport
        /// <summary>
        /// Implementation of the IHelpSupport.HelpID Property .
        /// </summary>
        public int HelpID
        {
            get
            {
                // Help topic number for the sweep loop options tab.
                return 9823;
            }
        }

        /// <summary>
        /// Implementation of the IHelpSupport.HelpFilePath Property .
        /// </summary>
        public string HelpFilePath
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion

        /// <summary>Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>Required method for Designer support - do not modify the contents of this method with the 
        /// code editor.</summary>
        private void InitializeComponent()
        {
            this.mParametricSweepLoopOptionsUserControl = new NationalInstruments.TestStand.SeqEdit.Support.ParametricSweepLoopOptionsUserControl();
            this.SuspendLayout();
            // 
            // mParametricSweepLoopOptionsUserControl
            // 
            this.mParametricSweepLoopOptionsUserControl.AutoScroll = true;
            this.mParametricSweepLoopOptionsUserControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.mParametricSweepLoopOptionsUserControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mParametricSweepLoopOptionsUserControl.Location = new System.Drawing.Point(0, 0);
            this.mParametricSweepLoopOptionsUserControl.Margin = new System.Windows.Forms.Padding(5);
            this.mParametricSweepLoopOptionsUserControl.Name = "mParametricSweepLoopOptionsUserControl";
            this.mParametricSweepLoopOptionsUserControl.Size = new System.Drawing.Size(752, 230);
            this.mParametricSweepLoopOptionsUserControl.TabIndex = 0;
            // 
            // ParametricSweepLoopOptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mParametricSweepLoopOptionsUserControl);
            this.Name = "ParametricSweepLoopOptionsPanel";
            this.ResourceStringCategory = "SWEEP_LOOP_STEP_TYPE";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
