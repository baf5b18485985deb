/*
 * Hosts the settings for a batch synchronization step whose operation is Exit: a section name
 * expression and timeout options, with no section type choice. Initialize stores the parent panel
 * and binds each control to a step property by name; RefreshContents pushes a new context into the
 * controls; RegisterControlForGotoLocation links four controls to the panel's navigation, gated by
 * an Exit check on the selected steps. Initialize must run first, since mParentPanel is null until
 * then.
 */
using System.Windows.Forms;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public partial class BatchSyncExitUserControl : UserControl
	{
		#region Fields

		/// <summary>
		/// Null until Initialize; used by Translator and goto registration.
		/// </summary>
		StepSettingsPanel mParentPanel;
		TSExprTextBox mSectNameExprEdit;
		TSLabel mSectNameLabel;
		TSLabel mDescriptionLabel;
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

        #region Constructor

        public BatchSyncExitUserControl()
		{
			InitializeComponent();
		}

		#endregion

		#region Public Methods

		public void Initialize(StepSettingsPanel parentPanel)
		{
            mParentPanel = parentPanel;

            mSectNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("SectionNameExpr");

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
			// Set before RefreshControlValue so the displayed expression reflects the new context.
			mSectNameExprEdit.Context = context;
            mSectNameExprEdit.RefreshControlValue();
            mTimeoutControl.RefreshContents(context);
		}

        public void RegisterControlForGotoLocation()
        {
            // All four controls share CanGotoExit, so navigation reaches them only when the
            // selected steps are Exit operations.
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutEnabledCheckBox, CanGotoExit);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutErrorCheckBox, CanGotoExit);
            mParentPanel.RegisterControlForGotoLocation(mTimeoutControl.TimeoutExprEdit, CanGotoExit);
            mParentPanel.RegisterControlForGotoLocation(mSectNameExprEdit, CanGotoExit);
        }

        bool CanGotoExit(StepCollection selectedSteps)
        {
            double operation;
            IPropertyValueAccessor propertyAccessor = selectedSteps.GetPropertyAccessor("Operation");
            // An unreadable Operation yields false; a readable value is truncated to int and
            // compared with Exit.
            if (propertyAccessor.TryGetValue(out operation))
            {
                return (int)operation == (int)BatchSyncSettingsPanel.BatchSyncOptions.Exit;
            }
            return false;
        }
        #endregion
    }
}
