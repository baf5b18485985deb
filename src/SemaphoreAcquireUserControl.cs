// ReSharper disable InconsistentNaming
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// This class is the user control for the Semaphore Acquire step.
    /// </summary>
    public partial class SemaphoreAcquireUserControl : UserControl
    {
        /// <summary>
        /// Initializes a SemaphoreAcquireUserControl object.
        /// </summary>
        public SemaphoreAcquireUserControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit Dispose call and only if it
            // was created; base.Dispose runs in every case.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Called by TestStand to localize this user control, initialize the data bindings, etc.
        /// </summary>
        public void Initialize(TestStand.SeqEdit.Support.StepSettingsPanel parentPanel)
        {
            // The panel is stored first because Translator, RegisterControlForGotoLocation and the
            // combo box specifier below all read through it, so Initialize must run before the
            // other public methods.
            mParentPanel = parentPanel;

            // Each item carries its LifetimeOptions value as a double, which is the form
            // UpdateLifetimeAndAutoReleaseState unboxes later; the text is a resource key.
            mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsSequence);
            mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsThread);
            mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)SemaphoreSettingsPanel.LifetimeOptions.UseObjectReference);

            // Called after the three items are inserted so their keys fall under the same
            // localization pass.
            mLifetimeComboBox.Localize(mParentPanel.ResourceStringCategory);            

            mSemaphoreNameExprEdit.PropertySpecifier =
                TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier(
                    "NameOrRefExpr");
            // The combo box binds to AcquireLifetime through a specifier tied to LifetimeOptions,
            // with SameAsSequence passed as its final argument.
            mLifetimeComboBox.PropertySpecifier = new SemaphoreSettingsPanel.ComboBoxPropertySpecifier("AcquireLifetime", Translator, typeof(SemaphoreSettingsPanel.LifetimeOptions), (double)SemaphoreSettingsPanel.LifetimeOptions.SameAsSequence);
            mLifetimeExprEdit.PropertySpecifier =
                TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier(
                    "LifetimeRefExpr");
            mAutoReleaseCheckBox.PropertySpecifier =
                TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier(
                    "AutoRelease");
            // The three specifiers go in the order enabled flag, timeout expression,
            // error-on-timeout flag.
            mTimeoutControl.Initialize(
                TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"),
                TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"),
                TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

            mSemaphoreNameExprEdit.RequiredTypes = 12;
            mSemaphoreNameExprEdit.ErrorCheck = ErrorCheck.Compile;
            // The lifetime box accepts only expressions of reference type, matching its use as an
            // object reference; both boxes check by compiling.
            mLifetimeExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mLifetimeExprEdit.ErrorCheck = ErrorCheck.Compile;
        }

        /// <summary>
        /// Registers the controls on this user control for Go To Location functionality.
        /// </summary>
        public void RegisterControlForGotoLocation()
        {
            // Every control shares the same predicate, so Go To Location only targets this control
            // when the selected steps use the Acquire operation.
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, CanGotoAcquire);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, CanGotoAcquire);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, CanGotoAcquire);
            mParentPanel.RegisterControlForGotoLocation(mLifetimeComboBox, CanGotoAcquire);
            mParentPanel.RegisterControlForGotoLocation(mLifetimeExprEdit, CanGotoAcquire);
            mParentPanel.RegisterControlForGotoLocation(mSemaphoreNameExprEdit, CanGotoAcquire);
            mParentPanel.RegisterControlForGotoLocation(mAutoReleaseCheckBox, CanGotoAcquire);
        }

        /// <summary>
        /// Returns false when the Operation value cannot be read as a number; otherwise the double
        /// is cast to int and compared with Acquire.
        /// </summary>
        private static bool CanGotoAcquire(StepCollection selectedSteps)
        {
            IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");

            double operationValue;
            if (!operationAccessor.TryGetValue(out operationValue))
                return false;

            return (int) operationValue == (int)SemaphoreSettingsPanel.SemaphoreOptions.Acquire;
        }

        /// <summary>
        /// Initializes the display of this user control.
        /// </summary>
        /// <param name="context">a PropertyObject containing the configuration of this step.</param>
        public void RefreshContents(PropertyObject context)
        {
            // Context is set only on the two expression boxes; the other controls are refreshed
            // through their property specifiers.
            mSemaphoreNameExprEdit.Context = context;
            mLifetimeExprEdit.Context = context;
            mSemaphoreNameExprEdit.RefreshControlValue();
            mLifetimeComboBox.RefreshControlValue();
            mLifetimeExprEdit.RefreshControlValue();
            mAutoReleaseCheckBox.RefreshControlValue();
            mTimeoutControl.RefreshContents(context);

            // Must follow the refresh calls, since it reads the selection and check state they
            // just loaded.
            UpdateLifetimeAndAutoReleaseState();
        }

        /// <summary>
        /// Both commit handlers rerun the same update so visibility and enabling track each user
        /// edit.
        /// </summary>
        private void mLifetimeComboBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateLifetimeAndAutoReleaseState();
        }

        private void mAutoReleaseCheckBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateLifetimeAndAutoReleaseState();
        }

		/// <summary>
		/// Derives the object reference row's visibility from the lifetime selection and the
		/// group's enabled state from the auto release check box.
		/// </summary>
		private void UpdateLifetimeAndAutoReleaseState()
		{
            if (mLifetimeComboBox.SelectedItemValue != null)
            {
                // When the selection equals the translated unknown-value text it is not a number,
                // so this string test comes before the double cast below.
                if (mLifetimeComboBox.SelectedItemValue.ToString() == Translator.Translate("UNKNOWN_VALUE"))
                {
                    mLifetimeExprEdit.Visible = false;
                }
                else
                {
                    // The boxed value is unboxed as double and truncated to int; only
                    // UseObjectReference shows the expression box.
                    mLifetimeExprEdit.Visible = (int) (double) mLifetimeComboBox.SelectedItemValue ==
                                                (int)SemaphoreSettingsPanel.LifetimeOptions.UseObjectReference;
                }

                // The label always follows the expression box so the two appear and hide together.
                mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
            }
            else
            {
                // With no selection both are hidden.
                mLifetimeExprEdit.Visible = false;
                mObjRefLabel.Visible = false;
            }
            // Only Checked enables the group; Unchecked and Indeterminate both disable it, so
            // lifetime settings stay locked for mixed selections.
            if (mAutoReleaseCheckBox.CheckState == CheckState.Checked)
            {
                mAutoReleaseGroupBox.Enabled = true;
            }
            else
            {
                mAutoReleaseGroupBox.Enabled = false;
            }
		}
    }
}
// ReSharper restore InconsistentNaming
