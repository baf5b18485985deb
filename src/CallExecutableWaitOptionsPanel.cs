using System;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// This class represents the wait options panel for the call executable step settings.
	/// This part of the UI includes:
	///		Wait condition - determines the delay method, may be None, Wait for termination, or Specified time
	///		TerminateOnAbort - specified wheter or not the child process is terminated when the sequence is aborted.
	///		Time to wait - how long to wait for in the case of a specified time delay.
	/// </summary>
	public partial class CallExecutableWaitOptionsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		#region Resource String Constants

		public const string WAIT_NONE = "WAIT_NONE";
		public const string WAIT_FOR_EXIT = "WAIT_FOR_EXIT";
		public const string WAIT_FOR_SPECIFIED_TIME = "WAIT_FOR_SPECIFIED_TIME";

		private const string EXIT_CODE_NO_ACTION = "EXIT_CODE_NO_ACTION";
		private const string EXIT_CODE_LT_ZERO = "EXIT_CODE_LT_ZERO";
		private const string EXIT_CODE_GT_ZERO = "EXIT_CODE_GT_ZERO";
		private const string EXIT_CODE_EQ_ZERO = "EXIT_CODE_EQ_ZERO";
		private const string EXIT_CODE_NEQ_ZERO = "EXIT_CODE_NEQ_ZERO";

		#endregion

		#region Construction and Initialization

		public CallExecutableWaitOptionsPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Handle the Initialize message.
		/// 
		/// Populate the comboboxes.
		/// Set property bindings.
		/// </summary>
		protected override void Initialize()
		{
			base.Initialize();

			// The stored values are the WAIT_* constants, which UpdateEnable compares against the
			// WaitCondition property, so the constants must stay equal to the values the step type
			// stores.
			mWaitConditionComboBox.Items.Insert(-1,"WAIT_NONE_LABEL_STRING",-1,WAIT_NONE);
			mWaitConditionComboBox.Items.Insert(-1,"WAIT_FOR_EXIT_LABEL_STRING",-1,WAIT_FOR_EXIT);
			mWaitConditionComboBox.Items.Insert(-1,"WAIT_FOR_SPECIFIED_TIME_LABEL_STRING",-1,WAIT_FOR_SPECIFIED_TIME);
			mWaitConditionComboBox.Localize("CALLEXEC_STEP_TYPE");

			mExitCodeStatusActionComboBox.Items.Insert(-1, "EXIT_CODE_NO_ACTION_LABEL_STRING", -1, EXIT_CODE_NO_ACTION);
			mExitCodeStatusActionComboBox.Items.Insert(-1, "EXIT_CODE_LT_ZERO_LABEL_STRING", -1, EXIT_CODE_LT_ZERO);
			mExitCodeStatusActionComboBox.Items.Insert(-1, "EXIT_CODE_GT_ZERO_LABEL_STRING", -1, EXIT_CODE_GT_ZERO);
			mExitCodeStatusActionComboBox.Items.Insert(-1, "EXIT_CODE_EQ_ZERO_LABEL_STRING", -1, EXIT_CODE_EQ_ZERO);
			mExitCodeStatusActionComboBox.Items.Insert(-1, "EXIT_CODE_NEQ_ZERO_LABEL_STRING", -1, EXIT_CODE_NEQ_ZERO);
			mExitCodeStatusActionComboBox.Localize("CALLEXEC_STEP_TYPE");

			// The error combo box shares the exit-code value constants with the status combo box
			// but shows its own label strings.
			mExitCodeErrorActionComboBox.Items.Insert(-1, "EXIT_CODE_ERROR_NO_ACTION_LABEL_STRING", -1, EXIT_CODE_NO_ACTION);
			mExitCodeErrorActionComboBox.Items.Insert(-1, "EXIT_CODE_ERROR_LT_ZERO_LABEL_STRING", -1, EXIT_CODE_LT_ZERO);
			mExitCodeErrorActionComboBox.Items.Insert(-1, "EXIT_CODE_ERROR_GT_ZERO_LABEL_STRING", -1, EXIT_CODE_GT_ZERO);
			mExitCodeErrorActionComboBox.Items.Insert(-1, "EXIT_CODE_ERROR_EQ_ZERO_LABEL_STRING", -1, EXIT_CODE_EQ_ZERO);
			mExitCodeErrorActionComboBox.Items.Insert(-1, "EXIT_CODE_ERROR_NEQ_ZERO_LABEL_STRING", -1, EXIT_CODE_NEQ_ZERO);
			mExitCodeErrorActionComboBox.Localize("CALLEXEC_STEP_TYPE");

			// Each control is bound by name to a property of the selected steps; these names must
			// match the step type's properties exactly.
			mWaitConditionComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("WaitCondition");
			mExitCodeStatusActionComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ExitCodeStatusAction");
			mExitCodeErrorActionComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ExitCodeErrorAction");
			mSetErrorCodeCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SetErrorCode");
			mTermExeCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TerminateOnAbort");
			mTimeToWait.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("TimeToWait");

            mStoreProcessHandleCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("StoreProcessHandle");
            mProcessHandleExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ProcessHandleExpr");

            // We have a restricted evaluation type if we are 32-bit only. Otherwise,
            // we have the default.
            EvaluationTypes evalTypes;
            // A 64-bit process is given the default evaluation types for the handle expression.
            if (Environment.Is64BitProcess)
                evalTypes = Engine.NewEvaluationTypes(8);
            else
            {
                // In a 32-bit process the handle expression is restricted to a 64-bit integer
                // representation.
                evalTypes = Engine.NewEvaluationTypes(10);

                evalTypes.AllowedRepresentations = new PropertyRepresentations[] { PropertyRepresentations.PropRep_Int64 };
            }

            mProcessHandleExpr.SetValidEvaluationTypes(evalTypes);
        }

        /// <summary>
        /// Refreshes the content of the panel after handling the RefreshContents message from the super class.
        /// </summary>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {

            // The expression box needs the current edit context to evaluate and validate variable
            // names, so it is reset on every refresh before the values are reloaded.
            mProcessHandleExpr.Context = SelectedSteps.EditManager.EditContext as PropertyObject;

            mWaitConditionComboBox.RefreshControlValue();
            mExitCodeStatusActionComboBox.RefreshControlValue();
            mExitCodeErrorActionComboBox.RefreshControlValue();
            mTermExeCheckBox.RefreshControlValue();
            mTimeToWait.RefreshControlValue();
            mSetErrorCodeCheckBox.RefreshControlValue();

            mStoreProcessHandleCheckBox.RefreshControlValue();
            mProcessHandleExpr.RefreshControlValue();

            // Modifies the the enabled properties of the panels based on whether this is a local or remote step
            UpdateEnable();
        }

        /// <summary>
        /// Register the main UI controls for go-to-destination.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            base.RegisterControlForGotoLocation(mWaitConditionComboBox);
            base.RegisterControlForGotoLocation(mExitCodeStatusActionComboBox);
            base.RegisterControlForGotoLocation(mExitCodeErrorActionComboBox);
            base.RegisterControlForGotoLocation(mSetErrorCodeCheckBox);
            base.RegisterControlForGotoLocation(mTermExeCheckBox);
            base.RegisterControlForGotoLocation(mTimeToWait);
            base.RegisterControlForGotoLocation(mStoreProcessHandleCheckBox);
            base.RegisterControlForGotoLocation(mProcessHandleExpr);
        }

        /// <summary>
        /// Update UI controls in the panel.
        /// </summary>
        private void UpdateEnable()
        {
            // Enable the Time to Wait control iff the Time to Wait option is selected.
            // Index 2 is the third item inserted in Initialize, WAIT_FOR_SPECIFIED_TIME, so
            // reordering those inserts changes which wait condition enables this box.
            mTimeToWait.Enabled = (mWaitConditionComboBox.SelectedIndex == 2);

            // This flag becomes true when any one selected step has WAIT_NONE, so a single
            // non-waiting step disables the exit-code and terminate controls for the whole
            // selection.
            var anyStepDisablesWait = false; 
            foreach (String waitCondition in SelectedSteps.GetPropertyAccessor("WaitCondition").GetValues())
            {
                // The loop does not stop at the first match; every selected step's value is read.
                if (waitCondition == WAIT_NONE)
                    anyStepDisablesWait = true;
            }

            mTermExeCheckBox.Enabled = !anyStepDisablesWait;
            mExitCodeStatusActionComboBox.Enabled = !anyStepDisablesWait;
            mExitCodeErrorActionComboBox.Enabled = !anyStepDisablesWait;
            mSetErrorCodeCheckBox.Enabled = !anyStepDisablesWait;

            // Enable Store Process Handle only if we are not executing on a remote computer.
            var executeOnRemoteComputer = SelectedSteps.GetPropertyAccessor("RemoteSettings.Enabled", PropertyObjectElements.PropObjElement_Value).Value;
            // A null value keeps the check box disabled, which is what a mixed or unreadable
            // RemoteSettings.Enabled across the selection produces; only a definite false enables
            // it.
            mStoreProcessHandleCheckBox.Enabled = (executeOnRemoteComputer != null && !((bool)executeOnRemoteComputer));

            // Both the expression box and its warning label need the check box checked and
            // enabled, so a remote step greys them out even when the stored value is checked.
            mProcessHandleExpr.Enabled = mStoreProcessHandleCheckBox.CheckState == System.Windows.Forms.CheckState.Checked && mStoreProcessHandleCheckBox.Enabled;
            mProcessHandleWarningLabel.Enabled = mStoreProcessHandleCheckBox.CheckState == System.Windows.Forms.CheckState.Checked && mStoreProcessHandleCheckBox.Enabled;
        }

        /// <summary>
        /// Update the page when wait condition is changed.
        /// </summary>
        private void mWaitCondComboBox_CommittedValue(object sender, EventArgs e)
        {
            // Changing the wait condition can enable or disable the time box and the exit-code
            // controls, so enablement is recomputed after each committed value.
            UpdateEnable();
        }

        #endregion

        #region IHelpSupport Members

        public string HelpFilePath
        {
            get { return String.Empty; }
        }

        public int HelpID
        {
            // Help topic identifier passed to the help system for this panel; an empty help file
            // path selects the default help file.
            get { return 9331; }
        }
        #endregion

        private void mStoreProcessHandleCheckBox_CommittedValue(object sender, EventArgs e)
        {
            // Checking or clearing this box toggles the handle expression and its warning label.
            UpdateEnable();
        }
	}
}
