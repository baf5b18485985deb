using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// InputOptionsPanel contains the controls for input options when invoking a process model sequence.
    /// </summary>
	public partial class CallExecutableInputOptionsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, NationalInstruments.TestStand.TSUtils.IHelpSupport
	{
		public enum InputMethod
		{
			/// <summary>
			/// These numbers are what StdInput.Type holds. Changing them breaks existing steps and
			/// the Remote File check.
			/// </summary>
			NoInput = 0,
			String = 1,
			Expression = 2,
            LocalFile = 3,
			RemoteFile = 4,
			//not found
			None = -1
		}

		#region Constructors
		public CallExecutableInputOptionsPanel()
		{
			//This call is required by the Windows.Forms Form Designer.
			InitializeComponent();
		}
		#endregion
		#region get_set Properties

		/// <summary>
		/// This property is set to the root directory of this add on.
		/// The step settings panel can implement this property to return file name and
		/// path for an html file that will be displayed in a browser help panel on TestStand EditSupport.
		/// </summary>
		public string HelpFilePath
		{
			get{ return string.Empty;}
		}

		/// <summary>
		/// This property is required to implement IHelpSupport which will allow the integrated help panel
		/// to display into the StepSettingsPanel.
		/// </summary>
		public int HelpID
		{
			get{ return 9332;}
		}

		#endregion

		#region  mouse events

		/// <summary>
		/// Called when user clicks on the input method combo box and selects an item.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mInputMethodComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			// Changing the method changes which controls are shown, so the layout is rebuilt at
			// once.
			RefreshContents();
		}

		/// <summary>
		/// Called when user clicks on the Specify Input File Path By Expr checkbox
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mInputPathByExprCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			// Toggling the checkbox swaps the path control and the expression box.
			RefreshContents();
		}

		#endregion

		#region GotoChild
		/// <summary>
		/// Go to the child location passed in 
		/// the method jumps to the appropriate step setting and selects its text.
		/// </summary>
		/// <param name="childLocation">child location to jump to</param>
		/// <param name="selectionStart">start of text to select (in childlocation)</param>
		/// <param name="selectionLength">length of text to select (if -1, entire text is selected</param>
		/// <returns>the component at the child location</returns>
		public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			// For the two text-entry controls, a jump selects the whole text. Other controls keep
			// the caller's selection.
			if ( (String.Equals(mInputPathControl.Name, childLocation.ToString())) ||
                 (String.Equals(mInputTextBox.Name, childLocation.ToString())))
			{
				selectionStart = 0;
				selectionLength = -1;
			}
			// The base class still performs the jump. This override only adjusts the selection
			// first.
			return base.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
		}
		#endregion

		#region Implementation (Overrides and Message Handlers)

		protected override void Initialize()
		{
			base.Initialize();
			// Show "Multiple Values" in a text box.
			mInputPathText.Text = Translator.Translate("MULTIPLE_VALUES");
			// This box sits exactly over the path control so it can stand in for it when the steps
			// have mixed values.
			mInputPathText.Location = mInputPathControl.Location;
            // Input method
            mInputMethodComboBox.PropertySpecifier =
                new CallExecutableInputMethodChangeSpecifier(Engine, "StdInput.Type", "StdInput.Source", "StdInput.IsExpr"); 
            // Items are added in display order, which differs from the enum order. The stored
            // value is the enum number as a double, so reordering these lines changes only the
            // list, not the saved data.
            mInputMethodComboBox.Items.Insert(-1, "INPUT_TYPE_NO", -1, (double)InputMethod.NoInput);
            mInputMethodComboBox.Items.Insert(-1, "INPUT_TYPE_EXPRESSION", -1, (double)InputMethod.Expression);
            mInputMethodComboBox.Items.Insert(-1, "INPUT_TYPE_STRING", -1, (double)InputMethod.String);
            mInputMethodComboBox.Items.Insert(-1, "INPUT_TYPE_LOCAL_FILE", -1, (double)InputMethod.LocalFile);
            mInputMethodComboBox.Items.Insert(-1, "INPUT_TYPE_REMOTE_FILE", -1, (double)InputMethod.RemoteFile);
            // Localize runs after all items are inserted, because it translates the resource keys
            // passed above.
            mInputMethodComboBox.Localize(@"CALLEXEC_STEP_TYPE"); // Localize the string using the ResourceString Category.
            // Show the string as a comma separated string instead of a comma separated list
            // so that there's not a lot of extra curly brackets to the user.
            mInputTextBox.PropertySpecifier =
                new CallExecutableStringToExprSpecifier(Engine, "StdInput.Source");
            // Show the string as an expression if it has an expression in it
            mInputStringExpr.PropertySpecifier =
                PropertyObjectCollectionBase.GetPropertySpecifier("StdInput.Source");
            // Show the path string as a comma separated string instead of a comma separated list
            mInputPathControl.PropertySpecifier =
                new CallExecutableStringToExprSpecifier(Engine, "StdInput.Source");
            // Show the path string as an expression and allow the user to toggle if it's an expression or string.
            mInputPathByExprCheckBox.PropertySpecifier =
                new CallExecutableIsExprSpecifier(Engine, "StdInput.IsExpr", "StdInput.Source");
            mPathExprTextBox.PropertySpecifier =
                PropertyObjectCollectionBase.GetPropertySpecifier("StdInput.Source");
            // The AbsPath Control is too small, troublesome to change size due to gui designer
            // hidden if not needed.
            mInputPathAbsPathControl.PropertySpecifier =
                new CallExecutableAbsInputPathSpecifier(Engine);
            // Configure the path control
            mInputPathControl.BrowseButtonToolTip = Translator.Translate("FILE_BROWSE");
            mInputPathControl.FileDialogOptions.Title = Translator.Translate("SELECT_FILE");
            mInputPathControl.FileDialogOptions.OKButtonText = Translator.Translate("BROWSE_DLG_SELECT_BTN");
            // Disable special highlighting of controls that differ from default values.
            // It's distracting when the option is not selected to show non default values for that option.
            mInputPathControl.HighlightNonDefaultValues = false;
            mInputTextBox.HighlightNonDefaultValues = false;
            mInputPathAbsPathControl.HighlightNonDefaultValues = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// Called after the panel's own components are disposed so the base can release its own
			// resources.
			base.Dispose( disposing );
		}

		/// <summary>
		/// RefreshContents is used to update the UI. It is called from the base after
		/// OnAttach() or when refresh is called or when the property source has changed.
		/// It is generally best to not change property values here as that could result
		/// in a loop.
		/// </summary>
		/// <param name="refreshReason"></param>
		protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
		{
			// WaitCondition = WAIT_NONE means to return immediately
			// if WaitCondition = WAIT_NONE then gray out the controls.

			bool bWaitNone = false;

		    foreach (object waitCondition in SelectedSteps.GetPropertyAccessor("WaitCondition").GetValues())
		    {
		        // One step set to WAIT_NONE is enough to grey out the whole panel, even if other
		        // selected steps wait.
		        if ((string)waitCondition == "WAIT_NONE")
		        {
		            // WaitCondition is set to WAIT_NONE, so disable all controls.
		            bWaitNone = true;
		            break;
		        }
		    }
			//enable or disable the tabs
			mInputMethodComboBox.Enabled = !bWaitNone;

            mInputStringExpr.Enabled = !bWaitNone;
            mInputTextBox.Enabled = !bWaitNone;
            mInputPathControl.Enabled = !bWaitNone;
            mInputPathAbsPathControl.Enabled = !bWaitNone;
            mInputPathByExprCheckBox.Enabled = !bWaitNone;
            mPathExprTextBox.Enabled = !bWaitNone;
            // Both expression boxes evaluate against the current edit context. Setting it before
            // RefreshControlValue gives them the right context when they refresh.
            mInputStringExpr.Context = SelectedSteps.EditManager.EditContext as PropertyObject;
            mPathExprTextBox.Context = SelectedSteps.EditManager.EditContext as PropertyObject;
            
            mInputMethodComboBox.RefreshControlValue();
            mInputTextBox.RefreshControlValue();
            mInputPathControl.RefreshControlValue();
            mInputStringExpr.RefreshControlValue();
            mInputPathByExprCheckBox.RefreshControlValue();
            mPathExprTextBox.RefreshControlValue();
            mInputPathAbsPathControl.RefreshControlValue();

            // Set current sequence file so that the browse dialog known which local directory to go to.
            mInputPathControl.CurrentSequenceFile = SelectedSteps.EditManager.EditContext.SequenceFile;

			//Now set the visible values for the input method combo box value

            InputMethod eInputType = GetInputMethod();
            CheckState bInputPathByExprValue = mInputPathByExprCheckBox.CheckState;
			// Show any controls used to enter the string value.
            mInputTextBox.Visible = (eInputType == InputMethod.String);
            mInputStringExpr.Visible = (eInputType == InputMethod.Expression);

            // An Indeterminate checkbox hides both the path control and the expression box.
            // mInputPathText covers that case.
            mInputPathControl.Visible = ((eInputType == InputMethod.LocalFile) || 
                                         (eInputType == InputMethod.RemoteFile)) &&
                                         (bInputPathByExprValue == CheckState.Unchecked);
            mInputPathByExprCheckBox.Visible = (eInputType == InputMethod.LocalFile) ||
                                               (eInputType == InputMethod.RemoteFile);
            mPathExprTextBox.Visible = ((eInputType == InputMethod.LocalFile) ||
                                        (eInputType == InputMethod.RemoteFile)) &&
                                        (bInputPathByExprValue == CheckState.Checked);

            if (eInputType == InputMethod.LocalFile)
            {
                // Remove remote file restriction (0x00003);
                //      ensures buit controls do not remove it when set for remote file
                // and remove absolute path requirement (0x00080)
                mInputPathControl.FileDialogOptions.AdditionalFlags &= ~(0x00003 | 0x00080);
            }
            else if (eInputType == InputMethod.RemoteFile)
            {
                // enable remote file restriction
                mInputPathControl.FileDialogOptions.AdditionalFlags |= (0x00003 | 0x00080);
            }

            
            // Figure out if there are any remote input method used when remote execution is disabled
            // on any of the selected steps.
            string errorString = String.Empty;
            ArrayList remoteEnableValues = (ArrayList)SelectedSteps.GetPropertyAccessor(@"RemoteSettings.Enabled").GetValues();
            ArrayList inputMethods = (ArrayList)SelectedSteps.GetPropertyAccessor(@"StdInput.Type").GetValues();
            bool displayError = false;
            // The two lists are read from the same selected steps and are paired by index. This
            // assumes each accessor returns one value per step in the same order. The error shows
            // if even one step has remote execution off and Remote File chosen.
            for (int i = 0; i < remoteEnableValues.Count; i++)
            {
                if (((bool)remoteEnableValues[i]) == false)
                {
                    // StdInput.Type is stored as a number, so it is unboxed as double and mapped
                    // back to the enum. Unknown values become None and never raise the error.
                    if (ConvertDoubleToInputMethod((double)inputMethods[i]) == InputMethod.RemoteFile)
                    {
                        displayError = true;
                        break;
                    }
                }
            }
            if (displayError)
            {
                errorString = base.Translator.Translate("INVALID_INPUT_METHOD");
            }
            mInputMethodErrorProvider.SetIconPadding(mInputMethodComboBox, 0);
            mInputMethodErrorProvider.SetIconAlignment(mInputMethodComboBox, ErrorIconAlignment.MiddleLeft);
            // This runs on every refresh. Passing the empty errorString clears an icon left over
            // from an earlier refresh.
            mInputMethodErrorProvider.SetError(mInputMethodComboBox, errorString, true);

            // Only show the absolute path control when the process model path specifier
            // will make absolute paths.
            mInputPathAbsPathControl.Visible = mInputPathControl.Visible && (eInputType == InputMethod.RemoteFile);
            // If we are not using the absolute path control, then we will display the relative path
            // in the path control edit box.
  			mInputPathControl.AbsolutePathTextBox.Visible = !mInputPathAbsPathControl.Visible;

            // The process model name can be multiple paths split by commas.
            // We cannot show all of those values in one text box
            // so we display them in a large text box.
            mInputPathText.Visible = mInputPathByExprCheckBox.Visible &&
                !mInputPathControl.Visible &&
                !mPathExprTextBox.Visible;
		}

        /// <summary>
        /// Registers the controls on the panel that the user can go to.
        /// </summary>
		protected override void RegisterForGotoLocation()
		{
            RegisterControlForGotoLocation(mInputMethodComboBox);
            // Each delegate lets a jump target a control only while its input method shows it.
            RegisterControlForGotoLocation(mInputTextBox, new PropertyLocationTable.BoolDelegate(TextBoxIsVisible));
            RegisterControlForGotoLocation(mInputStringExpr, new PropertyLocationTable.BoolDelegate(TextExprIsVisible));
            RegisterControlForGotoLocation(mInputPathControl, new PropertyLocationTable.BoolDelegate(PathIsVisible));
            RegisterControlForGotoLocation(mInputPathByExprCheckBox, new PropertyLocationTable.BoolDelegate(PathByExprIsVisible));
            RegisterControlForGotoLocation(mPathExprTextBox, new PropertyLocationTable.BoolDelegate(PathExprIsVisible));
		}

        /// <summary>
        /// Gets the inpmu method value from the steps property.
        /// </summary>
        /// <returns></returns>
		private InputMethod GetInputMethod()
		{
			// This stays None when TryGetValue fails, for example when the selected steps hold
			// different input types. Then none of the string, expression or path controls are
			// shown.
			InputMethod inputType = InputMethod.None;
            double inputTypeValue;
            if (SelectedSteps.GetPropertyAccessor("StdInput.Type").TryGetValue(out inputTypeValue))
            {
                inputType = ConvertDoubleToInputMethod(inputTypeValue);
            }        
            return inputType;
		}

		internal static InputMethod ConvertDoubleToInputMethod(double value)
		{
			InputMethod inputMethod = InputMethod.None;

			// Convert the double to an integer.
			int inputValue = (int)value;
			// We must verify that the value is one of the InputMethod enum values before converting the
            // enum.
			if(Enum.IsDefined(typeof (InputMethod), inputValue))
			{
				inputMethod = (InputMethod) inputValue;
			}
			return inputMethod;
		}
        #endregion

        #region SpecifierFile Override

        private bool TextBoxIsVisible(StepCollection selectedSteps)
        {
            return GetInputMethod() == InputMethod.String;
        }

        private bool TextExprIsVisible(StepCollection selectedSteps)
        {
            return GetInputMethod() == InputMethod.Expression;
        }

        private bool PathIsVisible(StepCollection selectedSteps)
        {
            InputMethod inputType = GetInputMethod();
            object bIsExpresssionValue = selectedSteps.GetPropertyAccessor("StdInput.IsExpr").Value;
            if (inputType == InputMethod.LocalFile || inputType == InputMethod.RemoteFile)
            {
                // Value is null when the selected steps disagree on IsExpr. In that case this
                // reports not visible, matching the Indeterminate checkbox in RefreshContents.
                return bIsExpresssionValue != null && ((bool)bIsExpresssionValue == false);
            }
            return false;
        }

        private bool PathExprIsVisible(StepCollection selectedSteps)
        {
            InputMethod inputType = GetInputMethod();
            object bIsExpresssionValue = selectedSteps.GetPropertyAccessor("StdInput.IsExpr").Value;
            if (inputType == InputMethod.LocalFile || inputType == InputMethod.RemoteFile)
            {
                // This mirrors PathIsVisible. With mixed IsExpr values, neither path control is
                // reported visible.
                return bIsExpresssionValue != null && ((bool)bIsExpresssionValue == true);
            }
            return false;
        }

        private bool PathByExprIsVisible(StepCollection selectedSteps)
        {
            InputMethod inputType = GetInputMethod();
            return inputType == InputMethod.LocalFile || inputType == InputMethod.RemoteFile;
        }

        #endregion
	}
			

}
