/*
 * Edits the create settings of a rendezvous step: name or reference expression, already-exists
 * expression, lifetime choice, lifetime reference expression and thread count expression.
 * Initialize must run first, because Engine, Translator, the combo box items and every property
 * specifier depend on the parent panel it stores. RefreshContents then gives the expression boxes
 * a property context and reloads each control's value. After a refresh or a committed combo box
 * choice, the lifetime reference box and its label are shown only when object reference is
 * selected. RegisterControlForGotoLocation gates all five controls on the selected steps'
 * operation being Create.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public partial class RendezvousCreateUserControl : UserControl
    {
        /// <summary>
        /// Numeric values the combo box carries as doubles; the list order differs from the numeric
        /// order, since SameAsExecution (3) is inserted before UseObjectReference (2).
        /// </summary>
        public enum LifetimeOptions
        {
            SameAsSequence  = 0,
            SameAsThread    = 1,
            UseObjectReference = 2,
            SameAsExecution = 3
        }

        /// <summary>
        /// Assigned only in Initialize; Engine and Translator dereference it, so reading either
        /// before Initialize throws a NullReferenceException.
        /// </summary>
        NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel mParentPanel;

        NationalInstruments.TestStand.Interop.API.Engine Engine
        {
            get { return mParentPanel.Engine; }
        }

        NationalInstruments.TestStand.SeqEdit.Support.ITranslator Translator
        {
            get { return mParentPanel.Translator; }
        }

        public RendezvousCreateUserControl()
        {
            InitializeComponent();
        }

        public void Initialize(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel parentPanel)
        {
            mParentPanel = parentPanel;

            // Each item's text is a resource key translated by the Localize call after these
            // inserts, and its last argument is the value later read back through
            // SelectedItemValue.
            mLifetimeComboBox.Items.Insert(-1, "SAME_SEQUENCE", -1, (double)RendezvousCreateUserControl.LifetimeOptions.SameAsSequence);
            mLifetimeComboBox.Items.Insert(-1, "SAME_THREAD", -1, (double)RendezvousCreateUserControl.LifetimeOptions.SameAsThread);
            mLifetimeComboBox.Items.Insert(-1, "SAME_EXEC", -1, (double)RendezvousCreateUserControl.LifetimeOptions.SameAsExecution);
            mLifetimeComboBox.Items.Insert(-1, "USE_OBJ_REF", -1, (double)RendezvousCreateUserControl.LifetimeOptions.UseObjectReference);
            mLifetimeComboBox.Localize(mParentPanel.ResourceStringCategory);

            mRenNameExprEdit.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
            mAlreadyExistsExprEdit.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
            // The lifetime combo box gets a specifier built for the LifetimeOptions enum, while
            // each expression box uses a specifier looked up by property name.
            mLifetimeComboBox.PropertySpecifier = new RendezvousSettingsPanel.ComboBoxPropertySpecifier("Lifetime", Translator, typeof(LifetimeOptions), (double)LifetimeOptions.SameAsExecution);
            mLifetimeExprEdit.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("LifetimeRefExpr");
            mNumThreadsExprEdit.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("RendezvousCountExpr");

            // Each expression box validates by evaluating its expression and checking the result
            // type against its RequiredTypes value.
            mRenNameExprEdit.RequiredTypes = 4;
            mRenNameExprEdit.ErrorCheck = ErrorCheck.EvaluateAndCheckType;

            mLifetimeExprEdit.RequiredTypes = (int)PropertyValueTypeFlags.PropValTypeFlag_Reference;
            mLifetimeExprEdit.ErrorCheck = ErrorCheck.EvaluateAndCheckType;

            mAlreadyExistsExprEdit.RequiredTypes = 1;
            mAlreadyExistsExprEdit.ErrorCheck = ErrorCheck.EvaluateAndCheckType;

            mNumThreadsExprEdit.RequiredTypes = 2;
            mNumThreadsExprEdit.ErrorCheck = ErrorCheck.EvaluateAndCheckType;
        }

        /// <summary>
        /// Only the four expression boxes receive the new context; the combo box is refreshed
        /// without one here. Visibility is updated last so it reflects the lifetime value just
        /// reloaded.
        /// </summary>
        public void RefreshContents(PropertyObject context)
        {
            mRenNameExprEdit.Context = context;
            mAlreadyExistsExprEdit.Context = context;
            mLifetimeExprEdit.Context = context;
            mNumThreadsExprEdit.Context = context;
            mRenNameExprEdit.RefreshControlValue();
            mAlreadyExistsExprEdit.RefreshControlValue();
            mLifetimeComboBox.RefreshControlValue();
            mLifetimeExprEdit.RefreshControlValue();
            mNumThreadsExprEdit.RefreshControlValue();

            UpdateLifetimeVisibility();
        }

        public TSExprTextBox RenNameExprEdit
        {
            get
            {
                return mRenNameExprEdit;
            }
        }

        private void mLifetimeComboBox_CommittedValue(object sender, EventArgs e)
        {
            UpdateLifetimeVisibility();
        }

        /// <summary>
        /// Worked cases: a selected value of 2.0 casts to UseObjectReference and shows the box; 3.0
        /// hides it; null hides both the box and its label.
        /// </summary>
        private void UpdateLifetimeVisibility()
        {
            if (mLifetimeComboBox.SelectedItemValue != null)
            {
                // This string comparison runs before the cast to double, which would fail if the
                // selected value were not numeric.
                if (mLifetimeComboBox.SelectedItemValue.ToString() == Translator.Translate("UNKNOWN_VALUE"))
                    mLifetimeExprEdit.Visible = false;
                else
                    mLifetimeExprEdit.Visible = (LifetimeOptions)(double)mLifetimeComboBox.SelectedItemValue == LifetimeOptions.UseObjectReference;

                // The label always mirrors the expression box, in both branches.
                mObjRefLabel.Visible = mLifetimeExprEdit.Visible;
            }
            else
            {
                mLifetimeExprEdit.Visible = false;
                mObjRefLabel.Visible = false;
            }
        }

        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(mLifetimeComboBox, new PropertyLocationTable.BoolDelegate(CanGotoCreate));
            mParentPanel.RegisterControlForGotoLocation(mLifetimeExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoCreate));
            mParentPanel.RegisterControlForGotoLocation(mRenNameExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoCreate));
            mParentPanel.RegisterControlForGotoLocation(mAlreadyExistsExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoCreate));
            mParentPanel.RegisterControlForGotoLocation(mNumThreadsExprEdit, new PropertyLocationTable.BoolDelegate(CanGotoCreate));
        }

        /// <summary>
        /// Returns false when Operation can't be read as a double; otherwise the value is truncated
        /// to int and compared with Create, so 1.0 and 1.9 compare alike.
        /// </summary>
        private bool CanGotoCreate(StepCollection selectedSteps)
        {
            IPropertyValueAccessor accessor = selectedSteps.GetPropertyAccessor("Operation");

            double value;
            return accessor.TryGetValue<double>(out value) && (int)value == (int)RendezvousSettingsPanel.RendezvousOptions.Create;
        }
    }
}
