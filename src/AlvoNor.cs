using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.TSUtils;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.IOConfigurationUI;

namespace NationalInstruments.TestStand.StepTypeControls
{
    #region NI_ApplyConfiguration class
    /// <summary>
    /// Provides the settings pane using which a User can apply the configurations from a specified configuration store
    /// or use TestStand's default logical names configurations. It's also starting point to Configure I/O.
    /// </summary>
    public class NI_ApplyConfiguration : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
    {
        #region Constructor
        public NI_ApplyConfiguration()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides and Properties

        /// <summary>
        /// Calls base class. Calls initialize on Settings Pane.
        /// </summary>
        protected override void Initialize()
        {
            // The base panel is initialized before the pane, so the pane sees a fully set up host
            // when it binds to this panel.
            base.Initialize();

            //We expose IsRunningInOI property to the ApplyConfigurationStepSettingsPanel_EditStep function.
            //assignment will occur there as appropriate for OI/Pre-OI use.
            mCreateSessionStepSettingsPane.Initialize(this, Mode.Apply, IsRunningInOI);
        }

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The base refresh runs first, then the pane refreshes its own controls for the same
            // reason code.
            base.RefreshContents(refreshReason);
            mCreateSessionStepSettingsPane.RefreshContents(refreshReason);
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            // The base appearance is updated before the pane, so the pane can build on the host's
            // current look.
            mCreateSessionStepSettingsPane.RefreshAppearance();
        }

        protected override void RegisterForGotoLocation()
        {
            // Goto-location registration belongs to the pane that owns the edited controls.
            mCreateSessionStepSettingsPane.RegisterForGotoLocation();
        }

        public override SeqEdit.Support.LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
        {
            // Find, child-location and goto requests are all answered by the pane, so search
            // results point into its controls.
            return mCreateSessionStepSettingsPane.FindLocation(lookupString, element);
        }

        public override object GetChildLocation(System.Collections.Stack childControls)
        {
            return mCreateSessionStepSettingsPane.GetChildLocation(childControls);
        }

        public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
        {
            return mCreateSessionStepSettingsPane.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
        }
        #endregion

        #region IHelpSupport Members
        /// <summary>
        /// HTML Help ID for this UserControl
        /// </summary>
        public int HelpID
        {
            get
            {
                // This fixed help topic ID is used together with the empty HelpFilePath below.
                return 9722;
            }
        }

        /// <summary>
        /// Returns the full path to the help file that supports this UserControl's help ID
        /// </summary>
        public string HelpFilePath
        {
            // The TestStand IOConfigurationHelp file is launched using the TSHelpWeb..HTMLHelp function.
            // Since IO Configuration Step UI is owned by the IO Configuration minor component, 
            // we have chosen to return an empty string for the HelpFilePath.
            get
            {
                // The empty path leaves the choice of help file to the help system rather than to
                // this panel.
                return String.Empty;
            }
        }
        #endregion

        #region #Region Public Interface
        /// <summary>
        /// This property will be set by the ApplyConfigurationStepSettingsPanel_EditStep function.
        /// </summary>
        internal bool IsRunningInOI;

        /// <summary>
        /// ApplyConfigurationStepSettingsPanel entry point.
        /// </summary>
        /// <param name="context">Provide the current module context.</param>
        public static void ApplyConfigurationStepSettingsPanel_EditStep(SequenceContext context, ref int changeCount)
        {
            // Step Settings can be edited in both in OI and pre-OI for this step type
            TSImages.Initialize(context.Engine);
            // GDI text rendering is switched on before any control is created, so the dialog's
            // text renders consistently.
            MiscUtil.InitializeApplicationToUseGDITextRendering();

            //By default we assume IsRunningInOI to be false.
            NI_ApplyConfiguration stepSettingsPanel = new NI_ApplyConfiguration() { IsRunningInOI = true };

            // The dialog title comes from the APPLY_CONFIG_DLG resource category.
            String dialogTitleString = MiscUtil.RString(context.Engine, "APPLY_CONFIG_DLG", "CONFIGURE_APPLY_CONFIG");

            // The dialog is read-only whenever the step is marked EditAsReadOnly. It receives the
            // incoming change count, and no dialog action is passed.
            using (SimpleStepSettingsPanelDialog dlg = new SimpleStepSettingsPanelDialog(context,
                context.Step.EditAsReadOnly, changeCount, dialogTitleString, stepSettingsPanel,
                SimpleStepSettingsPanelDialog.AllowedSizing.HorizontalAndVertical, TSHelpManager.HelpIDs.ApplyConfigurationStepSettingsPanel, String.Empty, null))
            {
                // The count returned by the dialog replaces the caller's value through the ref
                // parameter. The using block disposes the dialog even if editing throws.
                changeCount = dlg.EditStep();
            }
        }
        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer Generated Code

