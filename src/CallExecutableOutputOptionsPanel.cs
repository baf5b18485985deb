/*
 * Lets a user edit where a call-executable step sends its standard output and standard error, and
 * what happens on error, for one or more selected steps. Initialize binds each control to a step
 * property such as "StdOutput.Dest" or "StdError.Action" and fills the combo boxes.
 * RefreshContents reads the current values back, then decides which controls are shown or enabled
 * from the destination type and the expression checkbox. Each destination or checkbox commit
 * re-runs the refresh, so the layout follows every edit. The goto predicates apply the same
 * visibility rules, so navigation only lands on controls that can be shown.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Panel for configuring the standard output and standard error destinations of a call executable step.
	/// </summary>
	public class CallExecutableOutputOptionsPanel : StepTypeSettingsPanel, IHelpSupport
	{
		/// <summary>
		/// Numeric codes for a destination as stored in the step's Dest property (Ignore=0 through
		/// RemoteFile=3); None (-1) is what the code uses when a value cannot be read or is not one
		/// of these codes.
		/// </summary>
		public enum	OutputMethod
		{
			None = -1,
			Ignore,
			Variable,
			LocalFile,
			RemoteFile
		}
		/// <summary>
		/// Codes for the "StdError.Action" combo box; None (-1) is never added as an item.
		/// </summary>
		public enum ErrorAction
		{
			None = -1,
			NoAction,
			StepFail,
			StepError
		}

		private System.ComponentModel.IContainer components;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOutputDestinationLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mOutputDestinationComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mOutputDestinationExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.PathControl mOutputPathControl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mOutputPathByExprCheckbox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mErrorDestinationLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mErrorDestinationComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.PathControl mErrorPathControl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mErrorDestinationExpr;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mErrorPathByExprCheckbox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSComboBox mErrorActionComboBox;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mErrorActionLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mOutputErrorProvider;
		private NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider mErrorErrorProvider;
		/// <summary>
		/// Disabled placeholder text moved over the path control in Initialize; it is shown only
		/// when neither the path control nor the expression box is shown.
		/// </summary>
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mOutputPathText;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mOutputPathTextContainer;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBox mErrorPathText;
		private NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer mErrorPathTextContainer;
		private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mSetErrorMsgCheckBox;
		
		public CallExecutableOutputOptionsPanel()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// For the two path controls, passes start 0 and length -1 to the base instead of the
		/// caller's values; other locations are passed through unchanged.
		/// </summary>
		public override System.ComponentModel.Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			if (string.Equals(mOutputPathControl.Name, childLocation.ToString()) ||
				   string.Equals(mErrorPathControl.Name, childLocation.ToString()))
			{
				selectionStart = 0;
				selectionLength = -1;
			}
			return base.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
		}

		protected override void Initialize()
		{
			base.Initialize();

			// The placeholders sit exactly where the path controls are, so the one visible control
			// appears in a single place.
			mOutputPathText.Text = Translator.Translate("MULTIPLE_VALUES");
			mOutputPathText.Location = mOutputPathControl.Location;
			mErrorPathText.Text = Translator.Translate("MULTIPLE_VALUES");
			mErrorPathText.Location = mErrorPathControl.Location;

			mOutputDestinationComboBox.PropertySpecifier = new CallExecutableOutputMethodChangeSpecifier
				("StdOutput.Dest",
				"StdOutput.Expr",
				"StdOutput.IsExpr",
				false);
			// Item values are the enum codes cast to double, matching the numeric Dest values that
			// ConvertDoubleToOutputMethod maps back to OutputMethod.
			mOutputDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_IGNORE", -1, (double)OutputMethod.Ignore);
			mOutputDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_VARIABLE", -1, (double)OutputMethod.Variable);
			mOutputDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_LOCAL_FILE", -1, (double)OutputMethod.LocalFile);
			mOutputDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_REMOTE_FILE", -1, (double)OutputMethod.RemoteFile);
			mOutputDestinationComboBox.Localize("CALLEXEC_STEP_TYPE");
			mOutputDestinationExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("StdOutput.Expr");
			// The path control and the expression box both edit "StdOutput.Expr"; which one is
			// visible decides how the user edits it.
			mOutputPathControl.PropertySpecifier = new CallExecutableStringToExprSpecifier(Engine, "StdOutput.Expr");
			mOutputPathByExprCheckbox.PropertySpecifier = new CallExecutableIsExprSpecifier(Engine, "StdOutput.IsExpr", "StdOutput.Expr");
			mErrorDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_IGNORE", -1, (double)OutputMethod.Ignore);
			mErrorDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_VARIABLE", -1, (double)OutputMethod.Variable);
			mErrorDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_LOCAL_FILE", -1, (double)OutputMethod.LocalFile);
			mErrorDestinationComboBox.Items.Insert(-1, "OUTPUT_TYPE_REMOTE_FILE", -1, (double)OutputMethod.RemoteFile);
			mErrorDestinationComboBox.Localize("CALLEXEC_STEP_TYPE");
			mErrorDestinationComboBox.PropertySpecifier = new CallExecutableOutputMethodChangeSpecifier
				("StdError.Dest",
				"StdError.Expr",
				"StdError.IsExpr",
				true);
			mErrorPathControl.PropertySpecifier = new CallExecutableStringToExprSpecifier(Engine, "StdError.Expr");
			mErrorDestinationExpr.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("StdError.Expr");
			mErrorPathByExprCheckbox.PropertySpecifier = new CallExecutableIsExprSpecifier(Engine, "StdError.IsExpr", "StdError.Expr");
			mErrorActionComboBox.Items.Insert(-1, "OUTPUT_ON_ERROR_NO_ACTION", -1, (double)ErrorAction.NoAction);
			mErrorActionComboBox.Items.Insert(-1, "OUTPUT_ON_ERROR_SET_FAIL", -1, (double)ErrorAction.StepFail);
			mErrorActionComboBox.Items.Insert(-1, "OUTPUT_ON_ERROR_SET_ERROR", -1, (double)ErrorAction.StepError);
			mErrorActionComboBox.Localize("CALLEXEC_STEP_TYPE");
			mErrorActionComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("StdError.Action");
			mSetErrorMsgCheckBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("StdError.SetErrorMsg");

			// The path control shouldn't be rendered, its just a container for the webbrowser and text box.
			mOutputPathControl.AbsolutePathTextBox.Visible = false;
			// Only the path control's absolute-path text box is hidden, so the control itself
			// still shows the browse button and the relative path.
			mErrorPathControl.AbsolutePathTextBox.Visible = false;

			mOutputPathControl.HighlightNonDefaultValues = false;
			mErrorPathControl.HighlightNonDefaultValues = false;
		}
		
		/// <summary>
		/// Order matters: controls are refreshed from the step values before any visibility is
		/// computed, because the rules read the checkboxes' CheckState. The placeholder visibility
		/// comes last because it depends on visibilities set earlier in the method.
		/// </summary>
		protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
		{
			bool isWaitNone = false;

			// If any selected step has WaitCondition "WAIT_NONE", every output and error
			// destination control is disabled, even when the other selected steps wait.
			foreach (String waitValue in (ArrayList) (this.SelectedSteps.GetPropertyAccessor("WaitCondition").GetValues()))
			{
				// Check ArrayList for "WAIT_NONE"
				if (waitValue == "WAIT_NONE")
					isWaitNone = true;
			} // end foreach

			//Disable output if we are in WAIT_NONE mode
			mOutputDestinationComboBox.Enabled = !isWaitNone;
			mOutputDestinationExpr.Enabled = !isWaitNone;
			mOutputPathByExprCheckbox.Enabled = !isWaitNone;
			mOutputPathControl.Enabled = !isWaitNone;

			//Disable error if we are in WAIT_NONE mode
			mErrorDestinationComboBox.Enabled = !isWaitNone;
			mErrorDestinationExpr.Enabled = !isWaitNone;
			mErrorPathByExprCheckbox.Enabled = !isWaitNone;
			mErrorPathControl.Enabled = !isWaitNone;

			// Set the context so the expression editor can validate the expression (which might
			// refer to local variables).
			mOutputDestinationExpr.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
			mErrorDestinationExpr.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;

			mOutputDestinationComboBox.RefreshControlValue();
			mOutputDestinationExpr.RefreshControlValue();
			mOutputPathControl.RefreshControlValue();
			mOutputPathByExprCheckbox.RefreshControlValue();

			mErrorDestinationComboBox.RefreshControlValue();
			mErrorPathControl.RefreshControlValue();
			mErrorDestinationExpr.RefreshControlValue();
			mErrorPathByExprCheckbox.RefreshControlValue();

			mErrorActionComboBox.RefreshControlValue();
			mSetErrorMsgCheckBox.RefreshControlValue();

			mOutputPathControl.CurrentSequenceFile = this.SelectedSteps.EditManager.EditContext.SequenceFile;
			mErrorPathControl.CurrentSequenceFile = this.SelectedSteps.EditManager.EditContext.SequenceFile;
			// These return None when the Dest value cannot be read, which hides the expression
			// box, the path control and the checkbox for that stream.
			OutputMethod outputMethod = GetOutputMethod();
			OutputMethod errorMethod = GetErrorMethod();

			// The set-error-message checkbox shares its position with the error path-by-expression
			// checkbox. It is shown only for Variable, and that checkbox only for file types, so
			// the two never show at once.
			mSetErrorMsgCheckBox.Visible = (errorMethod == OutputMethod.Variable);
			// Worked cases: Variable shows only the expression box. LocalFile with the box checked
			// shows the expression box, and with it unchecked shows the path control. Any other
			// CheckState shows neither.
			mOutputDestinationExpr.Visible = ShouldDisplayOutputExpr(mOutputPathByExprCheckbox.CheckState, outputMethod);
			mErrorDestinationExpr.Visible = ShouldDisplayOutputExpr(mErrorPathByExprCheckbox.CheckState, errorMethod);
			mOutputPathControl.Visible = ShouldDisplayOutputPathExpr(mOutputPathByExprCheckbox.CheckState, outputMethod);
			mErrorPathControl.Visible = ShouldDisplayOutputPathExpr(mErrorPathByExprCheckbox.CheckState, errorMethod);

			//See if any error destination is ignored - disable the error action if so
			ArrayList destinations = (ArrayList)(this.SelectedSteps.GetPropertyAccessor("StdError.Dest").GetValues());
			// A single step whose error destination is Ignore disables the error action for the
			// whole selection. Otherwise the action follows the WAIT_NONE rule.
			bool anyErrorDestinationIgnored = false;

			for (int i = 0; i < destinations.Count; i++)
			{
				if((int)ConvertDoubleToOutputMethod((double)destinations[i]) == (int)OutputMethod.Ignore)
				{
					anyErrorDestinationIgnored = true;
					break;
				}
			}
			if (anyErrorDestinationIgnored)
				mErrorActionComboBox.Enabled = false;
			else
				mErrorActionComboBox.Enabled = !isWaitNone;

			// The checkbox is visible exactly for LocalFile and RemoteFile, the same cases used by
			// the goto predicates.
			mOutputPathByExprCheckbox.Visible = DisplayPathByExprCheckbox(outputMethod);
			mErrorPathByExprCheckbox.Visible = DisplayPathByExprCheckbox(errorMethod);

            mOutputPathControl.FileDialogOptions.AdditionalFlags = 131;
            mErrorPathControl.FileDialogOptions.AdditionalFlags = 131;

            // Flags RemoteFile destinations on steps that have remote execution disabled.
            UpdateErrorProvider(this.SelectedSteps, mOutputErrorProvider, "StdOutput.Dest", mOutputDestinationComboBox, "INVALID_OUTPUT_METHOD");
            UpdateErrorProvider(this.SelectedSteps, mErrorErrorProvider, "StdError.Dest", mErrorDestinationComboBox, "INVALID_ERROR_METHOD");

            this.mOutputPathControl.BrowseButtonToolTip = this.Translator.Translate("FILE_BROWSE");
            this.mOutputPathControl.FileDialogOptions.Title = this.Translator.Translate("SELECT_FILE");
            this.mOutputPathControl.FileDialogOptions.OKButtonText = this.Translator.Translate("BROWSE_DLG_SELECT_BTN");

			this.mErrorPathControl.BrowseButtonToolTip = this.Translator.Translate("FILE_BROWSE");
            this.mErrorPathControl.FileDialogOptions.Title = this.Translator.Translate("SELECT_FILE");
            this.mErrorPathControl.FileDialogOptions.OKButtonText = this.Translator.Translate("BROWSE_DLG_SELECT_BTN");

			// The placeholder shows only when a file destination is chosen but the checkbox is
			// neither checked nor unchecked. For example, LocalFile with an indeterminate box
			// hides both the path control and the expression box, so the placeholder shows.
			mOutputPathText.Visible = mOutputPathByExprCheckbox.Visible && !mOutputPathControl.Visible && !mOutputDestinationExpr.Visible;
			mErrorPathText.Visible = mErrorPathByExprCheckbox.Visible && !mErrorPathControl.Visible && !mErrorDestinationExpr.Visible;
		}

        /// <summary>
        /// The controls without a predicate are always goto targets. Each predicate limits a
        /// control to the states in which RefreshContents would show it.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
	        RegisterControlForGotoLocation(this.mOutputDestinationComboBox);

			RegisterControlForGotoLocation(this.mOutputDestinationExpr, OutputDestinationIsExpr);
            RegisterControlForGotoLocation(this.mOutputPathControl, OutputDestinationIsPath);
            RegisterControlForGotoLocation(this.mOutputPathByExprCheckbox, OutputPathByExprIsVisible);

			RegisterControlForGotoLocation(this.mErrorDestinationComboBox);

			RegisterControlForGotoLocation(this.mErrorDestinationExpr, ErrorDestinationIsExpr);
            RegisterControlForGotoLocation(this.mErrorPathControl, ErrorDestinationIsPath);
			RegisterControlForGotoLocation(this.mErrorPathByExprCheckbox, ErrorPathByExprIsVisible);
			RegisterControlForGotoLocation(this.mErrorActionComboBox);
			RegisterControlForGotoLocation(this.mSetErrorMsgCheckBox, ErrorDestinationIsVariable);
		}

		/// <summary>
		/// Reads the destination through the panel's SelectedSteps; the argument is not used.
		/// </summary>
		private bool OutputPathByExprIsVisible(StepCollection selectedSteps)
		{
			OutputMethod outputMethod = GetOutputMethod();
			return (outputMethod == OutputMethod.LocalFile) || (outputMethod == OutputMethod.RemoteFile);
		}

		private bool ErrorDestinationIsVariable(StepCollection selectedSteps)
		{
			OutputMethod errorMethod = GetErrorMethod();
            return (errorMethod == OutputMethod.Variable);
        }
		
		private bool ErrorPathByExprIsVisible(StepCollection selectedSteps)
		{
			OutputMethod errorMethod = GetErrorMethod();
			return (errorMethod == OutputMethod.LocalFile) || (errorMethod == OutputMethod.RemoteFile);
		}

		private bool OutputDestinationIsExpr(StepCollection selectedSteps)
		{
			return IsDestinationExpr(selectedSteps, "StdOutput.Dest", "StdOutput.IsExpr");
		}

		private OutputMethod GetOutputMethod()
        {
            return GetOutputOrErrorMethod("StdOutput.Dest");
        }

		private OutputMethod GetErrorMethod()
		{
			return GetOutputOrErrorMethod("StdError.Dest");
		}

        /// <summary>
        /// When TryGetValue fails, the result stays None, and every destination-specific control is
        /// treated as hidden.
        /// </summary>
        private OutputMethod GetOutputOrErrorMethod(string lookupString)
        {
            OutputMethod destinationType = OutputMethod.None;
            double value;
            if (this.SelectedSteps.GetPropertyAccessor(lookupString).TryGetValue(out value))
            {
                destinationType = ConvertDoubleToOutputMethod(value);
            }
            return destinationType;
        }

        /// <summary>
        /// The double is truncated before the check, so 2.0 and 2.7 both give LocalFile. 7.0 is not
        /// defined and gives None, and -1.0 also gives None because -1 is None's own code.
        /// </summary>
        internal static OutputMethod ConvertDoubleToOutputMethod(double value)
		{
			OutputMethod destinationType = OutputMethod.None;
			int intValue = (int)value;
			if (Enum.IsDefined(typeof(OutputMethod), intValue))
				destinationType = (OutputMethod)intValue;
			return destinationType;
		}
        
        private bool ErrorDestinationIsExpr(StepCollection selectedSteps)
		{
			return IsDestinationExpr(selectedSteps, "StdError.Dest", "StdError.IsExpr");
		}

		/// <summary>
		/// Variable counts as an expression destination whatever IsExpr holds. A file destination
		/// counts only when the IsExpr value is non-null and true, which matches when
		/// RefreshContents shows the expression box.
		/// </summary>
		private bool IsDestinationExpr(StepCollection selectedSteps, string outputDestination, string outputIsExpr)
		{
			OutputMethod method = GetOutputOrErrorMethod(outputDestination);
			if ((method == OutputMethod.LocalFile) || (method == OutputMethod.RemoteFile))
			{
				object isExpr = selectedSteps.GetPropertyAccessor(outputIsExpr).Value;
				if (isExpr != null && ((bool)isExpr == true))
				{
					return true;
				}
			}
			else if (method == OutputMethod.Variable)
				return true;

			return false;
		}

		private bool OutputDestinationIsPath(StepCollection selectedSteps)
		{
			return IsDestinationPath(selectedSteps, "StdOutput.Dest", "StdOutput.IsExpr");
		}

		private bool ErrorDestinationIsPath(StepCollection selectedSteps)
		{
			return IsDestinationPath(selectedSteps, "StdError.Dest", "StdError.IsExpr");
		}

		/// <summary>
		/// This is the counterpart of IsDestinationExpr for the path control: it is true only for a
		/// file destination whose IsExpr value is non-null and false. Variable, Ignore and None
		/// give false.
		/// </summary>
		private bool IsDestinationPath(StepCollection selectedSteps, string outputDestination, string outputIsExpr)
        {
            OutputMethod method = GetOutputOrErrorMethod(outputDestination);
			if ((method == OutputMethod.LocalFile) || (method == OutputMethod.RemoteFile))
			{
				object isExpr = selectedSteps.GetPropertyAccessor(outputIsExpr).Value;
				if(isExpr != null && ((bool)isExpr == false))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The two lists are read per step and compared index by index, so both must hold one entry
		/// per selected step in the same order. Example: remote flags [true, false] with
		/// destinations [3, 2] give no error, because step 0 is remote and step 1 is a local file.
		/// Destinations [2, 3] set the error, because step 1 asks for RemoteFile while not remote.
		/// </summary>
		private void UpdateErrorProvider(StepCollection selectedSteps, TSErrorProvider errorProvider, string destLookupString, Control control, string errorDescriptionResource)
		{
			ArrayList isRemotes = (ArrayList)(selectedSteps.GetPropertyAccessor("RemoteSettings.Enabled").GetValues());
			ArrayList destinations = (ArrayList)(selectedSteps.GetPropertyAccessor(destLookupString).GetValues());
			string errorText = "";
			bool needsRemoteError = false;

			for (int i = 0; i < isRemotes.Count; i++)
			{
				if (!((bool)isRemotes[i]))
				{
					OutputMethod outputType = ConvertDoubleToOutputMethod((double)destinations[i]);
					if (outputType == OutputMethod.RemoteFile)
					{
						needsRemoteError = true;
						break;
					}
				}
			}

			// An empty string is set when no step needs the error, which clears any icon left by
			// an earlier refresh.
			if (needsRemoteError)
				errorText = Translator.Translate(errorDescriptionResource);

			errorProvider.SetIconPadding(control, 0);
			errorProvider.SetIconAlignment(control, ErrorIconAlignment.MiddleLeft);
			errorProvider.SetError(control, errorText, true);
		}

        /// <summary>
        /// True for Variable, or for a file destination with the expression box checked.
        /// </summary>
        private static bool ShouldDisplayOutputExpr(CheckState outputByExpr, OutputMethod outputMethod)
        {
            return ((outputByExpr == CheckState.Checked) && ((outputMethod == OutputMethod.LocalFile) || (outputMethod == OutputMethod.RemoteFile)))
               || (outputMethod == OutputMethod.Variable);
        }

        /// <summary>
        /// Only an explicitly unchecked box shows the path control; an indeterminate state shows
        /// neither control.
        /// </summary>
        private static bool ShouldDisplayOutputPathExpr(CheckState outputByExpr, OutputMethod outputMethod)
        {
            return (outputByExpr == CheckState.Unchecked) && ((outputMethod == OutputMethod.LocalFile) || (outputMethod == OutputMethod.RemoteFile));
        }

		private static bool DisplayPathByExprCheckbox(OutputMethod outputMethod)
		{
            return (outputMethod == OutputMethod.LocalFile) || (outputMethod == OutputMethod.RemoteFile);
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

		#region IHelpSupport Members

		public string HelpFilePath
		{
			get
			{
				return string.Empty;
			}
		}

		public int HelpID
		{
			get
			{
				return 9333;
			}
		}

		#endregion
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Each commit handler re-runs the refresh so that visibility and enabled state follow the
		/// new value. The error action combo box is also wired to this handler.
		/// </summary>
		private void mOutputDestinationComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			RefreshContents();
		}

		private void mOutputPathByExprCheckbox_CommittedValue(object sender, System.EventArgs e)
		{
			RefreshContents();
		}

		private void mErrorDestinationComboBox_CommittedValue(object sender, System.EventArgs e)
		{
			RefreshContents();
		}

		private void mErrorPathByExprCheckbox_CommittedValue(object sender, System.EventArgs e)
		{
			RefreshContents();
		}

		/// <summary>
		/// The expression boxes, path controls and placeholders for each stream share the same
		/// location: (180, 34) for output and (180, 108) for error. They start hidden, and
		/// RefreshContents decides which one is visible.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CallExecutableOutputOptionsPanel));
			this.mOutputDestinationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mOutputDestinationComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mOutputDestinationExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mOutputPathControl = new NationalInstruments.TestStand.SeqEdit.Support.PathControl();
			this.mOutputPathByExprCheckbox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mErrorDestinationLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mErrorDestinationComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mErrorPathControl = new NationalInstruments.TestStand.SeqEdit.Support.PathControl();
			this.mErrorDestinationExpr = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mErrorPathByExprCheckbox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			this.mErrorActionComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
			this.mErrorActionLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mOutputErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
			this.mErrorErrorProvider = new NationalInstruments.TestStand.SeqEdit.Support.TSErrorProvider(this.components);
			this.mOutputPathText = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mOutputPathTextContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mErrorPathText = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBox();
			this.mErrorPathTextContainer = new NationalInstruments.TestStand.SeqEdit.Support.TSTextBoxContainer();
			this.mSetErrorMsgCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
			((System.ComponentModel.ISupportInitialize)(this.mOutputDestinationComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mOutputDestinationExpr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mErrorDestinationComboBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mErrorDestinationExpr)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mErrorActionComboBox)).BeginInit();
			this.SuspendLayout();
			// 
			// mOutputDestinationLabel
			// 
			this.mOutputDestinationLabel.Location = new System.Drawing.Point(8, 11);
			this.mOutputDestinationLabel.Name = "mOutputDestinationLabel";
			this.mOutputDestinationLabel.Size = new System.Drawing.Size(131, 13);
			this.mOutputDestinationLabel.TabIndex = 1;
			this.mOutputDestinationLabel.Text = "OUTPUT_DESTINATION";
			// 
			// mOutputDestinationComboBox
			// 
			this.mOutputDestinationComboBox.CommandDescription = "CHANGE_OUTPUT_METHOD";
			this.mOutputDestinationComboBox.Label = this.mOutputDestinationLabel;
			this.mOutputDestinationComboBox.Location = new System.Drawing.Point(180, 8);
			this.mOutputDestinationComboBox.Name = "mOutputDestinationComboBox";
			this.mOutputDestinationComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mOutputDestinationComboBox.OcxState")));
			this.mOutputDestinationComboBox.Size = new System.Drawing.Size(250, 19);
			this.mOutputDestinationComboBox.TabIndex = 1;
			this.mOutputDestinationComboBox.CommittedValue += new System.EventHandler(this.mOutputDestinationComboBox_CommittedValue);
			// 
			// mOutputDestinationExpr
			// 
			this.mOutputDestinationExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mOutputDestinationExpr.CommandDescription = "EDIT_OUTPUT_EXPR";
			this.mOutputDestinationExpr.DisplayString = "";
			this.mOutputDestinationExpr.Location = new System.Drawing.Point(180, 34);
			this.mOutputDestinationExpr.Name = "mOutputDestinationExpr";
			this.mOutputDestinationExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mOutputDestinationExpr.OcxState")));
			this.mOutputDestinationExpr.Size = new System.Drawing.Size(542, 19);
			this.mOutputDestinationExpr.TabIndex = 2;
			this.mOutputDestinationExpr.Visible = false;
			// 
			// mOutputPathControl
			// 
			this.mOutputPathControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mOutputPathControl.BackColor = System.Drawing.Color.Transparent;
			this.mOutputPathControl.CommandDescription = "EDIT_OUTPUT_FILE_PATH";
			this.mOutputPathControl.Location = new System.Drawing.Point(180, 34);
			this.mOutputPathControl.MRULookupString = "";
			this.mOutputPathControl.Name = "mOutputPathControl";
			this.mOutputPathControl.RelativePath = "";
			this.mOutputPathControl.Size = new System.Drawing.Size(542, 43);
			this.mOutputPathControl.TabIndex = 3;
			this.mOutputPathControl.UseProcessModelMRUList = false;
			this.mOutputPathControl.Visible = false;
			// 
			// mOutputPathByExprCheckbox
			// 
			this.mOutputPathByExprCheckbox.CommandDescription = "CHANGE_OUTPUT_PATH_BY_EXPR";
			this.mOutputPathByExprCheckbox.Location = new System.Drawing.Point(180, 59);
			this.mOutputPathByExprCheckbox.Name = "mOutputPathByExprCheckbox";
			this.mOutputPathByExprCheckbox.Size = new System.Drawing.Size(211, 17);
			this.mOutputPathByExprCheckbox.TabIndex = 4;
			this.mOutputPathByExprCheckbox.Text = "SPECIFY_OUTPUT_PATH_BY_EXPR";
			this.mOutputPathByExprCheckbox.UseVisualStyleBackColor = true;
			this.mOutputPathByExprCheckbox.Visible = false;
			this.mOutputPathByExprCheckbox.CommittedValue += new System.EventHandler(this.mOutputPathByExprCheckbox_CommittedValue);
			// 
			// mErrorDestinationLabel
			// 
			this.mErrorDestinationLabel.Location = new System.Drawing.Point(8, 86);
			this.mErrorDestinationLabel.Name = "mErrorDestinationLabel";
			this.mErrorDestinationLabel.Size = new System.Drawing.Size(125, 13);
			this.mErrorDestinationLabel.TabIndex = 1;
			this.mErrorDestinationLabel.Text = "ERROR_DESTINATION";
			// 
			// mErrorDestinationComboBox
			// 
			this.mErrorDestinationComboBox.CommandDescription = "CHANGE_ERROR_METHOD";
			this.mErrorDestinationComboBox.Label = this.mErrorDestinationLabel;
			this.mErrorDestinationComboBox.Location = new System.Drawing.Point(180, 83);
			this.mErrorDestinationComboBox.Name = "mErrorDestinationComboBox";
			this.mErrorDestinationComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mErrorDestinationComboBox.OcxState")));
			this.mErrorDestinationComboBox.Size = new System.Drawing.Size(250, 19);
			this.mErrorDestinationComboBox.TabIndex = 5;
			this.mErrorDestinationComboBox.CommittedValue += new System.EventHandler(this.mErrorDestinationComboBox_CommittedValue);
			// 
			// mErrorPathControl
			// 
			this.mErrorPathControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mErrorPathControl.BackColor = System.Drawing.Color.Transparent;
			this.mErrorPathControl.CommandDescription = "EDIT_ERROR_FILE_PATH";
			this.mErrorPathControl.Location = new System.Drawing.Point(180, 108);
			this.mErrorPathControl.MRULookupString = "";
			this.mErrorPathControl.Name = "mErrorPathControl";
			this.mErrorPathControl.RelativePath = "";
			this.mErrorPathControl.Size = new System.Drawing.Size(542, 43);
			this.mErrorPathControl.TabIndex = 7;
			this.mErrorPathControl.UseProcessModelMRUList = false;
			this.mErrorPathControl.Visible = false;
			// 
			// mErrorDestinationExpr
			// 
			this.mErrorDestinationExpr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mErrorDestinationExpr.CommandDescription = "EDIT_ERROR_EXPR";
			this.mErrorDestinationExpr.DisplayString = "";
			this.mErrorDestinationExpr.Location = new System.Drawing.Point(180, 108);
			this.mErrorDestinationExpr.Name = "mErrorDestinationExpr";
			this.mErrorDestinationExpr.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mErrorDestinationExpr.OcxState")));
			this.mErrorDestinationExpr.Size = new System.Drawing.Size(542, 19);
			this.mErrorDestinationExpr.TabIndex = 6;
			this.mErrorDestinationExpr.Visible = false;
			// 
			// mErrorPathByExprCheckbox
			// 
			this.mErrorPathByExprCheckbox.CommandDescription = "CHANGE_ERROR_PATH_BY_EXPR";
			this.mErrorPathByExprCheckbox.Location = new System.Drawing.Point(180, 133);
			this.mErrorPathByExprCheckbox.Name = "mErrorPathByExprCheckbox";
			this.mErrorPathByExprCheckbox.Size = new System.Drawing.Size(205, 17);
			this.mErrorPathByExprCheckbox.TabIndex = 8;
			this.mErrorPathByExprCheckbox.Text = "SPECIFY_ERROR_PATH_BY_EXPR";
			this.mErrorPathByExprCheckbox.UseVisualStyleBackColor = true;
			this.mErrorPathByExprCheckbox.Visible = false;
			this.mErrorPathByExprCheckbox.CommittedValue += new System.EventHandler(this.mErrorPathByExprCheckbox_CommittedValue);
			// 
			// mErrorActionComboBox
			// 
			this.mErrorActionComboBox.CommandDescription = "CHANGE_ON_ERROR_ACTION";
			this.mErrorActionComboBox.Label = this.mErrorActionLabel;
			this.mErrorActionComboBox.Location = new System.Drawing.Point(180, 157);
			this.mErrorActionComboBox.Name = "mErrorActionComboBox";
			this.mErrorActionComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mErrorActionComboBox.OcxState")));
			this.mErrorActionComboBox.Size = new System.Drawing.Size(250, 19);
			this.mErrorActionComboBox.TabIndex = 9;
			this.mErrorActionComboBox.CommittedValue += new System.EventHandler(this.mOutputDestinationComboBox_CommittedValue);
			// 
			// mErrorActionLabel
			// 
			this.mErrorActionLabel.Location = new System.Drawing.Point(8, 160);
			this.mErrorActionLabel.Name = "mErrorActionLabel";
			this.mErrorActionLabel.Size = new System.Drawing.Size(68, 13);
			this.mErrorActionLabel.TabIndex = 1;
			this.mErrorActionLabel.Text = "ON_ERROR";
			// 
			// mOutputErrorProvider
			// 
			this.mOutputErrorProvider.BlinkingRate = 250;
			this.mOutputErrorProvider.ControlName = null;
			// 
			// mErrorErrorProvider
			// 
			this.mErrorErrorProvider.BlinkingRate = 250;
			this.mErrorErrorProvider.ControlName = null;
			// 
			// mOutputPathText
			// 
			this.mOutputPathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mOutputPathText.DisplayString = "";
			this.mOutputPathText.Enabled = false;
			this.mOutputPathText.Location = new System.Drawing.Point(180, 34);
			this.mOutputPathText.MaxLength = 0;
			this.mOutputPathText.Name = "mOutputPathText";
			this.mOutputPathText.Size = new System.Drawing.Size(542, 20);
			this.mOutputPathText.TabIndex = 10;
			// 
			// mOutputPathTextContainer
			// 
			this.mOutputPathTextContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mOutputPathTextContainer.Location = new System.Drawing.Point(180, 34);
			this.mOutputPathTextContainer.Name = "mOutputPathTextContainer";
			this.mOutputPathTextContainer.Size = new System.Drawing.Size(542, 20);
			this.mOutputPathTextContainer.TabIndex = 10;
			this.mOutputPathTextContainer.ChildControl = this.mOutputPathText;
			// 
			// mErrorPathText
			// 
			this.mErrorPathText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mErrorPathText.DisplayString = "";
			this.mErrorPathText.Enabled = false;
			this.mErrorPathText.Location = new System.Drawing.Point(180, 108);
			this.mErrorPathText.MaxLength = 0;
			this.mErrorPathText.Name = "mErrorPathText";
			this.mErrorPathText.Size = new System.Drawing.Size(542, 20);
			this.mErrorPathText.TabIndex = 12;
			// 
			// mErrorPathTextContainer
			// 
			this.mErrorPathTextContainer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.mErrorPathTextContainer.Location = new System.Drawing.Point(180, 108);
			this.mErrorPathTextContainer.Name = "mErrorPathTextContainer";
			this.mErrorPathTextContainer.Size = new System.Drawing.Size(542, 20);
			this.mErrorPathTextContainer.TabIndex = 12;
			this.mErrorPathTextContainer.ChildControl = this.mErrorPathText;
			// 
			// mSetErrorMsgCheckBox
			// 
			this.mSetErrorMsgCheckBox.CommandDescription = "CHANGE_SET_ERROR_MSG";
			this.mSetErrorMsgCheckBox.Location = new System.Drawing.Point(180, 133);
			this.mSetErrorMsgCheckBox.Name = "mSetErrorMsgCheckBox";
			this.mSetErrorMsgCheckBox.Size = new System.Drawing.Size(122, 17);
			this.mSetErrorMsgCheckBox.TabIndex = 11;
			this.mSetErrorMsgCheckBox.Text = "SET_ERROR_MSG";
			this.mSetErrorMsgCheckBox.UseVisualStyleBackColor = true;
			// 
			// CallExecutableOutputOptionsPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScrollMinSize = new System.Drawing.Size(450, 200);
			this.Controls.Add(this.mSetErrorMsgCheckBox);
			this.Controls.Add(this.mErrorPathByExprCheckbox);
			this.Controls.Add(this.mOutputPathByExprCheckbox);
			this.Controls.Add(this.mOutputDestinationExpr);
			this.Controls.Add(this.mErrorDestinationComboBox);
			this.Controls.Add(this.mErrorActionComboBox);
			this.Controls.Add(this.mOutputDestinationComboBox);
			this.Controls.Add(this.mErrorDestinationLabel);
			this.Controls.Add(this.mErrorActionLabel);
			this.Controls.Add(this.mOutputDestinationLabel);
			this.Controls.Add(this.mErrorDestinationExpr);
			this.Controls.Add(this.mErrorPathControl);
			this.Controls.Add(this.mOutputPathControl);
			this.Controls.Add(this.mOutputPathTextContainer);
			this.Controls.Add(this.mErrorPathTextContainer);
			this.Name = "CallExecutableOutputOptionsPanel";
			this.ResourceStringCategory = "CALL_EXECUTABLE_STEP_TYPE";
			this.Size = new System.Drawing.Size(725, 230);
			((System.ComponentModel.ISupportInitialize)(this.mOutputDestinationComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mOutputDestinationExpr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mErrorDestinationComboBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mErrorDestinationExpr)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mErrorActionComboBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
