/*
 * Hosts the settings for a batch synchronization step whose operation is Enter: a section name
 * expression, a section type choice and timeout options. The parent StepSettingsPanel calls
 * Initialize to bind each control to a step property by name, RefreshContents when the context
 * changes, and RegisterControlForGotoLocation to link the controls to the panel's navigation.
 * Initialize must run first, because mParentPanel stays null until it does.
 */
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public partial class BatchSyncEnterUserControl : UserControl
	{
		#region Fields

		/// <summary>
		/// Null until Initialize; the Translator property and goto registration both go through it.
		/// </summary>
		StepSettingsPanel mParentPanel;
		TSExprTextBox mSectNameExprEdit;
		TSLabel mSectNameLabel;
		TSLabel mSectTypeLabel;
		TSLabel mDescriptionLabel;
		TSComboBox mSectTypeComboBox;
		TimeoutControl mTimeoutControl;

		#endregion

		#region Member Data

		ITranslator Translator
		{
			get { return mParentPanel.Translator; }
		}

		public TSExprTextBox SectNameExprEdit
		{
			get { return mSectNameExprEdit; }
		}

        #endregion

        #region Enumeration

        /// <summary>
        /// These numbers are what the combo box items carry as doubles; None is never inserted as
        /// an item, so only the other three can be picked.
        /// </summary>
        public enum BatchSyncType
        {
            None = 0,
            Serial = 1,
            Parallel = 2,
            OneThreadOnly = 3,
        }

        #endregion

        #region Constructor

        public BatchSyncEnterUserControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		public void Initialize(StepSettingsPanel parentPanel)
		{
            // Must be assigned before the Translator read below, which dereferences the parent
            // panel.
            mParentPanel = parentPanel;

            mSectTypeComboBox.Items.Insert(-1, "SECT_TYPE_SERIAL", -1, (double)BatchSyncType.Serial);
            mSectTypeComboBox.Items.Insert(-1, "SECT_TYPE_PARALLEL", -1, (double)BatchSyncType.Parallel);
            mSectTypeComboBox.Items.Insert(-1, "SECT_TYPE_ONE", -1, (double)BatchSyncType.OneThreadOnly);
            // Runs after all three inserts so each item is covered by the localization.
            mSectTypeComboBox.Localize(mParentPanel.ResourceStringCategory);

			mSectNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SectionNameExpr");

            mSectTypeComboBox.PropertySpecifier = new BatchSyncSettingsPanel.ComboBoxPropertySpecifier("SectionType", Translator, typeof(BatchSyncType), (double)BatchSyncType.Serial);

            mTimeoutControl.Initialize(PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutEnabled"), 
                                       PropertyObjectCollectionBase.GetPropertySpecifier("TimeoutExpr"),
                                       PropertyObjectCollectionBase.GetPropertySpecifier("ErrorOnTimeout"));

            mSectNameExprEdit.RequiredTypes = 4;
            mSectNameExprEdit.ErrorCheck = ErrorCheck.ERROR_CHK_BROKEN_OR_VALUE;
		}

		/// <summary>
		/// Call this method before StepSettingsPanel::RefreshContents()
		/// </summary>
		/// <param name="context">Current context object.</param>
		public void RefreshContents(PropertyObject context)
		{
			// Context is set before the refresh so the expression is shown against the new
			// context.
			mSectNameExprEdit.Context = context;
            mSectNameExprEdit.RefreshControlValue();

            mSectTypeComboBox.RefreshControlValue();

            mTimeoutControl.RefreshContents(context);
		}

        public void RegisterControlForGotoLocation()
        {
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, CanGotoEnter);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, CanGotoEnter);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, CanGotoEnter);
            mParentPanel.RegisterControlForGotoLocation(mSectTypeComboBox, CanGotoEnter);
            mParentPanel.RegisterControlForGotoLocation(mSectNameExprEdit, CanGotoEnter);
        }

        bool CanGotoEnter(StepCollection selectedSteps)
        {
            double operation;
            IPropertyValueAccessor propertyAccessor = selectedSteps.GetPropertyAccessor("Operation");
            // If Operation cannot be read as a number for the selected steps, the control is not a
            // goto target; otherwise the double is truncated to int before comparing with Enter.
            if (propertyAccessor.TryGetValue(out operation))
            {
                return (int)operation == (int)BatchSyncSettingsPanel.BatchSyncOptions.Enter;
            }
            return false;
        }
        #endregion
    }
}