        /// <summary>
        /// Required method for Designer support. Do not modify using the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mCreateSessionStepSettingsPane = new NationalInstruments.TestStand.IOConfigurationUI.CreateSessionStepSettingsPane();
            this.SuspendLayout();
            // 
            // mCreateSessionStepSettingsPane
            // 
            this.mCreateSessionStepSettingsPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCreateSessionStepSettingsPane.Location = new System.Drawing.Point(5, 5);
            this.mCreateSessionStepSettingsPane.Name = "mCreateSessionStepSettingsPane";
            this.mCreateSessionStepSettingsPane.Size = new System.Drawing.Size(742, 220);
            this.mCreateSessionStepSettingsPane.TabIndex = 0;
            // 
            // NI_ApplyConfiguration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(560, 180);
            this.Controls.Add(this.mCreateSessionStepSettingsPane);
            this.Name = "NI_ApplyConfiguration";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResumeLayout(false);
        }
        #endregion
        #endregion
        #region Private variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private NationalInstruments.TestStand.IOConfigurationUI.CreateSessionStepSettingsPane mCreateSessionStepSettingsPane;
        #endregion
    }
    #endregion

    #region ApplyConfigurationStepTabInfo class
    /// <summary>
    /// ApplyConfigurationStepTabInfo class enables the Settings Pane to appear in Edit Step dialog.
    /// </summary>
    public class ApplyConfigurationStepTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
    {
        #region Overrides and Properties
        /// <summary>
        /// Retrieves the custom settings pane.
        /// </summary>
        /// <returns>Step Settings Pane.</returns>
        public override StepSettingsPanel CreatePanel()
        {
            // A new panel is created for each Edit Step tab; IsRunningInOI keeps its default here.
            return new NI_ApplyConfiguration();
        }

        /// <summary>
        /// Retrieves the icon associated with the step settings pane.
        /// </summary>
        public override string IconName
        {
            get
            {
                // The icon path is relative and is resolved by the editor's icon lookup.
                return @"IOConfigurationSteps\ApplyConfiguration.ico";
            }
        }

        /// <summary>
        /// Resolves the name of the tab at runtime.
        /// </summary>
        public override string TextExpr
        {
            get
            {
                // The caption is resolved at runtime from the IO_CONFIGURATIONS_STEP_TYPE resource
                // category.
                return @"ResStr(""IO_CONFIGURATIONS_STEP_TYPE"", ""APPLY_CONFIG_TAB_TEXT"")";
            }
        }

        #endregion
    }
    #endregion

    #region NI_CloseSession class
    /// <summary>
    /// Provides the settings pane using which a User can Close IO Sessions.
    /// </summary>
    public class NI_CloseSession : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
    {
        #region Constructor

        public NI_CloseSession()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides and Properties
        /// <summary>
        /// Calls base class. Calls initialize on Settings Pane.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The close pane is initialized with only the host; unlike create and apply, it takes
            // no mode or OI flag.
            mCloseSessionStepSettingsPane.Initialize(this);
        }

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            // Refreshing is delegated to the pane without calling the base refresh.
            mCloseSessionStepSettingsPane.RefreshContents(refreshReason);
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            mCloseSessionStepSettingsPane.RefreshAppearance();
        }

        protected override void RegisterForGotoLocation()
        {
            mCloseSessionStepSettingsPane.RegisterForGotoLocation();
        }

        #endregion

        #region IHelpSupport Members

        public int HelpID
        {
            // Load Close Session step help topic when help topic invoked from current UI context for Close Session step
            get
            {
                // This help topic ID is specific to the close-session step.
                return 9721;
            }
        }

        public string HelpFilePath
        {
            // We choose to return an empty string here because we know IO Configuration Step UI is owned by the IO Configuration minor component.
            // And this component launches its chm file only if help topic is requested from a step paged owned by IO Configuration minor component.
            get
            {
                // The empty path leaves launching the help file to the IO configuration help
                // handling.
                return String.Empty;
            }
        }

        #endregion

        #region #Region Public Interface

        public override object GetChildLocation(System.Collections.Stack childControls)
        {
            // No child location is ever reported, so goto requests reach this panel with a null
            // childLocation.
            return null;
        }

        public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
        {
            // Goto handling is still passed to the pane, which receives the location object
            // unchanged.
            return mCloseSessionStepSettingsPane.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
        }

        public static void CloseSessionStepSettingsPanel_EditStep(SequenceContext context, ref int changeCount)
        {
            // Step Settings can be edited in both in OI and pre-OI
            TSImages.Initialize(context.Engine);
            MiscUtil.InitializeApplicationToUseGDITextRendering();

            // This panel has no OI flag, so the standalone dialog and the tab build it the same
            // way.
            StepSettingsPanel settingsPanel = new NI_CloseSession();
            string dialogTitleString = MiscUtil.RString(context.Engine, "CLOSE_SESSION_DLG", "CONFIGURE_CLOSE_SESSION");

            using (SimpleStepSettingsPanelDialog dlg = new SimpleStepSettingsPanelDialog(context,
                context.Step.EditAsReadOnly, changeCount, dialogTitleString, settingsPanel,
                SimpleStepSettingsPanelDialog.AllowedSizing.HorizontalAndVertical, TSHelpManager.HelpIDs.CloseSessionStepSettingsPanel, String.Empty, null))
            {
                // The using block disposes the dialog on every path, and the caller's count is
                // replaced with the dialog's result.
                changeCount = dlg.EditStep();
            }
        }
        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Clean up any designer resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mCloseSessionStepSettingsPane = new NationalInstruments.TestStand.IOConfigurationUI.CloseSessionStepSettingsPane();
            this.SuspendLayout();
            // 
            // mCloseSessionStepSettingsPane
            // 
            this.mCloseSessionStepSettingsPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCloseSessionStepSettingsPane.Location = new System.Drawing.Point(5, 5);
            this.mCloseSessionStepSettingsPane.Name = "mCloseSessionStepSettingsPane";
            this.mCloseSessionStepSettingsPane.Size = new System.Drawing.Size(742, 225);
            this.mCloseSessionStepSettingsPane.TabIndex = 1;
            // 
            // NI_CloseSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(450, 225);
            this.Controls.Add(this.mCloseSessionStepSettingsPane);
            this.Name = "NI_CloseSession";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region Fields

        private NationalInstruments.TestStand.IOConfigurationUI.CloseSessionStepSettingsPane mCloseSessionStepSettingsPane;
        private System.ComponentModel.IContainer components;

        #endregion
    }
    #endregion

    #region CloseSessionStepTabInfo class
    /// <summary>
    /// CloseSessionStepTabInfo class enables the Settings Pane to appear in Edit Step dialog.
    /// </summary>

    internal class CloseSessionStepTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
    {
        #region Overrides and Properties

        public override NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel CreatePanel()
        {
            return new NI_CloseSession();
        }

        public override string IconName
        {
            get
            {
                return @"IOConfigurationSteps\CloseSession.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                return @"ResStr(""IO_CONFIGURATIONS_STEP_TYPE"", ""CLOSE_SESSION_TAB_TEXT"")";
            }
        }
        #endregion
    }
    #endregion

    #region NI_CreateSession class
    /// <summary>
    /// Provides the settings pane using which a User can create an IO Session for the purpose of configuring and applying user specified configurations.
    /// </summary>
    public class NI_CreateSession : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
    {
        #region Constructor

        public NI_CreateSession()
        {
            InitializeComponent();
        }
        #endregion

        #region Overrides and Properties
        /// <summary>
        /// Calls base class. Calls initialize on Settings Pane.
        /// </summary>
        protected override void Initialize()
        {
            // The base panel is initialized first, then the pane binds to this host.
            base.Initialize();

            //We expose IsRunningInOI property to the CreateSessionStepSettingsPanel_EditStep function.
            //assignment will occur there as appropriate for OI/Pre-OI use.
            mCreateSessionStepSettingsPane.Initialize(this, Mode.Create, IsRunningInOI);
        }

        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            base.RefreshContents(refreshReason);
            mCreateSessionStepSettingsPane.RefreshContents(refreshReason);
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            mCreateSessionStepSettingsPane.RefreshAppearance();
        }

        protected override void RegisterForGotoLocation()
        {
            mCreateSessionStepSettingsPane.RegisterForGotoLocation();
        }

        // Apply the edit - called by ApplyDialogAction dialog action defined by this step settings pane. This dialog
        // action is only defined in OI CreateSession step.
        internal void ApplyDialogAction(DialogResult result)
        {
            // The dialog result is forwarded so the pane can finish or discard its sub-step edit.
            mCreateSessionStepSettingsPane.ApplyEditSubStepDialogAction(result);
        }

        public override SeqEdit.Support.LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
        {
            return mCreateSessionStepSettingsPane.FindLocation(lookupString, element);
        }
        public override object GetChildLocation(System.Collections.Stack childControls)
        {
            return mCreateSessionStepSettingsPane.GetChildLocation(childControls);
        }
        public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
        {
            return mCreateSessionStepSettingsPane.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
        }
        #endregion

        #region #Region Public Interface
        public int HelpID
        {
            // Load Create Session step help topic when help topic invoked from current UI context for Create Session step
            get
            {
                // This help topic ID is specific to the create-session step.
                return 9720;
            }
        }

        public string HelpFilePath
        {
            // This function returns an empty string as we know IO Configuration Step UI is owned by the IO Configuration minor component.
            // Help files which are owned by Component are launched using the TSHelpWeb.HTMLHelp function.
            // This function launches its chm file only if the help topic is requested from a step paged owned by IO Configuration minor component.
            get
            {
                // The empty path leaves launching the help file to the IO configuration help
                // handling.
                return String.Empty;
            }
        }

        /// <summary>
        /// This field is set by the standalone entry point and stays false when the tab info
        /// creates the panel.
        /// </summary>
        internal bool IsRunningInOI;

        public static void CreateSessionStepSettingsPanel_EditStep(SequenceContext context, ref int changeCount)
        {
            // Step Settings can be edited in both in OI and pre-OI for this step type
            TSImages.Initialize(context.Engine);
            // GDI text rendering must be set up before the panel's controls are created.
            MiscUtil.InitializeApplicationToUseGDITextRendering();

            //By default we assume IsRunningInOI to be false.
            NI_CreateSession stepSettingsPanel = new NI_CreateSession() { IsRunningInOI = true };

            // The dialog title comes from the CREATE_SESSION_DLG resource category.
            String dialogTitleString = MiscUtil.RString(context.Engine, "CREATE_SESSION_DLG", "CONFIGURE_CREATE_SESSION");

            // Only this dialog passes a dialog action. The panel's ApplyDialogAction is bound to
            // the same instance that is shown, so the result reaches its pane.
            using (SimpleStepSettingsPanelDialog dlg = new SimpleStepSettingsPanelDialog(context,
                context.Step.EditAsReadOnly, changeCount, dialogTitleString, stepSettingsPanel,
                SimpleStepSettingsPanelDialog.AllowedSizing.HorizontalAndVertical, TSHelpManager.HelpIDs.CreateSessionStepSettingsPanel, String.Empty,
                stepSettingsPanel.ApplyDialogAction))
            {
                // The caller's change count is replaced with the value returned by the dialog.
                changeCount = dlg.EditStep();
            }
        }
        #endregion

        #region Windows Forms Designer Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer Generated Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mCreateSessionStepSettingsPane = new NationalInstruments.TestStand.IOConfigurationUI.CreateSessionStepSettingsPane();
            this.SuspendLayout();
            // 
            // mCreateSessionStepSettingsPane
            // 
            this.mCreateSessionStepSettingsPane.AutoScroll = true;
            this.mCreateSessionStepSettingsPane.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mCreateSessionStepSettingsPane.Location = new System.Drawing.Point(5, 5);
            this.mCreateSessionStepSettingsPane.Name = "mCreateSessionStepSettingsPane";
            this.mCreateSessionStepSettingsPane.Size = new System.Drawing.Size(742, 220);
            this.mCreateSessionStepSettingsPane.TabIndex = 0;
            // 
            // NI_CreateSession
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(560, 180);
            this.Controls.Add(this.mCreateSessionStepSettingsPane);
            this.Name = "NI_CreateSession";
            this.Padding = new System.Windows.Forms.Padding(5);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region Fields
        private NationalInstruments.TestStand.IOConfigurationUI.CreateSessionStepSettingsPane mCreateSessionStepSettingsPane;
        #endregion
    }
    #endregion

    #region CreateSessionStepTabInfo class
    /// <summary>
    /// CreateSessionStepTabInfo class enables the Settings Pane to appear in Edit Step dialog.
    /// </summary>
    public class CreateSessionStepTabInfo : NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo
    {
        // See NationalInstruments.TestStand.SeqEdit.Support.StepTypeEditPanelTabInfo for the interface that this component should implement.
        #region Overrides and Properties

        public override NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel CreatePanel()
        {
            // A new panel is created for each tab, with IsRunningInOI left at false.
            return new NI_CreateSession();
        }

        public override string IconName
        {
            get
            {
                return @"IOConfigurationSteps\OpenSession.ico";
            }
        }

        public override string TextExpr
        {
            get
            {
                // The caption is resolved at runtime from the IO_CONFIGURATIONS_STEP_TYPE resource
                // category.
                return @"ResStr(""IO_CONFIGURATIONS_STEP_TYPE"", ""CREATE_SESSION_TAB_TEXT"")";
            }
        }

        #endregion
    }
    #endregion
}
