using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.TSUtils;
using System.Globalization;

#pragma warning disable 108
namespace NationalInstruments.TestStand.StepTypeControls
{
	public class NumLimitUserControl : System.Windows.Forms.UserControl, ISupportsGotoChild, ISupportsFindLocation
	{
		public enum DataTypes
		{
			Numeric,
			String,
			Boolean
		}

		private enum LimitProperties
		{
			Low,
			High,
			Nominal
		}

		public enum RowIds
		{
			CompType = 0,
			ThresholdType,
			NominalValue,
			Low,
			High,
			Units,
			NumFormat
		}

		public enum NumFormats
		{
			Real,
			Integer,
			UnsignedInteger,
			Hexadecimal,
			Octal,
			Binary,
			Default,
			Custom
		}

		public Engine Engine
		{
			get
			{
				return ((TSContainer)mParentPanel).Engine;
			}
		}

		public ITranslator Translator
		{
			get
			{
				return ((TSContainer)mParentPanel).Translator;
			}
		}

		public StepSettingsPanel ParentPanel
		{
			set
			{
				mParentPanel = value;
			}
		}

        #region Standard Comparison Types, String Literals, and Encapsulation

        // used for indexed access to members of the ComparisonTypes collection
        private ComparisonTypes mComparisonTypes = null;

		// used for indexed access to members of the ComparisonTypes collection
		public ComparisonTypes ComparisonTypesCollection
		{
			get
			{
				return mComparisonTypes;
			}
		}
        // used for indexed access to members of the ThresholdTypes collection
        private ThresholdTypes mThresholdTypes = null;

        // used for indexed access to members of the ThresholdTypes collection
        public ThresholdTypes ThresholdTypesCollection
        {
            get
            {
                return mThresholdTypes;
            }
        }

        // resource sections used to translate the strings of this control
        private const string RESOURCE_MODULE_OBJ = "NUMERIC_LIMIT_STEP_TYPE";
        private const string ERR_DESCR = "ERR_DESCR";

        // value of the "Custom" numeric format item
        private const string CustomItemValue = "<NI_Custom_Value>";

        // suffixes of the resource tags holding the short name and the comment of a scale or unit
        private const string AbbrevSuffix = "_ABBREV";
        private const string CommentSuffix = "_COMMENT";

        // index of the first unit category in the units menu
        private const int StartUnitsCategory = 3;

        #endregion


        #region Name of parameters that we are creating controls for

        // these are the names of the parameters the controls will be bound to
        private string mCompTypePath = null;
        private string mCompTypeExprPath = null;
        private string mUseCompTypeExprPath = null;
        private string mThresholdTypePath = null;
        private string mThresholdTypeExprPath = null;
        private string mUseThresholdTypeExprPath = null;
        private string mNominalValuePath = null;
        private string mNominalValueExprPath = null;
        private string mUseNominalValueExprPath = null;
        private string mLowLimitPath = null;
        private string mLowLimitExprPath = null;
        private string mUseLowLimitExprPath = null;
        private string mHighLimitPath = null;
        private string mHighLimitExprPath = null;
        private string mUseHighLimitExprPath = null;
        private string mUnitsPath = null;

        private const string CompTypePath = "Comp";
        private const string CompTypeExprPath = "CompExpr";
        private const string UseCompTypeExprPath = "UseCompExpr";
        private const string ThresholdTypePath = "Limits.ThresholdType";
        private const string ThresholdTypeExprPath = "Limits.ThresholdTypeExpr";
        private const string UseThresholdTypeExprPath = "Limits.UseThresholdTypeExpr";
        private const string NominalValuePath = "Limits.Nominal";
        private const string NominalValueExprPath = "Limits.NominalExpr";
        private const string UseNominalValueExprPath = "Limits.UseNominalExpr";
        private const string LowLimitPath = "Limits.Low";
        private const string LowLimitExprPath = "Limits.LowExpr";
        private const string UseLowLimitExprPath = "Limits.UseLowExpr";
        private const string HighLimitPath = "Limits.High";
        private const string HighLimitExprPath = "Limits.HighExpr";
        private const string UseHighLimitExprPath = "Limits.UseHighExpr";
        private const string UnitsPath = "Result.Units";
        private const string ResultNumPath = "Result.Numeric";
        private const string MeasIndexPath = "Result.Measurement[%index].";
        private const string UnitsAlonePath = "Units";

        private const string numLimitDataPath = "Result.Numeric";
        private const string multiNumDataPath = "Data";

        #endregion


		#region Fields

		bool mMultipleNum = false;

		bool mIsEQThresholdCompType = false;

		// Constants for the field and member names.
		private string CompTypeLabel;
		private string ThresholdTypeLabel;
		private string NominalValueLabel;
		private string LowLabel;
		private string HighLabel;
        private string LowerThresholdLabel;
        private string UpperThresholdLabel;
		private string UnitsLabel;
		private string NumFormatLabel;

		// The Step Settings Panel hosting this control
		private StepSettingsPanel mParentPanel = null;

		private PropertyListPropertyPanelManager mPropertyListManager = null;

		private TSToolTip mDescToolTip = null;
		private TextBox mDescTextBox = null;


		PropertyPanelControl mLimitsPropPanelControl;

		ThresholdTypeCellBinder mThresholdTypeCellBinder = null;
		UnitsCellBinder mUnitsCellBinder = null;
		LimitPropertyCellBinder mNominalValueCellBinder = null;
		LimitPropertyCellBinder mLowCellBinder = null;
		LimitPropertyCellBinder mHighCellBinder = null;
		CompTypeCellBinder mCompTypeCellBinder = null;
		VariableComboBoxPropertyPanelCellBinder mNumFormatCellBinder = null;

		ContextMenu mScaleContextMenu = null;
		ContextMenu mUnitsContextMenu = null;
		ArrayList mUnitMenuItems = new ArrayList();
		ArrayList mScaleMenuItems = new ArrayList();
		int mLastScaleIndex = -1;
		int mLastUnitIndex = -1;
		bool mUseScaleShortName = false;
		bool mUseUnitShortName = false;
		string mCustomUnits;
		bool mLowLimitEnabled = true;
		bool mHighLimitEnabled = true;

		TSErrorProvider mErrorProvider = null;
		bool mReadOnly = false;

        // This panel is needed in case of a multipleNum numeric limit step type. Because a multipleNum can have
        // standard proeprties (Comparison, Limits, etc.) AND an array of measurements: Result.Measurement[%index]
        // the following panel is needed so that the user selects the measurement from this panel and the other properties are
        // displayed in this panel.
        PropertyArrayPropertyPanelManager mLeftControlPanelManager = null;

		private System.ComponentModel.Container components = null;
		#endregion

		#region Construction/Initialization/Destruction

		// This control will always be added to a Container, i.e. the Step Settings Panel
		public NumLimitUserControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		// Clean up any resources being used.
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.mDescTextBox = new System.Windows.Forms.TextBox();
			this.mScaleContextMenu = new System.Windows.Forms.ContextMenu();
			this.mUnitsContextMenu = new System.Windows.Forms.ContextMenu();
			this.mLimitsPropPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
			this.SuspendLayout();
			// 
			// mDescTextBox
			// 
			this.mDescTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mDescTextBox.Location = new System.Drawing.Point(0, 109);
			this.mDescTextBox.Name = "mDescTextBox";
			this.mDescTextBox.ReadOnly = true;
			this.mDescTextBox.Size = new System.Drawing.Size(455, 20);
			this.mDescTextBox.TabIndex = 1;

			this.mScaleContextMenu.Popup += new System.EventHandler(scaleContextMenu_popup);
			this.mUnitsContextMenu.Popup += new System.EventHandler(unitsContextMenu_Popup);

			// 
			// mLimitsPropPanelControl
			// 
			this.mLimitsPropPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.mLimitsPropPanelControl.BackColor = System.Drawing.SystemColors.Window;
			this.mLimitsPropPanelControl.Location = new System.Drawing.Point(0, 0);
			this.mLimitsPropPanelControl.Name = "mLimitsPropPanelControl";
			this.mLimitsPropPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
			this.mLimitsPropPanelControl.Size = new System.Drawing.Size(455, 102);
			this.mLimitsPropPanelControl.TabIndex = 0;
			// 
			// NumLimitUserControl
			// 
			this.Controls.Add(this.mDescTextBox);
			this.Controls.Add(this.mLimitsPropPanelControl);
			this.DoubleBuffered = true;
			this.Name = "NumLimitUserControl";
			this.Size = new System.Drawing.Size(455, 130);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		// initializes any control or member that would require a PropertyObject
		public void Initialize(StepSettingsPanel parentPanel, bool multiple,
			IPropertySource propertySource, PropertyArrayPropertyPanelManager leftControlPanelManager)
		{
			mErrorProvider = new TSErrorProvider();
			if (mErrorProvider != null)
			{
				mErrorProvider.Initialize(((TSContainer)parentPanel).Translator);
				mErrorProvider.SetIconPadding(this.mDescTextBox, 2);
				mErrorProvider.SetIconAlignment(this.mDescTextBox, System.Windows.Forms.ErrorIconAlignment.MiddleRight);
			}

			mMultipleNum = multiple;

			// ParentPanel is set before any Engine or Translator access below, because both are
			// read through mParentPanel.
			ParentPanel = parentPanel;
			// Initialize the PropertyList manager
			mLimitsPropPanelControl.HierarchicalView = false;
			mLimitsPropPanelControl.Resize+=new EventHandler(LimitsPropPanelControl_Resize);
			mPropertyListManager = new PropertyListPropertyPanelManager(mLimitsPropPanelControl);
			mPropertyListManager.RootData = new PropertyListRootData(this.PropertyListManager);

			// if the property source was passed in use it as the property source for the 
			// property list manager 
			if (propertySource != null)
			{
				mPropertyListManager.PropertySource = propertySource;
			}

            // if the left contrule panel manager was passed in use it to maintain the pointer.
            if (leftControlPanelManager != null)
            {
                mLeftControlPanelManager = leftControlPanelManager;
            }

			InitLabels();
			// Paths must be set before the property specifiers are built, because those specifiers
			// copy the path strings at construction.
			InitPropertiesPaths(multiple);

		    // CompType
			IPropertySpecifier compTypePropertySpecifier = new ValueOrExprPropertySpecifier(Engine, mCompTypePath, mCompTypeExprPath,
				mUseCompTypeExprPath, DataTypes.String, mMultipleNum);
			mCompTypeCellBinder = new CompTypeCellBinder(compTypePropertySpecifier, Translator.Translate ("EDIT_COMPARISON", RESOURCE_MODULE_OBJ));
			// Comparison and threshold type cells accept type code 4 and limit cells accept type
			// code 2. Both are passed to Engine.NewEvaluationTypes unchanged.
			mCompTypeCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(4);
			mCompTypeCellBinder.ExprTextBoxProperties.EvaluationArgs.AllowEmpty = false;
			mCompTypeCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.InvalidRuntimeToken;
			PopulateCompTypeComboBox();
			mCompTypeCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(ComparisonType_ControlCreated);
			mCompTypeCellBinder.PropertyPanelControl = mLimitsPropPanelControl;


			// ThresholdType
            IPropertySpecifier thresholdTypePropertySpecifier = new ValueOrExprPropertySpecifier(Engine, mThresholdTypePath, mThresholdTypeExprPath,
                mUseThresholdTypeExprPath, DataTypes.String, mMultipleNum);
            mThresholdTypeCellBinder = new ThresholdTypeCellBinder(thresholdTypePropertySpecifier, Translator.Translate("EDIT_THRESHOLD_TYPE", RESOURCE_MODULE_OBJ));
			mThresholdTypeCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(4);
			mThresholdTypeCellBinder.ExprTextBoxProperties.EvaluationArgs.AllowEmpty = false;
			mThresholdTypeCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.InvalidRuntimeToken;
			PopulateThresholdTypeComboBox();
            mThresholdTypeCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(ThresholdType_ControlCreated);
			mThresholdTypeCellBinder.PropertyPanelControl = mLimitsPropPanelControl;


			//NominalValue
			IPropertySpecifier nominalValuePropertySpecifier = new ValueOrExprPropertySpecifier(Engine, mNominalValuePath, mNominalValueExprPath,
                    mUseNominalValueExprPath, DataTypes.Numeric, mMultipleNum);
            mNominalValueCellBinder = new LimitPropertyCellBinder(this, RowIds.NominalValue, nominalValuePropertySpecifier,
                Translator.Translate("EDIT_NOMINAL_VALUE", RESOURCE_MODULE_OBJ));
			mNominalValueCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(2);
			mNominalValueCellBinder.ExprTextBoxProperties.EvaluationArgs.AllowEmpty = false;
			mNominalValueCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.InvalidRuntimeToken;
			mNominalValueCellBinder.ExprTextBoxProperties.DisplayFormattedValue = true;
			mNominalValueCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(NominalValue_ControlCreated);
			mNominalValueCellBinder.PropertyPanelControl = mLimitsPropPanelControl;


			// LowLimit
			IPropertySpecifier lowLimitPropertySpecifier = new ValueOrExprPropertySpecifier(Engine, mLowLimitPath, mLowLimitExprPath,
				mUseLowLimitExprPath, DataTypes.Numeric, mMultipleNum);
			mLowCellBinder = new LimitPropertyCellBinder(this, RowIds.Low, lowLimitPropertySpecifier, Translator.Translate("EDIT_LOW_LIMIT", RESOURCE_MODULE_OBJ));
			mLowCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(2);
			mLowCellBinder.ExprTextBoxProperties.EvaluationArgs.AllowEmpty = false;
			mLowCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.InvalidRuntimeToken;
			mLowCellBinder.ExprTextBoxProperties.DisplayFormattedValue = true;
			mLowCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(LowLimit_ControlCreated);
			mLowCellBinder.PropertyPanelControl = mLimitsPropPanelControl;


			// HighLimit
			IPropertySpecifier highLimitPropertySpecifier = new ValueOrExprPropertySpecifier(Engine, mHighLimitPath, mHighLimitExprPath,
				mUseHighLimitExprPath, DataTypes.Numeric, mMultipleNum);
			mHighCellBinder = new LimitPropertyCellBinder(this, RowIds.High, highLimitPropertySpecifier, Translator.Translate("EDIT_HIGH_LIMIT", RESOURCE_MODULE_OBJ));
			mHighCellBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(2);
			mHighCellBinder.ExprTextBoxProperties.EvaluationArgs.AllowEmpty = false;
			mHighCellBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = NationalInstruments.TestStand.Interop.UI.ErrorCheck.InvalidRuntimeToken;
			mHighCellBinder.ExprTextBoxProperties.DisplayFormattedValue = true;
			mHighCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(HighLimit_ControlCreated);
			mHighCellBinder.PropertyPanelControl = mLimitsPropPanelControl;


			// Units
			IPropertySpecifier unitsPropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(mUnitsPath, PropertyObjectElements.Value);
			mUnitsCellBinder = new UnitsCellBinder(unitsPropertySpecifier, Translator.Translate ("EDIT_UNITS", RESOURCE_MODULE_OBJ), this);
			mUnitsCellBinder.HighlightNonDefaultValues = false;
			mUnitsCellBinder.Elements = new DragonNet.TIWElementArgs(0, 1, 2);
			mUnitsCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(Units_ControlCreated);
			mUnitsCellBinder.PropertyPanelControl = mLimitsPropPanelControl;


			// NumFormat
			IPropertySpecifier numFormatPropertySpecifier = new NumFormatPropertySpecifier(this, mNominalValuePath, mLowLimitPath, mHighLimitPath, mMultipleNum);
			mNumFormatCellBinder = new VariableComboBoxPropertyPanelCellBinder(numFormatPropertySpecifier, Translator.Translate("EDIT_NUM_FORMAT", RESOURCE_MODULE_OBJ));
			mNumFormatCellBinder.Elements = new DragonNet.TIWElementArgs(0, 1, 0);
			PopulateNumericFormatComboBox();
			mNumFormatCellBinder.ControlCreated += new PropertyPanelCellBinder.ControlCreatedEventHandler(NumFormat_ControlCreated);
			mNumFormatCellBinder.PropertyPanelControl = mLimitsPropPanelControl;

			// The comparison and threshold collections are created after the binders. No binder
			// code that runs here uses them.
			mComparisonTypes = new ComparisonTypes(Translator);
			mThresholdTypes = ThresholdTypes.GetInstance(Translator);

			ResizeColumns();
			InitializeScaleMenuStrings();
			BuildScaleMenu(mScaleContextMenu);

			InitializeUnitMenuStrings();
			BuildUnitsMenu(mUnitsContextMenu);



			// GetProperties is hooked last, so the first row build finds every binder and
			// collection in place.
			mPropertyListManager.GetProperties += new PropertyListPropertyPanelManager.GetPropertiesEventHandler(mNumLimitPanelManager_GetProperties);

			if (components == null) 
			{
				components = new System.ComponentModel.Container();
			}
			// The tooltip repeats the full sentence, which may not fit in the single-line box.
			mDescToolTip = new TSToolTip(mDescTextBox, components, new TSToolTip.QueryHasToolTipDelegate(mDesc_QueryHasToolTip));
			mDescToolTip.TopTextPadding = 0;
			mDescToolTip.BottomTextPadding = 0;
			mDescToolTip.HorizTextPadding = 0;
		}

		/// <summary>
		/// Rebuilds the grid rows. When a measurement list is attached but nothing is selected in
		/// it, the grid is left empty, because the rows would have no object to bind to.
		/// </summary>
		private void mNumLimitPanelManager_GetProperties(object sender, PropertyListPropertyPanelManager.GetPropertiesEventArgs e)
		{
			e.PropertyList.Clear();

			// Check to see if we need to build the multinumeric step type with a default PropertyPanel.
			bool buildAll = true;
			if ((mLeftControlPanelManager != null) && (mLeftControlPanelManager.SelectedObjectAccessor == null))
			{
				buildAll = false;
			}

			if (buildAll)
			{
				IPropertySource myPropertySource = mPropertyListManager.PropertySource;

				// get the comparison type
				string compTypeStr = mCompTypeCellBinder.GetRawText(myPropertySource);
				// The raw text is compared exactly against the quoted literal. An EQT chosen
				// through an expression, or written with other casing, shows ordinary Low and High
				// rows.
				bool isMultipointComp = (compTypeStr.Equals("\"EQT\""));

				mPropertyListManager.AddRow (CompTypeLabel, mCompTypeCellBinder, (int) RowIds.CompType);
				// Threshold Type and Nominal rows appear only when every selected object has all
				// six EQT properties. Otherwise, binding those rows would reference properties
				// that are missing.
				if (isMultipointComp && ContainsEQTProperties)
				{
					mPropertyListManager.AddRow (ThresholdTypeLabel, mThresholdTypeCellBinder, (int) RowIds.ThresholdType);
					// All three limit cells display using the low limit's numeric format.
					// NumFormatPropertySpecifier keeps nominal, low and high on the same format,
					// so the low limit stands for all three.
					mNominalValueCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
					mPropertyListManager.AddRow (NominalValueLabel, mNominalValueCellBinder, (int) RowIds.NominalValue);
				}
				mLowCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
				mPropertyListManager.AddRow (isMultipointComp ? LowerThresholdLabel : LowLabel, mLowCellBinder, (int) RowIds.Low);
				mHighCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
				mPropertyListManager.AddRow (isMultipointComp ? UpperThresholdLabel : HighLabel, mHighCellBinder, (int) RowIds.High);
				mPropertyListManager.AddRow (UnitsLabel, mUnitsCellBinder, (int) RowIds.Units);
				mPropertyListManager.AddRow (NumFormatLabel, mNumFormatCellBinder, (int) RowIds.NumFormat);
			}
		}

		/// <summary>
		/// True only when every selected object has the nominal and threshold-type properties,
		/// their expression forms and their use-expression flags. An empty selection yields true.
		/// The check repeats the lookups on each call, so its result follows the current selection.
		/// </summary>
		internal Boolean ContainsEQTProperties
		{
			get
			{
				Boolean containsEQTProperties = true;
				foreach (PropertyObject curObject in mPropertyListManager.PropertySource.SelectedObjects)
				{
					if (!curObject.Exists(mNominalValuePath, 0) ||
						!curObject.Exists(mNominalValueExprPath, 0) ||
						!curObject.Exists(mThresholdTypePath, 0) ||
						!curObject.Exists(mThresholdTypeExprPath, 0) ||
						!curObject.Exists(mUseNominalValueExprPath, 0) ||
						!curObject.Exists(mUseThresholdTypeExprPath, 0))
					{
						containsEQTProperties = false;
						break;
					}
				}
				return containsEQTProperties;
			}
		}

		// Initialize the strings used for the PropertyList labels
		// We cannot do this in the constructor because we need the Translator instance.
		private void InitLabels()
		{
			this.CompTypeLabel		= Translator.Translate("COMPARISON", RESOURCE_MODULE_OBJ);
			this.ThresholdTypeLabel	= Translator.Translate("THRESHOLD_TYPE", RESOURCE_MODULE_OBJ);
			this.NominalValueLabel	= Translator.Translate("NOMINAL_VALUE", RESOURCE_MODULE_OBJ);
			this.LowLabel			= Translator.Translate("LOW_LIMIT", RESOURCE_MODULE_OBJ);
			this.HighLabel			= Translator.Translate("HIGH_LIMIT", RESOURCE_MODULE_OBJ);
            this.LowerThresholdLabel = Translator.Translate("LOWER_THRESHOLD", RESOURCE_MODULE_OBJ);
            this.UpperThresholdLabel = Translator.Translate("UPPER_THRESHOLD", RESOURCE_MODULE_OBJ);
			this.UnitsLabel			= Translator.Translate("UNITS", RESOURCE_MODULE_OBJ);
			this.NumFormatLabel		= Translator.Translate("NUM_FORMAT", RESOURCE_MODULE_OBJ);
		}

		// set the property path strings.  These will either be array data or
		// limit step data
		private void InitPropertiesPaths(bool multiple)
		{
			mCompTypePath = CompTypePath;
			mCompTypeExprPath = CompTypeExprPath;
			mUseCompTypeExprPath = UseCompTypeExprPath;
			mThresholdTypePath = ThresholdTypePath;
			mThresholdTypeExprPath = ThresholdTypeExprPath;
			mUseThresholdTypeExprPath = UseThresholdTypeExprPath;
			mNominalValuePath = NominalValuePath;
			mNominalValueExprPath = NominalValueExprPath;
			mUseNominalValueExprPath = UseNominalValueExprPath;
			mLowLimitPath = LowLimitPath;
			mLowLimitExprPath = LowLimitExprPath;
			mUseLowLimitExprPath = UseLowLimitExprPath;
			mHighLimitPath = HighLimitPath;
			mHighLimitExprPath = HighLimitExprPath;
			mUseHighLimitExprPath = UseHighLimitExprPath;
			// For a multi-measurement step the units live on each measurement as "Units". For a
			// single step they live at "Result.Units". All limit paths are the same in both cases.
			if (multiple)
			{
				mUnitsPath = UnitsAlonePath;
			}
			else
			{
				mUnitsPath = UnitsPath;
			}
		}

		#endregion

		#region Support Methods

		// sets the style of the Comparison Type cell.  Called once only upon creation.
		private void PopulateCompTypeComboBox()
		{
			mCompTypeCellBinder.ExprTextBoxProperties.Style = ExpressionEditStyles.NoEditingOrList;
		}

		// returns the items of the Comparison Type combobox cell.
		internal ArrayList ComboBoxItemsForCompType
		{
			get
			{
				ArrayList comboBoxItems = new ArrayList();
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("EQ", RESOURCE_MODULE_OBJ), "\"EQ\""));
				if (this.ContainsEQTProperties)
				{
					comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("EQT", RESOURCE_MODULE_OBJ), "\"EQT\""));
				}
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("NE", RESOURCE_MODULE_OBJ), "\"NE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("GT", RESOURCE_MODULE_OBJ), "\"GT\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LT", RESOURCE_MODULE_OBJ), "\"LT\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("GE", RESOURCE_MODULE_OBJ), "\"GE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LE", RESOURCE_MODULE_OBJ), "\"LE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("GTLT", RESOURCE_MODULE_OBJ), "\"GTLT\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("GELE", RESOURCE_MODULE_OBJ), "\"GELE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("GELT", RESOURCE_MODULE_OBJ), "\"GELT\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("GTLE", RESOURCE_MODULE_OBJ), "\"GTLE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LTGT", RESOURCE_MODULE_OBJ), "\"LTGT\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LEGE", RESOURCE_MODULE_OBJ), "\"LEGE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LEGT", RESOURCE_MODULE_OBJ), "\"LEGT\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LTGE", RESOURCE_MODULE_OBJ), "\"LTGE\""));
				comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("LOG", RESOURCE_MODULE_OBJ), "\"LOG\""));
				return comboBoxItems;
			}
		}

		private void PopulateThresholdTypeComboBox()
		{
			mThresholdTypeCellBinder.ExprTextBoxProperties.Style = ExpressionEditStyles.NoEditingOrList;
			ArrayList comboBoxItems = new ArrayList();
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("THRESHOLD_TYPE_PERCENTAGE", RESOURCE_MODULE_OBJ), "\"PERCENTAGE\""));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("THRESHOLD_TYPE_PPM", RESOURCE_MODULE_OBJ), "\"PPM\""));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("THRESHOLD_TYPE_DELTA", RESOURCE_MODULE_OBJ), "\"DELTA\""));
			mThresholdTypeCellBinder.ExprTextBoxProperties.ComboBoxItems = comboBoxItems;
		}

		private void PopulateNumericFormatComboBox()
		{
			// Populate the ComboBox.
			// Note that the ComboBoxItems IList is read-only so we cannot simply Add one item at a time to it.
			ArrayList comboBoxItems = new ArrayList();
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("REAL", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Real)));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("INT", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Integer)));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("UINT", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.UnsignedInteger)));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("HEX", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Hexadecimal)));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("OCT", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Octal)));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("BIN", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Binary)));
			comboBoxItems.Add(new TSComboBoxItem(Translator.Translate("DEFAULT", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Default)));
			TSComboBoxItem customItem = new TSComboBoxItem(Translator.Translate("CUSTOM", RESOURCE_MODULE_OBJ), GetFormatRadixStr(NumFormats.Custom));
			customItem.HasSeparatorAbove = true;
			comboBoxItems.Add(customItem);
			mNumFormatCellBinder.ComboBoxProperties.ComboBoxItems = comboBoxItems;
			mNumFormatCellBinder.ComboBoxProperties.InvalidValueColor = System.Drawing.SystemColors.WindowText;
		}

		// sets the accessibility of the cells based on whether the StepTypeEditManager is ReadOnly
		public void RefreshAppearance()
		{
			RefreshReadOnlyState();
		}

		// controls should honor the edit manager read only state automatically
		private void RefreshReadOnlyState()
		{
			ReadOnly = mParentPanel.SelectedSteps.EditManager.ReadOnly;
		}

		// refresh all the data in the control.  This method is called when the step is
		// selected or things may have changed and the controls need to be refreshed.
		public void RefreshContents(PropertyObject context)
		{
			RefreshReadOnlyState();


            // Skip refreshing the limits if a multipleNum is used and there is no selected
            // element in the list box.
            bool doRefresh = true;
			if ((mLeftControlPanelManager != null) && (mLeftControlPanelManager.SelectedObjectAccessor == null))
			{
				doRefresh = false;
			}

			// The comparison items are refreshed even when the grid is not, so the EQT entry
			// follows the selection.
			mCompTypeCellBinder.ExprTextBoxProperties.ComboBoxItems = this.ComboBoxItemsForCompType;
			if (doRefresh)
			{
				mHighCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
				mLowCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
				mNominalValueCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
				mDescTextBox.Text = GetLogicalSentence();

				// The limit formats and the sentence are set before the context, so the grid
				// paints with the current format on its first draw.
				mLimitsPropPanelControl.Context = context;

				ValidateAll();
			}
			else
			{
				// With no measurement selected, the sentence and any error icon are cleared, and
				// the box is widened back over the space the icon used.
				mDescTextBox.Text = "";
				if (mErrorProvider != null)
				{
					mErrorProvider.SetError(mDescTextBox, "", true);
					mDescTextBox.Width = mLimitsPropPanelControl.Width;
				}
			}

			// invoke a repaint so the column headers get the latest refresh
			mPropertyListManager.Refresh();
			mLimitsPropPanelControl.Refresh();
		}

		public PropertyListPropertyPanelManager PropertyListManager
		{
			get
			{
				return mPropertyListManager;
			}
		}

		public PropertyPanelControl LimitsPropertyPanelControl
		{
			get
			{
				return mLimitsPropPanelControl;
			}
		}

		public ContextMenu ScaleContextMenu
		{
			get
			{
				return mScaleContextMenu;
			}
		}
		public ContextMenu UnitsContextMenu
		{
			get
			{
				return mUnitsContextMenu;
			}
		}

		public PropertyPanelControl LimitsPropPanelControl
		{
			get
			{
				return mLimitsPropPanelControl;
			}
		}

		// When the read only state of this control changes, things that know about
		// the read only state of this control are updated.
		public bool ReadOnly
		{
			get
			{
				return mReadOnly;
			}

			set
			{
				mReadOnly = value;
				mLimitsPropPanelControl.ReadOnly = value;
			}
		}

		private void LimitsPropPanelControl_Resize(object sender, EventArgs e)
		{
			ResizeColumns();
		}

        // resize the columns of the list box control
        private void ResizeColumns()
		{
			const int PROP_COL_PAD = 4;
			const int MIN_VAL_COL_WIDTH = 80;

			int clientWidth = mLimitsPropPanelControl.ClientRectangle.Width;

			int propColWidth = 0;

			Size requiredSize = TextRenderer.MeasureText(Translator.Translate("COMPARISON", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("NOMINAL_VALUE", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("LOW_LIMIT", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("HIGH_LIMIT", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("LOWER_THRESHOLD", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("UPPER_THRESHOLD", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("UNITS", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}
			requiredSize = TextRenderer.MeasureText(Translator.Translate("NUM_FORMAT", RESOURCE_MODULE_OBJ), this.Font);
			if (requiredSize.Width > propColWidth)
			{
				propColWidth = requiredSize.Width;
			}

			mLimitsPropPanelControl.Columns[0].Width = propColWidth + PROP_COL_PAD;
			mLimitsPropPanelControl.Columns[1].Width = clientWidth - (propColWidth + 2 * PROP_COL_PAD) > MIN_VAL_COL_WIDTH ?
				clientWidth - (propColWidth + 2 * PROP_COL_PAD) : MIN_VAL_COL_WIDTH;
		}

		// Event handlers

		private void ComparisonType_ControlCreated(object sender, ControlCreatedEventArgs e)
		{
			TSExprTextBox comparisonTypeExprTextBox = e.Control as TSExprTextBox;
			comparisonTypeExprTextBox.CommittedValue += new EventHandler(CompType_CommittedValue);
			comparisonTypeExprTextBox.CheckExpressionEvent += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_CheckExpressionEventHandler(comparisonTypeExprTextBox_CheckExpressionEvent);
		}

		/// <summary>
		/// Rejects a quoted literal that is not one of the offered comparisons, compared without
		/// regard to case. Expressions that are not literals pass through unchanged, since they are
		/// evaluated at run time.
		/// </summary>
		private void comparisonTypeExprTextBox_CheckExpressionEvent(object sender, NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_CheckExpressionEvent e)
		{
			TSExprTextBox exprTextBox = sender as TSExprTextBox;

			// An existing parse error is left as reported, and only a clean parse gets the extra
			// literal check.
			if (e.errorCode == TSError.TS_Err_NoError)
			{
				// Emit an error if the entered expression is a string literal and it is 
				// not one of the existing combobox entries.
				ExpressionWrapper expr = new ExpressionWrapper (Engine, 1);
				expr.Text = exprTextBox.Text;
				if (expr.IsStringLiteral())
				{
					bool validStringLiteral = false;
					for (int i=0; i < exprTextBox.ComboBoxItems.Count; i++)
					{
						if (exprTextBox.ComboBoxItems[i].Value.Equals(exprTextBox.Text, StringComparison.OrdinalIgnoreCase))
						{
							validStringLiteral = true;
							break;
						}
					}
					if (!validStringLiteral)
					{
						e.errorCode = NationalInstruments.TestStand.Interop.API.TSError.TS_UserError_ExpressionKeywordEnumItemInvalid;
						e.errorStartPosition = 0;
						// The whole text is marked as the error span.
						e.errorEndPosition = exprTextBox.Text.Length;
						e.errorDescription = Translator.Translate("NUM_LIMIT_INVALID_COMP_TYPE_CONSTANT", ERR_DESCR);
					}
				}
			}
		}

		private void ThresholdType_ControlCreated (object sender, ControlCreatedEventArgs e)
		{
			TSExprTextBox thresholdTypeExprTextBox = e.Control as TSExprTextBox;
			thresholdTypeExprTextBox.CommittedValue += new EventHandler(ThresholdType_CommittedValue);
			thresholdTypeExprTextBox.CheckExpressionEvent += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_CheckExpressionEventHandler(ThresholdTypeExprTextBox_CheckExpressionEvent);
		}

		private void ThresholdTypeExprTextBox_CheckExpressionEvent(object sender, NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_CheckExpressionEvent e)
		{
			TSExprTextBox exprTextBox = sender as TSExprTextBox;

			if (e.errorCode == TSError.TS_Err_NoError)
			{
				// Emit an error if the entered expression is a string literal and it is 
				// not one of the existing combobox entries.
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = exprTextBox.Text;
				if (expr.IsStringLiteral())
				{
					bool validStringLiteral = false;
					for (int i = 0; i < exprTextBox.ComboBoxItems.Count; i++)
					{
						if (exprTextBox.ComboBoxItems[i].Value.Equals(exprTextBox.Text, StringComparison.OrdinalIgnoreCase))
						{
							validStringLiteral = true;
							break;
						}
					}
					if (!validStringLiteral)
					{
						e.errorCode = NationalInstruments.TestStand.Interop.API.TSError.TS_UserError_ExpressionKeywordEnumItemInvalid;
						e.errorStartPosition = 0;
						e.errorEndPosition = exprTextBox.Text.Length;
						e.errorDescription = Translator.Translate("NUM_LIMIT_INVALID_THRESHOLD_TYPE_CONSTANT", ERR_DESCR);
					}
				}
			}
		}

		private void NominalValue_ControlCreated(object sender, ControlCreatedEventArgs e)
		{
			TSExprTextBox exprTextBox = e.Control as TSExprTextBox;
			exprTextBox.CommittedValue += new EventHandler(NominalValue_CommittedValue);
		}

		private void LowLimit_ControlCreated(object sender, ControlCreatedEventArgs e)
		{
			TSExprTextBox exprTextBox = e.Control as TSExprTextBox;
			exprTextBox.CommittedValue += new EventHandler(LowLimit_CommittedValue);
		}

		private void HighLimit_ControlCreated(object sender, ControlCreatedEventArgs e)
		{
			TSExprTextBox exprTextBox = e.Control as TSExprTextBox;
			exprTextBox.CommittedValue += new EventHandler(HighLimit_CommittedValue);
		}

		private void Units_ControlCreated(object sender, ControlCreatedEventArgs e)
		{
		}

		private void NumFormat_ControlCreated(object sender, ControlCreatedEventArgs e)
		{
			TSComboBox combobox = e.Control as TSComboBox;
			combobox.CommittedValue += new EventHandler(NumFormat_CommittedValue);
			combobox.CommittingValue += new CancelEventHandler(NumFormat_CommittingValue);
		}

		/// <summary>
		/// The sentence is rebuilt first, because it updates the limit-enabled flags that the
		/// repaint reads. A switch into or out of EQT changes which rows exist, so the rows are
		/// rebuilt with a delayed refresh. Otherwise a repaint is enough.
		/// </summary>
		private void CompType_CommittedValue(object sender, EventArgs e)
		{
			mDescTextBox.Text = GetLogicalSentence();
			IPropertySource myPropertySource = mPropertyListManager.PropertySource;
			string compTypeStr = mCompTypeCellBinder.GetRawText(myPropertySource);
			bool isMultipointComp = (compTypeStr.Equals("\"EQT\""));
			if (isMultipointComp == mIsEQThresholdCompType)
			{
				mLimitsPropPanelControl.Invalidate();
				// If the multipoint threshold properties are not present, refresh the property list manager.
				if (isMultipointComp && (mPropertyListManager.FindRow((int) RowIds.ThresholdType) == null))
				{
					mPropertyListManager.DelayRefresh();
				}
			}
			else
			{
				mPropertyListManager.DelayRefresh();
				mIsEQThresholdCompType = isMultipointComp;
			}

			if (mMultipleNum && (mLeftControlPanelManager != null))
			{
				mLeftControlPanelManager.PropertyPanelControl.Invalidate();
			}
			ValidateAll();
		}

		private void ThresholdType_CommittedValue(object sender, EventArgs e)
		{
			mDescTextBox.Text = GetLogicalSentence();
			IPropertySource myPropertySource = mPropertyListManager.PropertySource;
			string thresholdTypeStr = mThresholdTypeCellBinder.GetRawText(myPropertySource);
			mLimitsPropPanelControl.Invalidate();
			if (mMultipleNum && (mLeftControlPanelManager != null))
			{
				mLeftControlPanelManager.PropertyPanelControl.Invalidate();
			}
		}

		private void NominalValue_CommittedValue(object sender, EventArgs e)
		{
			mDescTextBox.Text = GetLogicalSentence();
			if (mMultipleNum && (mLeftControlPanelManager != null))
			{
				mLeftControlPanelManager.PropertyPanelControl.Invalidate();
			}
			ValidateAll();
		}

		private void LowLimit_CommittedValue(object sender, EventArgs e)
		{
			mDescTextBox.Text = GetLogicalSentence();
			if (mMultipleNum && (mLeftControlPanelManager != null))
			{
				mLeftControlPanelManager.PropertyPanelControl.Invalidate();
			}
			ValidateAll();
		}

		private void HighLimit_CommittedValue(object sender, EventArgs e)
		{
			mDescTextBox.Text = GetLogicalSentence();
			if (mMultipleNum && (mLeftControlPanelManager != null))
			{
				mLeftControlPanelManager.PropertyPanelControl.Invalidate();
			}
			ValidateAll();
		}

		private void NumFormat_CommittedValue(object sender, EventArgs e)
		{
			TSComboBox numFormatComboBox = sender as TSComboBox;
			mHighCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
			mLowCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
			mNominalValueCellBinder.ExprTextBoxProperties.NumericFormat = GetLowLimitNumFormat();
			mDescTextBox.Text = GetLogicalSentence();

			// The Custom item is the only one with a separator above it. After a commit, its value
			// is reset to the marker string, so the combo box shows "Custom" next time instead of
			// matching a real format string.
			if (numFormatComboBox.SelectedItem.HasSeparatorAbove)
			{
				// Reset the "Custom" item's value to the real custom numeric format
				// so that next time the user displays this entry it will have the correct
				// item name highlighted.
				numFormatComboBox.SelectedItem.Value = CustomItemValue;
				numFormatComboBox.RefreshControlValue();
			}

			mLimitsPropPanelControl.Invalidate();
			if (mMultipleNum && (mLeftControlPanelManager != null))
			{
				mLeftControlPanelManager.PropertyPanelControl.Invalidate();
			}

			ValidateAll();
		}

		/// <summary>
		/// Runs before the format is stored. For Custom, the format dialog is shown first, and
		/// closing it cancels the commit. In every case the commit is cancelled if the user
		/// declines the warning about limit values the new format would change.
		/// </summary>
		private void NumFormat_CommittingValue(object sender, CancelEventArgs e)
		{
			TSComboBox numFormatComboBox = sender as TSComboBox;
			string numFormat = "";

			if (numFormatComboBox.SelectedItem.HasSeparatorAbove)
			{
				bool validFormat;
				if (!ShowNumFormatDialog(numFormatComboBox, out validFormat))
				{
					e.Cancel = true;
					return ;
				}
				numFormat = numFormatComboBox.SelectedItem.Value as string;
			}
			else
			{
				numFormat = numFormatComboBox.SelectedValue as string;
			}

			e.Cancel = !ValidateNumFormatChange(numFormat);
		}

		/// <summary>
		/// The tooltip is offered anywhere inside the description box, with the box as the area to
		/// fit.
		/// </summary>
		private bool mDesc_QueryHasToolTip (System.Drawing.Point location, out System.Drawing.Rectangle areaToFit, out string tipText, out TSToolTip.TSToolTipFlags toolTipFlags)
		{
			areaToFit = new System.Drawing.Rectangle (0, 0, 0, 0);
			tipText = "";
			toolTipFlags = 0;

			if (mDescTextBox.ClientRectangle.Contains (location))
			{
				areaToFit = mDescTextBox.ClientRectangle;
				tipText = mDescTextBox.Text;
				return true;
			}

			return false;
		}

		#endregion

		//properties
		#region Low Limit Numeric Format Utilities

		// get the value of the low limit numeric format property
		protected string GetLowLimitNumFormat()
		{
			IPropertySource propSource = mPropertyListManager.PropertySource;
			IPropertySpecifier limitNumFormatSpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(mLowLimitPath, PropertyObjectElements.NumericFormat);
			return propSource.GetPropertyAccessor(limitNumFormatSpecifier).Value as string;
		}

		#endregion

		#region custom numeric format display 
		/// <summary>
		/// Maps a format choice to the value stored on the limits. Custom returns a marker that the
		/// commit handlers recognize, and Default returns an empty string.
		/// </summary>
		internal static string GetFormatRadixStr(NumFormats format)
		{
			switch (format)
			{
				case NumFormats.Binary:
				{
					return "%#b";
				}
				case NumFormats.Octal:
				{
					return "%#o";
				}
				case NumFormats.Hexadecimal:
				{
					return "%#x";
				}
				case NumFormats.Integer:
				{
					return "%i";
				}
				case NumFormats.UnsignedInteger:
				{
					return "%u";
				}
				case NumFormats.Real:
				{
					return "%f";
				}
				case NumFormats.Custom:
				{
					return CustomItemValue;
				}
				default:
				{
					return string.Empty;
				}
			}
		}

		/// <summary>
		/// Opens the engine's numeric format editor, starting from the low limit's format. Returns
		/// true only when the user accepts, and then stores the chosen format as the Custom item's
		/// value.
		/// </summary>
		public bool ShowNumFormatDialog(TSComboBox numFormatComboBox, out bool validFormat)
		{
			string title = Translator.Translate("NUM_FORMAT", RESOURCE_MODULE_OBJ);
			string numFormat = GetLowLimitNumFormat();
			
			// A constant low limit is preferred as the preview value, then a constant high limit.
			// If neither is found, 1.5 is used.
			double limitValue = 1.5;
			
			// The low limit is checked before the high limit.
			if (!IsLimitConstant(true, out limitValue))
			{
				if (!IsLimitConstant(false, out limitValue))
				{
					limitValue = 1.5;	// this is an arbitrary value to cause default %f display to show %f.5
				}
			}

			if (Engine.DisplayEditNumericFormatDialogEx(title, ref numFormat, out validFormat, 1, limitValue))
			{
				numFormatComboBox.SelectedItem.Value = numFormat;
				return true;
			}
			return false;
		}

		/// <summary>
		/// Reads the use-expression flag for the limit. A missing flag is read as true. A value is
		/// returned only in the branch shown below, and limitValue is 0 whenever false is returned.
		/// </summary>
		private bool IsLimitConstant(bool low, out double limitValue)
		{
			string limitPath;
			string useLimitExprPath;
			if (low)
			{
				limitPath = mLowLimitPath;
				useLimitExprPath = mUseLowLimitExprPath;
			}
			else
			{
				limitPath = mHighLimitPath;
				useLimitExprPath = mUseHighLimitExprPath;
			}

			IPropertySource propSource = mPropertyListManager.PropertySource;
			IPropertySpecifier limitExprSpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(useLimitExprPath, PropertyObjectElements.Value);
			object val = propSource.GetPropertyAccessor(limitExprSpecifier).Value;
			bool useExpr = true;
			if (val != null)
				useExpr = (bool)val;

			if (!useExpr)
			{
				// try getting the limit value itself
				IPropertySpecifier limitSpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(limitPath, PropertyObjectElements.Value);
				object valDouble = propSource.GetPropertyAccessor(limitSpecifier).Value;
				if (valDouble != null)
				{
					// we got a valid double value, use it to pick an initial format
					limitValue = (double)valDouble;
					return true;
				}
				else
				{
					// if we didn't get the value it means the limit was non-constant
					limitValue = 0;
					return false;
				}
			}
			else
			{
				limitValue = 0;
				return false;
			}
		}
		#endregion

		#region Logical Sentence Methods

		// returns constructed sentence based on CompType
		private string GetLogicalSentence()
		{
			string retVal = String.Empty;
			mLowLimitEnabled = true;
			mHighLimitEnabled = true;

			IPropertySource myPropertySource = mPropertyListManager.PropertySource;
			ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
			string compTypeStr = mCompTypeCellBinder.GetRawText(myPropertySource);
			expr.Text = compTypeStr; 
			bool typeExists = false;
			// FindByConstantString expects the quoted form, such as "\"GT\"". When nothing
			// matches, typeExists stays false and no sentence is built.
			ComparisonType compType = mComparisonTypes.FindByConstantString (compTypeStr, ref typeExists);

			bool useExpr = typeExists;
			if (useExpr)
			{
				if (!expr.IsStringLiteral())
				{
					// A sentence is only built for a literal comparison type.
					useExpr = false;
				}
				else if (!this.ContainsEQTProperties && (compType.m_numLimits == 3))
				{
					// A threshold comparison needs the threshold step properties.
					useExpr = false;
				}
			}

			if (useExpr)
			{
				string lowSide = String.Empty;
				string highSide = String.Empty;


				if (compType.m_numLimits != 3)
				{
					lowSide = mLowCellBinder.GetText(myPropertySource);
					// Cell text is localized, for example "1,5" under some locales. It is
					// delocalized before the literal check, so a localized decimal separator still
					// counts as numeric.
					expr.Text = Engine.DelocalizeExpression(lowSide, DecimalPointLocalizationOptions.NumericFormat);
					if (!expr.IsNumericLiteral())
					{
						// A limit given as an expression is shown by its label instead of its
						// text, keeping the sentence readable.
						lowSide = Translator.Translate ("LOW_LIMIT", RESOURCE_MODULE_OBJ);
					}
					highSide = mHighCellBinder.GetText(myPropertySource);
					expr.Text = Engine.DelocalizeExpression(highSide, DecimalPointLocalizationOptions.NumericFormat);
					if (!expr.IsNumericLiteral())
					{
						highSide = Translator.Translate ("HIGH_LIMIT", RESOURCE_MODULE_OBJ);
					}
				}
				switch (compType.m_numLimits)
				{
					case 0:
					{
						retVal = compType.m_description;
						// LOG compares nothing, so both limit cells are disabled.
						mLowLimitEnabled = false;
						mHighLimitEnabled = false;
						break;
					}

					case 1:
					{
						retVal = compType.m_description + " " + compType.m_cond1 + " " + lowSide;
						// Single-limit comparisons use only the low cell, so the high cell is
						// disabled.
						mHighLimitEnabled = false;
						break;
					}

					case 2:
					{
						retVal = compType.m_description + " " + compType.m_cond1 + " " + lowSide + " " +
							compType.m_andOrLabel + " " + compType.m_cond2 + " " + highSide;
						break;
					}
					case 3:
					{
						// The threshold comparison builds its sentence from the nominal value and the thresholds
						retVal = GetLogicalSentenceForLimitThresholdComparisonType(compType);
						break;
					}
				}
			}
			return retVal;
		}

		// used to return the sentence constructed from user specified values like nominal value
		// and threshold. This is used for creating a more useful logical sentense in the case of
		// the threshold comparison type.
		private string GetLogicalSentenceForLimitThresholdComparisonType(ComparisonType compType)
		{
			string retVal = string.Empty;
			IPropertySource myPropertySource = mPropertyListManager.PropertySource;
			ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
			string thresholdTypeStr = mThresholdTypeCellBinder.GetRawText(myPropertySource);
			expr.Text = thresholdTypeStr;
			if (expr.IsStringLiteral())
			{
				bool typeExists = false;
				ThresholdType threshold = mThresholdTypes.FindByConstantString(thresholdTypeStr, ref typeExists);
				if (typeExists)
				{
					double nominalValue = 0;
					double thresholdValue = 0;
					double highLimitValue = 0;
					string lowSide = string.Empty;
					string highSide = string.Empty;

					// Getting Nominal Value
					string nominal = mNominalValueCellBinder.GetText(myPropertySource);
					expr.Text = Engine.DelocalizeExpression(nominal, DecimalPointLocalizationOptions.NumericFormat);
					bool isValidNominalValue = expr.IsNumericLiteral();
					if (isValidNominalValue)
					{
						nominalValue = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
					}
					// A non-literal nominal is left at 0 and counts as non-negative, so the
					// formula then shows "-" for the lower side.
					bool isNominalValueNegative = (nominalValue < 0);

					// Getting Lower Threshold Value
					string low = mLowCellBinder.GetText(myPropertySource);
					expr.Text = Engine.DelocalizeExpression(low, DecimalPointLocalizationOptions.NumericFormat);
					bool isValidThresholdValue = expr.IsNumericLiteral();
					if (isValidThresholdValue)
					{
						thresholdValue = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
					}

					// Getting Upper Threshold Value
					string high = mHighCellBinder.GetText(myPropertySource);
					expr.Text = Engine.DelocalizeExpression(high, DecimalPointLocalizationOptions.NumericFormat);
					bool isValidHighThresholdValue = expr.IsNumericLiteral();
					if (isValidHighThresholdValue)
					{
						highLimitValue = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
					}

					// Getting Expression Value
					if (isValidNominalValue && isValidThresholdValue)
					{
						double tempLowThreshold = threshold.GetThresholdLimit(nominalValue, thresholdValue, true);
						// The computed limit is formatted with the invariant culture, then
						// localized and evaluated again. This lets GetFormattedValue apply the
						// panel's numeric format, so the sentence shows the limit as the user will
						// see it.
						expr.Text = Engine.LocalizeExpression(tempLowThreshold.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
						PropertyObject representativeValue = expr.Expression.Evaluate(null, 0);
						lowSide = representativeValue.GetFormattedValue(string.Empty,
							4096, this.GetLowLimitNumFormat(), false, string.Empty);
					}
					else
					{
						lowSide = threshold.GetLogicalSentenceForThresholdType(Translator, true, isNominalValueNegative);
					}
					if (isValidNominalValue && isValidHighThresholdValue)
					{
						double tempHighThreshold = threshold.GetThresholdLimit(nominalValue, highLimitValue, false);
						expr.Text = Engine.LocalizeExpression(tempHighThreshold.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
						PropertyObject representativeValue = expr.Expression.Evaluate(null, 0);
						highSide = representativeValue.GetFormattedValue(string.Empty,
							4096, this.GetLowLimitNumFormat(), false, string.Empty);
					}
					else
					{
						highSide = threshold.GetLogicalSentenceForThresholdType(Translator, false, isNominalValueNegative);
					}
					retVal = compType.m_description + " " + compType.m_cond1 + " " + lowSide + " " +
						compType.m_andOrLabel + " " + compType.m_cond2 + " " + highSide;
				}
			}
			return retVal;
		}

		#endregion

		#region Validation Methods

		/// <summary>
		/// Runs the never-pass check over every selected step and shows all messages together in
		/// one error icon on the description box.
		/// </summary>
		private void ValidateAll()
		{
			string stepErrorDesc = string.Empty;

			foreach (Step curStep in mParentPanel.SelectedSteps)
			{
				ValidateStep(curStep, ref stepErrorDesc, mMultipleNum);
			}

			// valid error provider must be set & show the error or no error

			if (mErrorProvider != null)
			{
				if (!string.IsNullOrEmpty(stepErrorDesc))
				{
					// The box is narrowed by 22 pixels to make room for the error icon at its
					// right edge.
					mDescTextBox.Width = mLimitsPropPanelControl.Width - 22;
				}
				else
				{
					mDescTextBox.Width = mLimitsPropPanelControl.Width;
				}
				mErrorProvider.SetError(mDescTextBox, stepErrorDesc, true);
			}
		}

		// Validate the specified step and append the error message for any invalid measurements to stepErrorDesc.
		private void ValidateStep(Step step, ref string stepErrorDesc, bool multiple)
		{
			// Cast the input step to a PropertyObject.
			PropertyObject curStepObj = step as PropertyObject;

			// Validate the measurements of this step.  If it is not multiple, then it is just
			// the step itself.  If it is a multinumeric step, then we need to validate
			// the selected Result.Measurement[] elements.
			if (multiple)
			{
				PropertyObject measurementArray = curStepObj.GetPropertyObject("Result.Measurement", 0);

				foreach (int i in mLeftControlPanelManager.PropertyPanelControl.SelectedRows)
				{
					// Get a hold of the individual measurement.
					PropertyObject curObject = measurementArray.GetPropertyObjectByOffset(i, 0);
					ValidateMeasurement(curObject, ref stepErrorDesc, step.Name, curObject.Name);
				}
			}
			else
			{
				ValidateMeasurement(curStepObj, ref stepErrorDesc, step.Name, "");
			}
		}

		// Validates the specified step and appends any error message to stepErrorDesc.
		private void ValidateMeasurement(PropertyObject measurement, ref string measErrorDesc, string stepName, string measName)
		{
			// Get the comparison type, low limit value, and high limit value of the measurement.
			bool compTypeAvail = false;
			bool lowValueAvail = false;
			bool highValueAvail = false;

			string compType;
			compTypeAvail = GetCompTypeValue(measurement, out compType);

			double lowLimit;
			lowValueAvail = GetLowLimitValue(measurement, out lowLimit);

			double highLimit;
			highValueAvail = GetHighLimitValue(measurement, out highLimit);

			// if all values are available then we can try the validation otherwise ignore it.
			if (compTypeAvail && lowValueAvail && highValueAvail)
			{
				// Now that we have all the information, lets validate.
				string compTypeLBString = "";
				bool measurementIsValid = ValidateLimitRelationship(lowLimit, highLimit, compType, ref compTypeLBString);
				if (!measurementIsValid)
				{
					// Add an appropriate entry to the error message.
					if (measErrorDesc.Length != 0)
						measErrorDesc = measErrorDesc + "\n";

					measErrorDesc = measErrorDesc + Translator.Translate("STEP_NAME", RESOURCE_MODULE_OBJ) + stepName + "\n";
					if (mMultipleNum)
					{
						measErrorDesc = measErrorDesc + Translator.Translate("MEAS_NAME", "NI_MULTINUMERIC_STEP_TYPE") + measName + "\n";
					}

					// This code adds the limit values to the error mesage.
					string localizedLow = Engine.LocalizeExpression(lowLimit.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
					string localizedHigh = Engine.LocalizeExpression(highLimit.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
					measErrorDesc = measErrorDesc + Translator.Translate("TEST_WOULD_NEVER_PASS", RESOURCE_MODULE_OBJ) + "\n" +
						Translator.Translate("COMP_TYPE", RESOURCE_MODULE_OBJ) + compTypeLBString + " -- " +
						Translator.Translate("LOW_LIMIT_COLON", RESOURCE_MODULE_OBJ) + localizedLow + " -- " +
						Translator.Translate("HIGH_LIMIT_COLON", RESOURCE_MODULE_OBJ) + localizedHigh;
				}
			}
		}

		/// <summary>
		/// Returns false only when the comparison expression is in use and is not an unescapable
		/// string literal. compType is then empty. The plain property value counts as valid.
		/// </summary>
		private bool GetCompTypeValue(PropertyObject curObject, out string compType)
		{
			bool valid = true;
			bool useCompExpr = curObject.GetValBoolean(mUseCompTypeExprPath, 0);
			if (useCompExpr)
			{
				string comparisonExpression = curObject.GetValString(mCompTypeExprPath, 0);
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = comparisonExpression;
				valid = expr.IsStringLiteralAndCanUnescape();
				if (valid)
				{
					compType = expr.Expression.Evaluate(null, 0).GetValString("", 0);
				}
				else
				{
					compType = string.Empty;
				}
			}
			else
			{
				// Determine the comparison type currently selected.
				compType = curObject.GetValString(mCompTypePath, 0);
			}
			return valid;
		}

		private bool GetThresholdTypeValue(PropertyObject curObject, out string thresholdType)
		{
			bool valid = true;
			bool useExpr = curObject.GetValBoolean(mUseThresholdTypeExprPath, 0);
			if (useExpr)
			{
				string thresholdTypeExpression = curObject.GetValString(mThresholdTypeExprPath, 0);
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = thresholdTypeExpression;
				valid = expr.IsStringLiteralAndCanUnescape();
				if (valid)
				{
					thresholdType = expr.Expression.Evaluate(null, 0).GetValString("", 0);
				}
				else
				{
					thresholdType = string.Empty;
				}
			}
			else
			{
				thresholdType = curObject.GetValString(mCompTypePath, 0);
			}
			return valid;
		}

		/// <summary>
		/// Returns false when the nominal expression is in use and is not a numeric literal, and
		/// nominalValue is then 0.
		/// </summary>
		private bool GetNominalLimitValue(PropertyObject curObject, out double nominalValue)
		{
			bool valid = true;
			bool useNominalExpr = curObject.GetValBoolean(mUseNominalValueExprPath, 0);
			if (useNominalExpr)
			{
				string nominalValueExpression = curObject.GetValString(mNominalValueExprPath, 0);
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = nominalValueExpression;
				valid = expr.IsNumericLiteral();
				if (valid)
				{
					nominalValue = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
				}
				else
				{
					// We don't want to see the previous value when we have a new invalid value.
					nominalValue = 0;
				}
			}
			else
			{
				nominalValue = curObject.GetValNumber(mLowLimitPath, 0);
			}
			return valid;
		}

		/// <summary>
		/// Returns false when the low limit expression is in use and is not a numeric literal.
		/// lowLimit is then 0, so a stale value never reaches the check.
		/// </summary>
		private bool GetLowLimitValue(PropertyObject curObject, out double lowLimit)
		{
			bool valid = true;
			// Check if the low limit value is a valid numeric literal
			bool useLowExpr = curObject.GetValBoolean(mUseLowLimitExprPath, 0);


			if (useLowExpr)
			{
				string lowLimitExpression = curObject.GetValString(mLowLimitExprPath, 0);
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = lowLimitExpression;
				valid = expr.IsNumericLiteral();
				if (valid)
				{
					lowLimit = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
				}
				else
				{
					// We don't want to see the previous value when we have a new invalid value.
					lowLimit = 0;
				}
			}
			else
			{
				lowLimit = curObject.GetValNumber(mLowLimitPath, 0);
			}
			return valid;
		}

		/// <summary>
		/// Same as GetLowLimitValue for the high limit.
		/// </summary>
		private bool GetHighLimitValue(PropertyObject curObject, out double highLimit)
		{
			bool valid = true;
			// Check if the high limit value is a valid numeric literal
			bool useHighExpr = curObject.GetValBoolean(mUseHighLimitExprPath, 0);
			if (useHighExpr)
			{
				string highLimitExpression = curObject.GetValString(mHighLimitExprPath, 0);
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = highLimitExpression;
				valid = expr.IsNumericLiteral();
 				if (valid)
				{
					highLimit = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
				}
				else
				{
					highLimit = 0;
				}
			}
			else
			{
				highLimit = curObject.GetValNumber(mHighLimitPath, 0);
			}

			return valid;
		}

		// Validates a given measurement.  If the measurement is invalid, a description of the error
		// is appended to stepErrorDesc.
		// The method assumes that any expression flags and step properties that change what value is used
		// are correct in what they currently tell us.  
		private bool ValidateMeasLimitRelationShip(PropertyObject curMeasObj,
			bool compTypeFromProp, bool lowFromProp, bool highFromProp,
			string compType, double lowLimit, double highLimit, 
			ref string stepErrorDesc, bool addStepNameToMessage, string stepName, string measName, bool multiple, bool addMeasNameToMessage)
		{
			if (compTypeFromProp)
			{
				// Determine the comparison type currently selected.
				string compTypeExpr = curMeasObj.GetValString(NumLimitUserControl.CompTypeExprPath, 0);
				if (compTypeExpr.Length == 0)
				{
					compType = curMeasObj.GetValString(mCompTypePath, 0);
				}
				else
				{
					// An expression is used, so there is nothing to validate.
					return true;
				}

			}
			if (lowFromProp)
			{
				// Check if the low limit value is a valid double
				string lowLimitExpression = curMeasObj.GetValString(mLowLimitExprPath, 0);
				// If Low Limit Value is given in the simple mode
				if (lowLimitExpression.Length == 0)
				{
					lowLimit = curMeasObj.GetValNumber(mLowLimitPath, 0);
				}
				else
				{
					// An expression is used, so there is nothing to validate.
					return true;
				}
			}
			if (highFromProp)
			{
				// Check if the high limit value is a valid double
				string highLimitExpression = curMeasObj.GetValString(mHighLimitExprPath, 0);

				// If high Limit Value is given in the simple mode
				if (highLimitExpression.Length == 0)
				{
					highLimit = curMeasObj.GetValNumber(mHighLimitPath, 0);
				}
				else
				{
					// An expression is used, so there is nothing to validate.
					return true;
				}
			}

			string compTypeLBString = "";
			bool measurementIsValid = ValidateLimitRelationship(lowLimit, highLimit, compType, ref compTypeLBString);
			if (!measurementIsValid)
			{
				// Add an appropriate entry to the error message.
				if (stepErrorDesc.Length != 0)
					stepErrorDesc = stepErrorDesc + "\n";
			
				if (addStepNameToMessage)
				{
					stepErrorDesc = stepErrorDesc + Translator.Translate ("STEP_NAME", RESOURCE_MODULE_OBJ) + stepName + "\n";
				}
				if (multiple)
				{
					if (addMeasNameToMessage)
					{
						stepErrorDesc = stepErrorDesc + Translator.Translate("MEAS_NAME", "NI_MULTINUMERIC_STEP_TYPE") + measName + "\n";
					}
				}

				// This code adds the limit values to the error mesage.
				string localizedLow = Engine.LocalizeExpression(lowLimit.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
				string localizedHigh = Engine.LocalizeExpression(highLimit.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
				stepErrorDesc = stepErrorDesc + Translator.Translate ("TEST_WOULD_NEVER_PASS", RESOURCE_MODULE_OBJ) + "\n" +
					Translator.Translate ("COMP_TYPE", RESOURCE_MODULE_OBJ) + compTypeLBString + " -- " +
					Translator.Translate ("LOW_LIMIT_COLON", RESOURCE_MODULE_OBJ) + localizedLow + " -- " +
					Translator.Translate ("HIGH_LIMIT_COLON", RESOURCE_MODULE_OBJ) + localizedHigh;
			}
			
			return measurementIsValid;
		}

        // Return whether the referenced comparison type has a valid relationship between
        // the low & high limits
        private bool ValidateLimitRelationship(double lowLimit, double highLimit, string compTypeStr, ref string compTypeLBString)
		{
			bool typeExists = false;
            ComparisonType compType = mComparisonTypes.FindByCompString(compTypeStr, ref typeExists);
			if (typeExists)
			{
				compTypeLBString = compType.m_listBoxString;
				// Check the relationship between the lower and upper limits.
				if (compType.m_numLimits < 2)
				{
					return true;
				}
				else if(compType.m_compType.Equals("GTLT") || compType.m_compType.Equals("GELT") || 
					compType.m_compType.Equals("GTLE"))
				{
					return (highLimit > lowLimit);
				}
				else if(compType.m_compType.Equals("GELE"))
				{
					return (highLimit >= lowLimit);
				}
				else if(compType.m_compType.Equals("EQT"))
				{
					return (-lowLimit <= highLimit);
				}
			}
			return true;
		}

		/// <summary>
		/// Collects warnings from every selected step into one dialog. The return is true when
		/// there are no warnings or the user presses OK. The dialog wording is the stronger form
		/// when any step's limits would also never pass.
		/// </summary>
		private bool ValidateNumFormatChange(string numFormat)
		{
			bool isValid = true;
			string stepWarningMsg = "";
			for (int i = 0; i < mParentPanel.SelectedSteps.Count; i++)
			{
				string currStepWarningMsg = "";
				Step curStep = mParentPanel.SelectedSteps[i];
				bool tempValid = true;
				tempValid = ValidateStepNumFormatChange(curStep, ref currStepWarningMsg, numFormat);
				isValid &= tempValid;
				if (currStepWarningMsg.Length != 0)
				{
					if (stepWarningMsg.Length != 0)
						stepWarningMsg += "\n\n";
					stepWarningMsg += currStepWarningMsg;
				}
			}

			if (stepWarningMsg.Length != 0)
			{
				string warningMsgType = "";
				if (isValid)
				{
					warningMsgType = Translator.Translate("FORMAT_CHANGE_WARNING", RESOURCE_MODULE_OBJ);
				}
				else
				{
					warningMsgType = Translator.Translate("FORMAT_CHANGE_WARNING_EX", RESOURCE_MODULE_OBJ);
				}
				string warningTitle = Translator.Translate("WARNING", RESOURCE_MODULE_OBJ);
				DialogResult result = TSMessageBox.Show(Engine,  this, warningMsgType + "\n\n" + stepWarningMsg, warningTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
				return (result == DialogResult.OK);
			}
			else
			{
				return true;
			}
		}

		// Validates the step (or each measurement of the step for a multi-num step) to have its possible new numeric format
		// applied to the limit values.
		//
		// Parameters:
		//   curStep [in] - the current step with its measurements being validated.
		//   stepWarning [in, out] - a string containing the step name's warning message.  Only set if the step has a new error.
		//       This warning string is made up of the measMessage, which is the combination of the stepName and warnings
		//       for each measure in the step.
		//   numFormat [in] - the new numeric format used to format the limits.
		private bool ValidateStepNumFormatChange(Step curStep, ref string stepWarning, string numFormat)
		{

			// Cast the input step to a PropertyObject.
			PropertyObject curStepObj = curStep.AsPropertyObject();
			
			// Check whether we are in multi-num mode.
			if (mMultipleNum)
			{
				PropertyObject measurementArray = curStepObj.GetPropertyObject("Result.Measurement", 0);

				// Validate Measurements.
				bool currStepValid = true;
				foreach (int i in mLeftControlPanelManager.PropertyPanelControl.SelectedRows)
				{
					// If the format change was valid for all measurements, then this will be valid

					bool currMeasValid = true;

					// Get a hold of the individual measurement.
					PropertyObject curMeasObj = measurementArray.GetPropertyObjectByOffset(i, 0);

					string currMeasWarnMsg = "";
					currMeasValid = ValidateMeasNumFormatChange(ref curMeasObj, ref currMeasWarnMsg, numFormat, curStep.Name, curMeasObj.Name);
					currStepValid &= currMeasValid;
					if (stepWarning.Length != 0 && currMeasWarnMsg.Length != 0)
					{
						stepWarning += "\n\n";
					}
					stepWarning += currMeasWarnMsg;

				}
				return currStepValid;
			}
			else
			{
				// Not in multi-num mode
				return ValidateMeasNumFormatChange(ref curStepObj, ref stepWarning, numFormat, curStep.Name, "");
			}
		}

		// Validates the measurement to have its possible new numeric format applied to the limit values.
		//
		// Parameters:
		//   curMeasObj [in] - the current measurement being validated.
		//   measWarning [in, out] - a string containing the measurement's warning message.  Only set if the measurement has a new error.
		//   numFormat [in] - the new numeric format used to format the limits.
		private bool ValidateMeasNumFormatChange(ref PropertyObject curMeasObj, ref string measWarning, string numFormat, string stepName, string measName)
		{
			string compType;

			GetCompTypeValue(curMeasObj, out compType);
			bool isEQTCompType = (compType == "EQT");

			double nominalValueFormatted = 0;
			bool nominalValueIsDifferent = ContainsEQTProperties && !ValidateLimitNumFormat(LimitProperties.Nominal, ref curMeasObj, ref measWarning, numFormat, stepName, ref nominalValueFormatted, measName, isEQTCompType);

			double lowLimitFormatted = 0;
			bool lowLimitIsDifferent = !ValidateLimitNumFormat(LimitProperties.Low, ref curMeasObj, ref measWarning, numFormat, stepName, ref lowLimitFormatted, measName, isEQTCompType);

			double highLimitFormatted = 0;
			bool highLimitIsDifferent = !ValidateLimitNumFormat(LimitProperties.High, ref curMeasObj, ref measWarning, numFormat, stepName, ref highLimitFormatted, measName, isEQTCompType);

			// Final validation of comp vs. limits. This also checks and will alert the user if
			// the new format change caused the limits to reverse.
			return !(lowLimitIsDifferent || highLimitIsDifferent) || ValidateMeasLimitRelationShip(curMeasObj, true, !lowLimitIsDifferent, !highLimitIsDifferent,
				"", lowLimitFormatted, highLimitFormatted,
				ref measWarning, false, stepName, measName, mMultipleNum, false);
		}

		// Validates the limit to have its possible new numeric format applied to the limit values.
		private bool ValidateLimitNumFormat(LimitProperties limitProp, ref PropertyObject measObj, ref string measWarning, string numFormat, string stepName, ref double formattedLimitValue, string measName, bool isEQTCompType)
		{
			double val = 0;
			double valFormatted = 0;
			string limitPath = "";
			string limitExprPath = "";
			switch (limitProp)
			{
				case LimitProperties.Low:
					limitPath = mLowLimitPath;
					limitExprPath = mLowLimitExprPath;
					break;
				case LimitProperties.High:
					limitPath = mHighLimitPath;
					limitExprPath = mHighLimitExprPath;
					break;
				case LimitProperties.Nominal:
					limitPath = mNominalValuePath;
					limitExprPath = mNominalValueExprPath;
					break;
			}

			string curLimitExpression = measObj.GetValString(limitExprPath, 0);
			if (curLimitExpression.Length == 0)
			{
				val = measObj.GetValNumber(limitPath, 0);

				PropertyObject limitObj = measObj.GetPropertyObject(limitPath, 0);
				string origNumFormat = limitObj.NumericFormat;
				limitObj.NumericFormat = numFormat;
				string valStr = limitObj.GetFormattedValue("", 1, numFormat, false, "");
				ExpressionWrapper expr = new ExpressionWrapper(Engine, 1);
				expr.Text = valStr;
				limitObj.NumericFormat = origNumFormat;
				if (expr.IsNumericLiteral())
				{
					valFormatted = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
					if (valFormatted != val)
					{
						string localizedOrigVal = Engine.LocalizeExpression(val.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
						string localizedNewVal = Engine.LocalizeExpression(valFormatted.ToString(NumberFormatInfo.InvariantInfo), DecimalPointLocalizationOptions.NumericFormat);
						if (measWarning.Length == 0)
						{
							measWarning = Translator.Translate("STEP_NAME", RESOURCE_MODULE_OBJ) + stepName;
							if (mMultipleNum)
							{
								measWarning = measWarning + "\n" + measName;
							}
						}
						switch (limitProp)
						{
							case LimitProperties.Low:
								measWarning = measWarning + "\n" + Translator.Translate(isEQTCompType ? "LOWER_THRESHOLD_COLON" : "LOW_LIMIT_COLON", RESOURCE_MODULE_OBJ) + localizedOrigVal + " -- " +
									Translator.Translate("NEW_VALUE", RESOURCE_MODULE_OBJ) + localizedNewVal;
								break;
							case LimitProperties.High:
								measWarning = measWarning + "\n" + Translator.Translate(isEQTCompType ? "UPPER_THRESHOLD_COLON" : "HIGH_LIMIT_COLON", RESOURCE_MODULE_OBJ) + localizedOrigVal + " -- " +
									Translator.Translate("NEW_VALUE", RESOURCE_MODULE_OBJ) + localizedNewVal;
								break;
							case LimitProperties.Nominal:
								measWarning = measWarning + "\n" + Translator.Translate("NOMINAL_VALUE_COLON", RESOURCE_MODULE_OBJ) + localizedOrigVal + " -- " +
									Translator.Translate("NEW_VALUE", RESOURCE_MODULE_OBJ) + localizedNewVal;
								break;
						}
						formattedLimitValue = valFormatted;
						return false;
					}
				}
			}
			return true;
		}

		#endregion

		#region Units and Menu code

		// Initializes the scale menu items from the tags listed in the SCALE_CATEGORIES resource section.
		// Each tag names a scale; the optional tags with the _ABBREV and _COMMENT suffixes hold
		// its short name and its comment.
		private void InitializeScaleMenuStrings()
		{ 
			string menuString;
			ArrayList tagNames = new ArrayList();

			menuString = Translator.Translate("TAGS", "SCALE_CATEGORIES");
			menuString = menuString.Trim();
			GetScaleTags(menuString, tagNames);
			GetMenuItems("SCALE_CATEGORIES", -1, mScaleMenuItems, tagNames);
		}

		// initializes the list containing information about the unit categories
		private void InitializeUnitMenuStrings()
		{ 
			// The units menu starts with three fixed items: use short name at 0, a separator at 1,
			// and custom at 2. The first category submenu therefore goes at index 3, and each
			// later category takes the next index.
			int firstSubMenuIndex = StartUnitsCategory; // the first items in the unit menu are the short name, separator and custom items
			ArrayList categories = new ArrayList();
			
			object[] categoryTags = Engine.GetResourceSymbols("UNIT_CATEGORIES");
			categories.AddRange (categoryTags);

			foreach (string str in categories)
			{
				ArrayList tagNames = new ArrayList();

				categoryTags = Engine.GetResourceSymbols(str);
				tagNames.AddRange (categoryTags);
				GetMenuItems(str, firstSubMenuIndex, mUnitMenuItems, tagNames);
				firstSubMenuIndex++;
			}
		}
		
		/// <summary>
		/// tagsString is split on whitespace (Split(null)). A token is kept only if the resource
		/// lookup reports that it exists. Each kept tag is followed directly by its _ABBREV and
		/// _COMMENT tags when those exist. GetMenuItems relies on that order to skip them.
		/// </summary>
		private void GetScaleTags(string tagsString, ArrayList tagNames)
		{
			object found;
			string tagName;
			string[] strArray = tagsString.Split(null);
			// iterate through the split string array and search for acceptable member name tokens
			for (int i=0; i<strArray.Length; i++)
			{
				// The out value is a boolean telling whether the resource entry was found. The
				// returned string is not used here.
				Engine.GetResourceString("SCALE_CATEGORIES", strArray[i], strArray[i], out found);
				if ((bool)found)
				{
					tagNames.Add(strArray[i]);

					tagName = strArray[i] + NumLimitUserControl.AbbrevSuffix;
					Engine.GetResourceString("SCALE_CATEGORIES", tagName, tagName, out found);
					if ((bool)found)
					{
						tagNames.Add(tagName);
					}

					tagName = strArray[i] + NumLimitUserControl.CommentSuffix;
					Engine.GetResourceString("SCALE_CATEGORIES", tagName, tagName, out found);
					if ((bool)found)
					{
						tagNames.Add(tagName);
					}

				}
				
			}
		}
		
		/// <summary>
		/// Builds one menu-info entry per name tag. When a tag has _ABBREV or _COMMENT entries, j
		/// is advanced past them, because they sit right after the name tag in tagNames and must
		/// not become menu items of their own. Without an abbreviation, the short name equals the
		/// long name. subMenuIndex -1 marks scale entries, which have no category.
		/// </summary>
		private void GetMenuItems(string category, int subMenuIndex, ArrayList menuItems, ArrayList tagNames)
		{
			for (int j=0; j<tagNames.Count;j++)
			{
				object found;
				NumLimitUserControl.ScaleUnitMenuItem occMenuItem = new NumLimitUserControl.ScaleUnitMenuItem();
				// get the menu string item (also called the first member the the resource string
				if (subMenuIndex != -1)
				{
					string tagName; 
					tagName = (string)tagNames[j];
					occMenuItem.Category = Engine.GetResourceString("UNIT_CATEGORIES", category, category, out found);
					occMenuItem.SubMenuIndex = subMenuIndex;
					occMenuItem.Name = Engine.GetResourceString (category, tagName, tagName, out found);
					string member = tagName;
					member += NumLimitUserControl.AbbrevSuffix;
					member = Engine.GetResourceString(category, member, member, out found);
					if ((bool)found)
					{
						occMenuItem.ShortName = member;
						j++;
					}
					else
					{
						occMenuItem.ShortName = occMenuItem.Name;
					}
					member = tagName;
					member += NumLimitUserControl.CommentSuffix;
					member = Engine.GetResourceString(category, member, member, out found);
					if ((bool)found)
					{
						occMenuItem.Comment = member;
						j++;
					}

				}
				else
				{
					string tagName; 
					tagName = (string)tagNames[j];
					occMenuItem.Name = Engine.GetResourceString (category, tagName, tagName, out found);
					string member = tagName;
					member += NumLimitUserControl.AbbrevSuffix;
					member = Engine.GetResourceString(category, member, member, out found);
					if ((bool)found)
					{
						occMenuItem.ShortName = member;
						j++;
					}
					else
					{
						occMenuItem.ShortName = occMenuItem.Name;
					}
					member = tagName;
					member += NumLimitUserControl.CommentSuffix;
					member = Engine.GetResourceString(category, member, member, out found);
					if ((bool)found)
					{
						occMenuItem.Comment = member;
						j++;
					}

				}
				menuItems.Add (occMenuItem);
			}

		}

		public static void EnableScaleMenu(ContextMenu menu, bool enable)
		{
			foreach (MenuItem item in menu.MenuItems)
			{
				item.Enabled = enable;
			}
		}

		private void BuildScaleMenu(ContextMenu menu)
		{
			//There are three static items that come out of a hard-coded definition and not based on the resource

			NumLimitUserControl.NumLimitMenuItem shortMenu = new NumLimitUserControl.NumLimitMenuItem(Translator.Translate("USE_SHORTNAME", "NI_SUBSTEPS"), -1);
			shortMenu.Click += new System.EventHandler(Scale_MenuClick);
			menu.MenuItems.Add (shortMenu);

			NumLimitUserControl.NumLimitMenuItem dash = new NumLimitUserControl.NumLimitMenuItem("-", -1);
			dash.Text = "-";
			menu.MenuItems.Add(dash);

			NumLimitUserControl.NumLimitMenuItem prefix = new NumLimitUserControl.NumLimitMenuItem(Translator.Translate("NO_PREFIX", "NI_SUBSTEPS"), -1);
			prefix.Click += new EventHandler(Scale_MenuClick);
			menu.MenuItems.Add(prefix);			
			
			int count = 0;
			// loop through the list that contains the menu strings associated with
			// all the possible scale options from the resources
			foreach (NumLimitUserControl.ScaleUnitMenuItem item in mScaleMenuItems)
			{
				InsertMenuItemToContextMenu(menu, item, count, true);
				count ++;
			}
		}

		// public static function in order to enable or disable unitmenu
		public static void EnableUnitsMenu(ContextMenu menu, bool enable)
		{
			// The custom units item at index 2 stays disabled whatever enable says. It only shows,
			// as a check mark, that the text matched no known unit.
			foreach (NumLimitUserControl.NumLimitMenuItem item in menu.MenuItems)
			{
				// Index here is the MenuItem position in the menu, not ElementIndex.
				if (item.Index == 2) // Custom item is always disabled.
				{
					item.Enabled = false;
				}
				else
				{
					item.Enabled = enable;
				}
			}
		}

		private void BuildUnitsMenu(ContextMenu menu)
		{
			object value;
			//There are three static items that come out of a hard-coded definition and not based on the resource

			NumLimitUserControl.NumLimitMenuItem shortMenu = new NumLimitUserControl.NumLimitMenuItem(Engine.GetResourceString("NI_SUBSTEPS", "USE_SHORTNAME", "USE_SHORTNAME", out value), -1);
			shortMenu.Click += new System.EventHandler(Units_MenuClick);
			menu.MenuItems.Add (shortMenu);

			NumLimitUserControl.NumLimitMenuItem dash = new NumLimitUserControl.NumLimitMenuItem("-", -1);
			dash.Text = "-";
			menu.MenuItems.Add(dash);

			NumLimitUserControl.NumLimitMenuItem custom = new NumLimitUserControl.NumLimitMenuItem(Engine.GetResourceString("NI_SUBSTEPS", "CUSTOM_UNITS", "CUSTOM_UNITS", out value), -1);
			custom.Enabled = false;
			menu.MenuItems.Add(custom);

			int count = 0;
			// loop through the list that contains the menu strings associated with 
			// all the possible unit options from the resources
			foreach (NumLimitUserControl.ScaleUnitMenuItem item in mUnitMenuItems)
			{
				NumLimitUserControl.NumLimitMenuItem subMenu = new NumLimitUserControl.NumLimitMenuItem(item.Category, -1);
				// Category submenus are created lazily. A category's submenu is added the first
				// time one of its items is reached, at the index reserved for it. Later items of
				// the same category reuse that submenu.
				if (menu.MenuItems.Count <= item.SubMenuIndex)
				{
					menu.MenuItems.Add(item.SubMenuIndex, subMenu);
				}
				MenuItem activeSubMenu = menu.MenuItems[item.SubMenuIndex];
				// count is the position of the item in mUnitMenuItems. It is stored as
				// ElementIndex, so a menu click can map back to the info list.
				InsertMenuItemToContextMenu(activeSubMenu, item, count, false);
				count ++;
			}
		}
		
		/// <summary>
		/// The menu text is "Name (ShortName)" when the two differ, and just the name otherwise. A
		/// comment, if present, is appended after a tab, which WinForms menus show right-aligned.
		/// </summary>
		private void InsertMenuItemToContextMenu(Menu menu, NumLimitUserControl.ScaleUnitMenuItem menuItem, int index, bool scaleMenu)
		{
			string menuText;
			string fullMenuFormat = "{0}";
			string longShortMenuFormat = "{0} ({1})";

			// Create the menu string based on whether the names are identical or not
			if (menuItem.Name != menuItem.ShortName)
			{
				menuText = string.Format(longShortMenuFormat, menuItem.Name, menuItem.ShortName);
			}
			else
			{
				menuText = string.Format(fullMenuFormat, menuItem.Name);
			}
			if (menuItem.Comment != string.Empty)
			{
				menuText += "\t";
				menuText += menuItem.Comment;
			}

			NumLimitUserControl.NumLimitMenuItem aMenuItem = new NumLimitUserControl.NumLimitMenuItem(menuText, index);
			if (scaleMenu)
			{
				aMenuItem.Click += new System.EventHandler(Scale_MenuClick);
			}
			else
			{
				aMenuItem.Click += new System.EventHandler(Units_MenuClick);
			}
			menu.MenuItems.Add(aMenuItem);
		}

		/// <summary>
		/// Maps an index in mScaleMenuItems or mUnitMenuItems back to its menu item. Scale items
		/// sit directly in the scale menu. Unit items sit in the category submenu given by their
		/// SubMenuIndex. Returns null when no item carries that ElementIndex.
		/// </summary>
		private NumLimitUserControl.NumLimitMenuItem GetMenuItemFromElementIndex(int elementIndex, bool scale)
		{
			NumLimitUserControl.ScaleUnitMenuItem menuInfoItem;

			if (scale)
			{
				if (elementIndex <= mScaleMenuItems.Count) // mScaleMenuItems holds the information of the scale menu items
				{
					menuInfoItem = (NumLimitUserControl.ScaleUnitMenuItem)mScaleMenuItems[elementIndex];
				
					for (int i = 0; i < mScaleContextMenu.MenuItems.Count; i++)
					{
						NumLimitUserControl.NumLimitMenuItem menuItem = (NumLimitUserControl.NumLimitMenuItem)mScaleContextMenu.MenuItems[i];
						if (menuItem.ElementIndex == elementIndex)
						{
							return menuItem;
						}
					}
				}
				return null;
			}
			else
			{
				if (elementIndex <= mUnitMenuItems.Count)
				{
					menuInfoItem = (NumLimitUserControl.ScaleUnitMenuItem)mUnitMenuItems[elementIndex];
					if (menuInfoItem.SubMenuIndex != -1)
					{
						NumLimitUserControl.NumLimitMenuItem unitsSubMenu = (NumLimitUserControl.NumLimitMenuItem)mUnitsContextMenu.MenuItems[menuInfoItem.SubMenuIndex];
						for (int i=0; i < unitsSubMenu.MenuItems.Count; i++)
						{
							NumLimitUserControl.NumLimitMenuItem subMenuItem = (NumLimitUserControl.NumLimitMenuItem)unitsSubMenu.MenuItems[i];
							if (subMenuItem.ElementIndex == elementIndex)
							{
								return subMenuItem;
							}
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Unchecks the menu items from the previous search before searching again. Without this, a
		/// stale check mark would stay next to the new one when the units text was edited outside
		/// the menus.
		/// </summary>
		private void FindUnitsTags()
		{
			bool found;
			// If we found an entry from our last search, uncheck it before we do
			// the next search
			if (mLastScaleIndex != -1)
			{
				// Get a handle to the item and uncheck it.
				NumLimitUserControl.NumLimitMenuItem foundItem = GetMenuItemFromElementIndex(mLastScaleIndex, true);
				foundItem.Checked = false;
			}
			if (mLastUnitIndex != -1)
			{
				// Get a handle to the item and uncheck it.
				NumLimitUserControl.NumLimitMenuItem foundItem = GetMenuItemFromElementIndex(mLastUnitIndex, false);            
				foundItem.Checked = false;
			}

			found = false;
			if (UnitsChanged(ref found))
			{
				found = FindScaleAndUnitStrings();
			}

			// If the unit was not found and no scale is set, look for the scale alone
			if (!found && mLastScaleIndex == -1)
			{
				FindScaleString();
			}
		}

		// makes a reverse copy of the input and returns
		private static string Reverse(string input)
		{
			// Reverses characters in place by swapping pairs from both ends. For example, "kHz"
			// becomes "zHk". A middle character of an odd-length string stays where it is.
			char[] temp = input.ToCharArray();
			char temporary;
			for(int i = 0; i < temp.GetLength (0)/2; i++) 
			{
				temporary = temp[i];
				temp[i] = temp[temp.GetLength(0) - i - 1];
				temp[temp.GetLength(0) - i - 1] = temporary;
			}
			return new string (temp);
		}

		// trims the string and optionally makes it lower case and reverses it
		private static void FormatStringForComparison(ref string str, bool reverse, bool makeLowerCase)
		{
			// Trimming happens before reversal, so surrounding spaces never end up at the front of
			// the reversed text and block an index-0 match.
			str = str.Trim();

			if (makeLowerCase)
			{
				str = str.ToLowerInvariant();
			}
			if (reverse)
			{
				str = Reverse(str);
			}
		}
		/// <summary>
		/// Returns true when the units text no longer matches the unit and scale remembered from
		/// the last search, so a fresh search is needed. The comparison runs on reversed text: the
		/// unit sits at the end of the units string and the scale prefix sits before it, so after
		/// reversal the unit is a prefix at index 0 and the scale follows at unitLen. noScale is
		/// set to true when no scale was remembered.
		/// </summary>
		private bool UnitsChanged (ref bool noScale)
		{
			bool found = false;
			bool foundScale = false;
			int unitLen = -1;

			string memberName;

			string unitsText = GetUnitsText();
			// Long names are compared case-insensitively. Short names keep their case, because
			// short forms may differ only by case.
			FormatStringForComparison(ref unitsText, true, !mUseUnitShortName);

			if (mLastUnitIndex != -1)
			{
				NumLimitUserControl.ScaleUnitMenuItem menuItem = (NumLimitUserControl.ScaleUnitMenuItem)mUnitMenuItems[mLastUnitIndex];
				if (!mUseUnitShortName)
				{
					memberName = menuItem.Name;
				}
				else
				{
					memberName = menuItem.ShortName;
				}
				FormatStringForComparison(ref memberName, true, !mUseUnitShortName);
				if (unitsText.IndexOf(memberName, 0, StringComparison.Ordinal) == 0)
				{
					unitLen = memberName.Length;
					found = true;
				}
			}

			if (mLastScaleIndex == -1)
			{
				noScale = true;
			}
			if (found && (!noScale))
			{
				NumLimitUserControl.ScaleUnitMenuItem menuItem = (NumLimitUserControl.ScaleUnitMenuItem)mScaleMenuItems[mLastScaleIndex];
				if (!mUseScaleShortName)
				{
					memberName = menuItem.Name;
				}
				else
				{
					memberName = menuItem.ShortName;
				}
				FormatStringForComparison(ref memberName, true, !mUseScaleShortName);
					
				// The scale must start right after the unit and end exactly at the end of the
				// text. Any extra characters mean the remembered pair no longer describes the
				// string.
				if (unitsText.IndexOf(memberName, unitLen, StringComparison.Ordinal) == unitLen && unitsText.Length == ((unitLen + memberName.Length)))
				{
					foundScale = true;
				}
			}
			if ((found == false) || (noScale == false && foundScale == false))
			{
				return true;
			}
			else
			{
				return false;
			}

		}

		/// <summary>
		/// The value is set through the property accessor with an undo control bound to the Units
		/// row, so the menu-driven change goes on the undo stack like a typed edit.
		/// </summary>
		private void SetUnitsText(string unitsText)
		{
			PropertyListRowData backPointer = PropertyListManager.FindRow((int) RowIds.Units);
			int groupId, propNameId, valueId;
			// All three ids are the value column id, because the undo control only addresses the
			// value cell.
			valueId = groupId = propNameId = PropertyListManager.ValueColumnId;
			IUndoControl undoHelper = new PropertyPanelCellUndoControl(mLimitsPropPanelControl,
				backPointer, valueId, mUnitsCellBinder.CommandDescription);

			// Get accessor for units property here and use this accessor to set the value
			// so that the change can be undone.
			PropertyListManager.PropertySource.GetPropertyAccessor(mUnitsCellBinder.PropertySpecifier).SetValue(unitsText, undoHelper);
		}

		/// <summary>
		/// A missing or non-string units value is treated as empty, so the string searches never
		/// see null.
		/// </summary>
		private string GetUnitsText()
		{
			string unitsText = PropertyListManager.PropertySource.GetPropertyAccessor(mUnitsCellBinder.PropertySpecifier).Value as string;
			if (unitsText != null)
			{
				return unitsText;
			}
			return string.Empty;
		}

		/// <summary>
		/// Searches every known unit and then every scale against the reversed units text. For
		/// example, with a unit named "volt" and a scale named "milli", the text "millivolt"
		/// reverses to "tlovillim". The unit "tlov" matches at index 0 with length 4, and the scale
		/// "illim" matches at index 4 and ends at 9 = 4 + 5. The first unit in list order that
		/// matches wins.
		/// </summary>
		private bool FindScaleAndUnitStrings()
		{
			bool unitFound = false;
			bool scaleFound = false;
			bool unitMatchAtEnd = false;
			int retUnitIndex, retUnitLen;
			int retScaleIndex;

			retUnitIndex = retUnitLen = retScaleIndex = -1;
			
			string unitsText = GetUnitsText();
			string unitsTextLowerReversed = unitsText;
			// Two reversed copies are kept: a lower-case one for long names and a case-preserving
			// one for short names.
			FormatStringForComparison(ref unitsTextLowerReversed, true, true);
			FormatStringForComparison(ref unitsText, true, false);

			for (int i = 0; i < mUnitMenuItems.Count; i++)
			{
				NumLimitUserControl.ScaleUnitMenuItem menuItem = (NumLimitUserControl.ScaleUnitMenuItem)mUnitMenuItems[i];
				string testMemberName = menuItem.Name;
				FormatStringForComparison(ref testMemberName, true, true);
				string testMemberNameShort = menuItem.ShortName;
				FormatStringForComparison(ref testMemberNameShort, true, false);

				if (unitsTextLowerReversed.IndexOf(testMemberName, 0, StringComparison.Ordinal) == 0)
				{
					retUnitLen = testMemberName.Length;
					mUseUnitShortName = false;
					unitFound = true;
				}
				else if (unitsText.IndexOf(testMemberNameShort, 0, StringComparison.Ordinal) == 0)
				{
					retUnitLen = testMemberNameShort.Length;
					mUseUnitShortName = true;
					unitFound = true;
				}
				if (unitFound)
				{
					// When the unit covers the whole text there is no scale prefix, and the scale
					// search is skipped.
					unitMatchAtEnd = (retUnitLen == unitsText.Length);
					retUnitIndex = i;
					break;
				}
			}
			if (unitFound && !unitMatchAtEnd)
			{
				for (int i = 0; i < mScaleMenuItems.Count; i++)
				{
					
					NumLimitUserControl.ScaleUnitMenuItem menuItem = (NumLimitUserControl.ScaleUnitMenuItem)mScaleMenuItems[i];
					string testMemberName = menuItem.Name;
					FormatStringForComparison(ref testMemberName, true, true);
					string testMemberNameShort = menuItem.ShortName;
					FormatStringForComparison(ref testMemberNameShort, true, false);
				
					// The scale must fill the rest of the text exactly. A partial match leaves the
					// units unrecognized, and all remembered indices and short-name flags are
					// reset.
					if (unitsTextLowerReversed.IndexOf(testMemberName, retUnitLen, StringComparison.Ordinal) == retUnitLen &&
						(unitsTextLowerReversed.Length == retUnitLen + testMemberName.Length))
					{
						retScaleIndex = i;
						scaleFound = true;
						mUseScaleShortName = false;
						break;
					}
					else if (unitsText.IndexOf(testMemberNameShort, retUnitLen, StringComparison.Ordinal) == retUnitLen &&
						(unitsText.Length == retUnitLen + testMemberNameShort.Length))
					{
						retScaleIndex = i;
						scaleFound = true;
						mUseScaleShortName = true;
						break;
					}
				}
			}

			// we have the scale & unit info from the unit string
			if (unitFound && (unitMatchAtEnd || scaleFound))
			{
				mLastUnitIndex = retUnitIndex;		// set the currently selected unit value index
				if (scaleFound)
				{
					mLastScaleIndex = retScaleIndex;
				}
				else
				{
					mLastScaleIndex = -1;
				}
			}
			else
			{
				mLastScaleIndex = -1;
				mLastUnitIndex = -1;
				mUseScaleShortName = false;
				mUseUnitShortName = false;
			}

			// Only a unit that ends the text with no prefix reports true. A unit-plus-scale match
			// returns false, but it still sets mLastUnitIndex and mLastScaleIndex.
			return unitMatchAtEnd;
		}

		// Finds the scale at the start of the units string and keeps the rest of the
		// string as the custom units.  If no scale is found, the whole string is the custom units.
		private void FindScaleString()
		{
			bool scaleFound = false;
			string unitsText;
			string unitsTextLowerNoRev;
			string memberName;
			string memberNameShort;
			string foundMemberName = "";
			mCustomUnits = "";

			unitsText = GetUnitsText();
			unitsTextLowerNoRev = unitsText;
			FormatStringForComparison(ref unitsTextLowerNoRev, false, true);
			FormatStringForComparison(ref unitsText, false, false);

			for (int i=0; i < mScaleMenuItems.Count; i++)
			{
				NumLimitUserControl.ScaleUnitMenuItem menuItem = (NumLimitUserControl.ScaleUnitMenuItem)mScaleMenuItems[i];
				memberName = menuItem.Name;
				FormatStringForComparison(ref memberName, false, true);
				memberNameShort = menuItem.ShortName;
				FormatStringForComparison(ref memberNameShort, false, false);

				if (unitsTextLowerNoRev.IndexOf(memberName, 0, StringComparison.Ordinal) == 0)
				{
					mLastScaleIndex = i;					
					mUseScaleShortName = false;
					scaleFound = true;
					foundMemberName = memberName;
				}
				else if (unitsText == memberNameShort)
				{
					mLastScaleIndex = i;
					mUseScaleShortName = true;
					scaleFound = true;
					foundMemberName = memberNameShort;
				}
				if (scaleFound)
				{
					// foundMemberName was trimmed and lower-cased, but only its length is used.
					// That length equals the prefix length in unitsText, because both were trimmed
					// the same way.
					mCustomUnits = unitsText.Substring(foundMemberName.Length, unitsText.Length - foundMemberName.Length);
					break;
				}
			}
			if (!scaleFound)
			{
				mLastScaleIndex = -1;
				mCustomUnits = GetUnitsText();
				unitsText = mCustomUnits;
				mUseScaleShortName = false;
			}
		}

		/// <summary>
		/// Rebuilds the units string as scale followed by unit. When no unit is selected, the scale
		/// is followed by the custom text kept by FindScaleString. Either part is empty when its
		/// index is -1. The result is written through SetUnitsText, so the change can be undone.
		/// </summary>
		private void BuildUnitsString()
		{
			// Start out with the scale string
			string unitsText = String.Empty;
			if (mLastScaleIndex != -1)
			{
				NumLimitUserControl.ScaleUnitMenuItem menuItemInfo = (NumLimitUserControl.ScaleUnitMenuItem)mScaleMenuItems[mLastScaleIndex];
				if (!mUseScaleShortName)
				{
					unitsText = menuItemInfo.Name;
				}
				else
				{
					unitsText = menuItemInfo.ShortName;
				}
			}
			if (mLastUnitIndex != -1)
			{
				// Append the unit string
				NumLimitUserControl.ScaleUnitMenuItem menuItemInfo = (NumLimitUserControl.ScaleUnitMenuItem)mUnitMenuItems[mLastUnitIndex];

				if (!mUseUnitShortName)
				{
					unitsText += menuItemInfo.Name;
				}
				else
				{
					unitsText += menuItemInfo.ShortName;
				}
			}
			else
			{
				// If the unit index is -1 that means we need to add the
				// custom string to the end of the scale string
				unitsText += mCustomUnits;
			}

			SetUnitsText(unitsText);
			mUnitsCellBinder.Panel.Refresh();
		}

		private void Units_MenuClick(object sender, EventArgs e)
		{
			NumLimitUserControl.NumLimitMenuItem menuItem = (NumLimitUserControl.NumLimitMenuItem)sender;
			// Did the user select the Use Short Name item?
			if (menuItem.Index == 0 && menuItem.ElementIndex == -1)
			{
				// The flag takes the new checked state, so it is computed from the state before
				// the toggle.
				mUseUnitShortName = !menuItem.Checked;
				menuItem.Checked = !menuItem.Checked;
			}
			else if (menuItem.Index == 2 && menuItem.ElementIndex == -1)  // Did the user select the custom item?
			{
				menuItem.Checked = !menuItem.Checked;
				return;
			}
			else
			{
				menuItem.Checked = true;
				if (mLastUnitIndex != -1)
				{
					NumLimitUserControl.NumLimitMenuItem oldMenuItem = GetMenuItemFromElementIndex(mLastUnitIndex, false);
					oldMenuItem.Checked = false;
				}
				// Picking a real unit always clears the custom check.
				mUnitsContextMenu.MenuItems[2].Checked = false;

				mLastUnitIndex = menuItem.ElementIndex;
			}
	
			BuildUnitsString();
		}

		private void Scale_MenuClick(object sender, EventArgs e)
		{
			NumLimitUserControl.NumLimitMenuItem menuItem = (NumLimitUserControl.NumLimitMenuItem)sender;
			// Did the user select the Use Short Name item?
			if (menuItem.Index == 0 && menuItem.ElementIndex == -1)
			{
				mUseScaleShortName = !menuItem.Checked;
				menuItem.Checked = !menuItem.Checked;
			}
			else if (menuItem.Index == 2 && menuItem.ElementIndex == -1)  // Did the user select the No Prefix item?
			{
				menuItem.Checked = true;
				if (mLastScaleIndex != -1)
				{
					NumLimitUserControl.NumLimitMenuItem oldMenuItem = GetMenuItemFromElementIndex(mLastScaleIndex, true);
					oldMenuItem.Checked = false;
				}
				mLastScaleIndex = -1;
			}
			else
			{
				menuItem.Checked = true;
				if (mLastScaleIndex != -1)
				{
					NumLimitUserControl.NumLimitMenuItem oldMenuItem = GetMenuItemFromElementIndex(mLastScaleIndex, true);
					oldMenuItem.Checked = false;
				}

				mScaleContextMenu.MenuItems[2].Checked = false;
	
				mLastScaleIndex = menuItem.ElementIndex;
			}
	
			BuildUnitsString();
		}


		/// <summary>
		/// Enabling runs first. Then FindUnitsTags re-reads the current units text, so the check
		/// marks reflect edits made since the last popup.
		/// </summary>
		private void scaleContextMenu_popup(object sender, EventArgs e)
		{
			bool readOnly = (mLimitsPropPanelControl.ReadOnly || mUnitsCellBinder.ReadOnly);
			NumLimitUserControl.EnableScaleMenu (ScaleContextMenu, !readOnly);

			FindUnitsTags();
			if (mUseScaleShortName && (mLastScaleIndex != -1))
			{
				mScaleContextMenu.MenuItems[0].Checked = true;
			}
			else
			{
				mScaleContextMenu.MenuItems[0].Checked = false;
			}

			if (mLastScaleIndex != -1)
			{
				// We are assuming that the mLastScaleIndex will always be correct if it's not -1
				mScaleContextMenu.MenuItems[2].Checked = false;
				NumLimitUserControl.NumLimitMenuItem activeMenuItem = GetMenuItemFromElementIndex(mLastScaleIndex, true);
				activeMenuItem.Checked = true;
				// The short-name item is enabled only when a scale is known. With no scale there
				// is nothing to shorten.
				if (!readOnly)
				{
					mScaleContextMenu.MenuItems[0].Enabled = true;
				}
			}
			else
			{
				mScaleContextMenu.MenuItems[2].Checked = true;
				mScaleContextMenu.MenuItems[0].Enabled = false;
			}
		}

		/// <summary>
		/// Same pattern as the scale popup: the custom item is checked when no known unit was
		/// recognized.
		/// </summary>
		private void unitsContextMenu_Popup(object sender, EventArgs e)
		{
			bool readOnly = (mLimitsPropPanelControl.ReadOnly || mUnitsCellBinder.ReadOnly);
			NumLimitUserControl.EnableUnitsMenu (UnitsContextMenu, !readOnly);

			FindUnitsTags();
			if (mUseUnitShortName && (mLastUnitIndex != -1))
			{
				mUnitsContextMenu.MenuItems[0].Checked = true;
			}
			else
			{
				mUnitsContextMenu.MenuItems[0].Checked = false;
			}

			if (mLastUnitIndex != -1)
			{
				// We are assuming that the mLastUnitIndex will always be correct if it's not -1
				NumLimitUserControl.NumLimitMenuItem activeMenuItem = GetMenuItemFromElementIndex(mLastUnitIndex, false);
				activeMenuItem.Checked = true;
				mUnitsContextMenu.MenuItems[2].Checked = false;
				if (!readOnly)
				{
					mUnitsContextMenu.MenuItems[0].Enabled = true;
				}
			}
			else
			{
				mUnitsContextMenu.MenuItems[0].Enabled = false;
				mUnitsContextMenu.MenuItems[2].Checked = true;
			}
		}

		#endregion

		#region ISupportsGotoChild Members

		/// <summary>
		/// The top entry names this control itself and is popped before the grid resolves the rest.
		/// </summary>
		public object GetChildLocation(Stack childControls)
		{
			childControls.Pop();
			return mLimitsPropPanelControl.GetChildLocation(childControls);
		}

		/// <summary>
		/// The stored comparison value is a quoted literal, so the selection start is moved past
		/// the opening quote to land on the text the user sees.
		/// </summary>
		public Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			PropertyObjectPartDescriptor propertyLocation = childLocation as PropertyObjectPartDescriptor;
			// If we navigate to the comparison type, adjust the selection start to skip over the opening quote.
			if ((propertyLocation != null) && MiscUtil.StringEqualsIgnoreCase(CompTypePath, propertyLocation.PropertyLookupString))
			{
				selectionStart += 1;
			}
			return mLimitsPropPanelControl.GotoChildControl(childLocation, ref selectionStart, ref selectionLength);
		}

		#endregion

		#region ISupportsFindLocation Members

		/// <summary>
		/// Returns a location inside the grid when any of this panel's cells is bound to the lookup
		/// string and element. Returns null otherwise.
		/// </summary>
		public LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			LocationSpec retVal = null;
			if (mCompTypeCellBinder.IsBoundToLocation(lookupString, element) ||
				mThresholdTypeCellBinder.IsBoundToLocation(lookupString, element) ||
				mNominalValueCellBinder.IsBoundToLocation(lookupString, element) ||
				mLowCellBinder.IsBoundToLocation(lookupString, element) ||
				mHighCellBinder.IsBoundToLocation(lookupString, element) ||
				mUnitsCellBinder.IsBoundToLocation(lookupString, element) ||
				mNumFormatCellBinder.IsBoundToLocation(lookupString, element)
				)
			{
				retVal = new LocationSpec(mLimitsPropPanelControl);
				retVal.AppendLocation(new PropertyObjectPartDescriptor(lookupString, element));
			}
			return retVal;
		}

		#endregion

		#region Classes inherited from MenuItem and customized

		// Custom Menu Item that stores the index of the scale or unit it represents
		private class NumLimitMenuItem : MenuItem
		{
			private int mIndex;

			public NumLimitMenuItem (string text, int index) : base(text)
			{
				mIndex = index;
			}

			public int ElementIndex
			{
				get
				{
					return mIndex;
				}
			}
		}

		#endregion

		#region Class to contain information about menuitems

		/// <summary>
		/// Resource-derived data for one scale or unit. ShortName equals Name when no abbreviation
		/// exists. SubMenuIndex is the unit category's position in the units menu, and it is never
		/// read for scales.
		/// </summary>
		private class ScaleUnitMenuItem
		{
			private string mName;
			private string mShortName;
			private string mComment;
			private string mCategory;
			private int mSubMenuIndex;
				
			public ScaleUnitMenuItem()
			{
			}

			public string Name
			{
				get
				{
					return mName;
				}
				set
				{
					mName = value;
				}
			}

			public string ShortName
			{
				get
				{
					return mShortName;
				}
				set
				{
					mShortName = value;
				}
			}

			public string Comment
			{
				get
				{
					return mComment;
				}
				set
				{
					mComment = value;
				}
			}

			public string Category
			{
				get
				{
					return mCategory;
				}
				set
				{
					mCategory = value;
				}
			}

			public int SubMenuIndex
			{
				get
				{
					return mSubMenuIndex;
				}
				set
				{
					mSubMenuIndex = value;
				}
			}

		}

		#endregion
		#region PropertySpecifier implementations

		// Keeps track of which form of the specified property is being used.  It can either be a
		// simple value or an expression form (for example Low Limit vs. Low Limit Expression).
		internal class ValueOrExprPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
		{
			// General expression used in place of typed expressions.  Makes the methods in the class short and consistent.
			private ExpressionWrapper mGenericExpr = null;

			// Defines the property path string for the value part of the limit.  For example "Limits.Low".
			private readonly string mPath = "";

			// Defines the property path string for the expression part of the limit.  For example "Limits.HighExpr".
			private string mPathExpr = "";

			// Defines the property path string for the use expression flag part of the limit.  For example "Limits.UseHighExpr".
			private string mPathUseExpr = "";

			// Defines the type of the property.
			private DataTypes mType = DataTypes.Numeric;

			// identifies whether this numericLimitStep is for a multiNumericTestStep or not.
			private bool multipleNum = false;
            // engine reference used to evaluate and escape values.
            private Engine mEngine;
			// Constructor 
			public ValueOrExprPropertySpecifier(Engine engine, string path, string pathExpr, string pathUseExpr, DataTypes type, bool multipleNum) : base(path, new string[] { pathExpr, pathUseExpr })
			{
				this.mPath = path;
				this.mPathExpr = pathExpr;
				this.mPathUseExpr = pathUseExpr;
				mType = type;
				this.multipleNum = multipleNum;
                this.mEngine = engine;
				mGenericExpr = new ExpressionWrapper(engine, 1);
            }

			// Gets the current value of the limit.  If the limit is in expression mode it returns expression string.
			// if the limit is not in expression mode it returns the value formatted as a string.
			public object GetValue(object root)
			{
				PropertyObject curObj = root as PropertyObject;
				bool useExpression = curObj.GetValBoolean (mPathUseExpr, 0);
				if (!useExpression)
				{
					switch (mType)
					{
						case DataTypes.Numeric:
							{
								return curObj.GetValNumber(mPath, 0).ToString(NumberFormatInfo.InvariantInfo);
							}
						case DataTypes.String:
							{
								return mEngine.Utility.Escape(curObj.GetValString(mPath, 0), 1);
							}
						default:
							{
								return string.Empty;
							}
					}
				}
				else
				{
					return curObj.GetValString(mPathExpr, 0);
				}
			}

			// Sets the current value of the limit.  If the specified value can be evaluated to
			// a literal, then the literal value will be stored.  Otherwise, expression mode is used.
			public void SetValue(object root, object newValue)
			{
				PropertyObject curObj = root as PropertyObject;
				mGenericExpr.Text = newValue as string;
				double tempVal = 0;
				string tempValExpr = String.Empty;
				bool tempValUseExpr = false;
				string stringVal;
				switch (mType)
				{
					case DataTypes.Numeric :
						if (mGenericExpr.IsNumericLiteral())
						{
							tempVal = mGenericExpr.Expression.Evaluate(null, 0).GetValNumber(string.Empty, 0);
							tempValExpr = string.Empty;
 							tempValUseExpr = false;
						}
						else
						{
							tempVal = 0;
							tempValExpr = mGenericExpr.Text;
							tempValUseExpr = true;
						}
						PropertyObject limitObj = curObj.GetPropertyObject(mPath, 0);
						this.ModifyPropValueBasedOnNumFormat (limitObj, tempVal);
						break;
					case DataTypes.String:
						if (mGenericExpr.IsStringLiteralAndCanUnescape())
						{
							stringVal = mGenericExpr.Expression.Evaluate(null, 0).GetValString(string.Empty, 0);
							tempValExpr = string.Empty;
							tempValUseExpr = false;
						}
						else
						{
							stringVal = String.Empty;
							tempValExpr = mGenericExpr.Text;
							tempValUseExpr = true;
						}
						curObj.SetValString(mPath, 0, stringVal); 
						break;
				}
				curObj.SetValString(mPathExpr, 0, tempValExpr);
				curObj.SetValBoolean(mPathUseExpr, 0, tempValUseExpr);
			}

			// Sets the limit value and, if the limit has a numeric format, constrains the
			// value to what that format can display.
			private void ModifyPropValueBasedOnNumFormat (PropertyObject limitObj, double limitValue)
			{
				limitObj.SetValNumber("", 0, limitValue);
				string curNumFormat = limitObj.NumericFormat;
				if (!String.IsNullOrEmpty(curNumFormat))
				{
					string valStr = limitObj.GetFormattedValue("", 0, curNumFormat, false, "");
					ExpressionWrapper expr = new ExpressionWrapper(mEngine, 1);
					expr.Text = valStr;
					if (expr.IsNumericLiteral())
					{
						double expressionValue = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
						limitObj.SetValNumber("", 0, expressionValue);
					}
				}
			}

			// Special type used to store the data needed for undo.
			private struct NumericData
			{
				public double val;
				public string valExpr;
				public bool valUseExpr;
				public NumericData(double val, string valExpr, bool valUseExpr)
				{
					this.val			= val;
					this.valExpr		= valExpr;
					this.valUseExpr		= valUseExpr;
				}
			}

			// Special type used to store the data needed for undo.
			private struct StringData
			{
				public string val;
				public string valExpr;
				public bool valUseExpr;
				public StringData(string val, string valExpr, bool valUseExpr)
				{
					this.val			= val;
					this.valExpr		= valExpr;
					this.valUseExpr		= valUseExpr;
				}
			}
			// Gets the state used to store both forms of the limit, so that an undo
			// operation can be performed whether a value or expression was used.
			public object GetStateForUndo(object root)
			{
				PropertyObject curObj = root as PropertyObject;
				switch (mType)
				{
					case DataTypes.Numeric:
						double val = curObj.GetValNumber(mPath, 0);
						string valExpr = curObj.GetValString(mPathExpr, 0);
						bool valUseExpr = curObj.GetValBoolean(mPathUseExpr, 0);

						return new NumericData(val, valExpr, valUseExpr);

					case DataTypes.String:
						string sVal = curObj.GetValString(mPath, 0);
						string sValExpr = curObj.GetValString(mPathExpr, 0);
						bool sValUseExpr = curObj.GetValBoolean(mPathUseExpr, 0);

						return new StringData(sVal, sValExpr, sValUseExpr);
				}
				return 0;
			}

			// Determines whether the underlying PropertyAccessor is editable.
			public bool IsEditable(object root)
			{
				return IsPropertyEditable(root);
			}

			// restore the state information back into the current property
			public void RestoreStateForUndo(object root, object stateObject)
			{
				PropertyObject curObj = root as PropertyObject;
				switch (mType)
				{
					case DataTypes.Numeric:
						NumericData nd = (NumericData)stateObject;
						curObj.SetValNumber(mPath, 0, nd.val);
						curObj.SetValString(mPathExpr, 0, nd.valExpr);
						curObj.SetValBoolean(mPathUseExpr, 0, nd.valUseExpr);
						break;

					case DataTypes.String:
						StringData sd = (StringData)stateObject;
						curObj.SetValString(mPath, 0, sd.val);
						curObj.SetValString(mPathExpr, 0, sd.valExpr);
						curObj.SetValBoolean(mPathUseExpr, 0, sd.valUseExpr);
						break;
				}
			}

			// get the default value
			public object GetDefaultValue(object curObject)
			{
				if (multipleNum)
				{
					// For a Multinumeric it is the value of the type definition of the measurement.
					PropertyObject curObj = curObject as PropertyObject;
					return GetValue(curObj.GetTypeDefinition("", 0));
				}
				else
				{
					// For a test step, this is the value of the step type.
					return GetValue(
						base.GetStep(curObject).StepType as PropertyObject);
				}
			}

		}

		// This property specifier class is needed for the numeric format fix of the step type.
		// This code will constrain the nominal, low and high values to the same numeric format.
		// This also sets the numeric format of the result data.
		internal class NumFormatPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
		{
			private Engine engine;
			private NumLimitUserControl panel;
			private PropertyObjectPartDescriptor nominalValueFormatDescriptor;
			private string nominalValuePath;
			private string lowLimitPath;
			private string highLimitPath;
			private bool multipleNum;

			// Special type used to store the data needed for undo.
			private struct NumericFormatData
			{
				public string numFormatNominal;
				public string numFormatLow;
				public string numFormatHigh;
				public double nominalVal;
				public double lowVal;
				public double highVal;
				public string numFormatResultData;
				public NumericFormatData(string numFormatNominal, string numFormatLow, string numFormatHigh,
					double nominalVal, double lowVal, double highVal, string numFormatResultData)
				{
					this.numFormatNominal = numFormatNominal;
					this.numFormatLow = numFormatLow;
					this.numFormatHigh = numFormatHigh;
					this.nominalVal = nominalVal;
					this.lowVal = lowVal;
					this.highVal = highVal;
					this.numFormatResultData = numFormatResultData;
				}
			}

			// constructor for the numFormatPropertySpecifier 
			public NumFormatPropertySpecifier(NumLimitUserControl panel, string nominalValuePath, string lowLimitPath, string highLimitPath, bool multipleNum)
				: base(lowLimitPath, new string[] { highLimitPath })
			{
				nominalValueFormatDescriptor = new PropertyObjectPartDescriptor(nominalValuePath, PropertyObjectElements.NumericFormat);
				PropertyObjectPartDescriptors.Add(nominalValueFormatDescriptor);
				PropertyObjectPartDescriptors.Add(new PropertyObjectPartDescriptor(lowLimitPath, PropertyObjectElements.NumericFormat));
				PropertyObjectPartDescriptors.Add(new PropertyObjectPartDescriptor(highLimitPath, PropertyObjectElements.NumericFormat));
				this.panel = panel;
				engine = panel.Engine;
				this.nominalValuePath = nominalValuePath;
				this.lowLimitPath = lowLimitPath;
				this.highLimitPath = highLimitPath;
				this.multipleNum = multipleNum;
			}

			// returns the current numeric format of the low limit.
			public object GetValue(object root)
			{
				PropertyObject curObj = root as PropertyObject;
				PropertyObject limitObj = curObj.GetPropertyObject(lowLimitPath, 0);
				return limitObj.NumericFormat;
			}

			// Get the formatted value of the limit and then redo the numeric value based on this new formatting.  This allows
			// for us to constrain values based on the low, high and nominal fields.
			private void ModifyPropNumFormatAndValue(ref PropertyObject limitObj, string numFormat)
			{
				double limitValue = 0;
				limitObj.NumericFormat = numFormat;
				string valStr = limitObj.GetFormattedValue("", 1, numFormat, false, "");
				ExpressionWrapper expr = new ExpressionWrapper(engine, 1);
				expr.Text = valStr;
				if (expr.IsNumericLiteral())
				{
					limitValue = expr.Expression.Evaluate(null, 0).GetValNumber("", 0);
					limitObj.SetValNumber("", 0, limitValue);
				}
			}


			// Sets the numeric format of the limits and the result data and constrains
			// the limit values to the new format.
			public void SetValue(object root, object newValue)
			{
				PropertyObject curObj = root as PropertyObject;
				string numFormat = "";
				if (newValue is string)
				{
					numFormat = newValue as string;
				}
				if (panel.ContainsEQTProperties)
				{
					PropertyObject nominalObj = curObj.GetPropertyObject(this.nominalValuePath, 0);
					ModifyPropNumFormatAndValue(ref nominalObj, numFormat);
				}

				PropertyObject lowObj = curObj.GetPropertyObject(this.lowLimitPath, 0);
				ModifyPropNumFormatAndValue(ref lowObj, numFormat);

				PropertyObject highObj = curObj.GetPropertyObject(this.highLimitPath, 0);
				ModifyPropNumFormatAndValue(ref highObj, numFormat);

				string dataPath = multipleNum ? multiNumDataPath : "Result.Numeric";
				PropertyObject testResultsObj = curObj.GetPropertyObject(dataPath, 0);
				testResultsObj.NumericFormat = numFormat;
			}

			// Gets the state used to store the formats and values of the limits, so that an undo
			// operation can be performed.
			public object GetStateForUndo(object root)
			{
				PropertyObject curObj = root as PropertyObject;
				bool containsEQTProperties = panel.ContainsEQTProperties;
				double nominalValue = containsEQTProperties ? curObj.GetValNumber(this.nominalValuePath, 0) : 0;
				double lowValue = curObj.GetValNumber(this.lowLimitPath, 0);
				double highValue = curObj.GetValNumber(this.highLimitPath, 0);
				PropertyObject nominalObj = containsEQTProperties ? curObj.GetPropertyObject(this.nominalValuePath, 0) : null;
				PropertyObject lowObj = curObj.GetPropertyObject(this.lowLimitPath, 0);
				PropertyObject highObj = curObj.GetPropertyObject(this.highLimitPath, 0);
				string numFormatNominal = nominalObj?.NumericFormat ?? string.Empty, numFormatLow = lowObj.NumericFormat, numFormatHigh = highObj.NumericFormat;
				string dataPath = multipleNum ? multiNumDataPath : "Result.Numeric";
				PropertyObject testResultsObj = curObj.GetPropertyObject(dataPath, 0);
				string numFormatResultData = testResultsObj.NumericFormat;
				return new NumericFormatData(numFormatNominal, numFormatLow, numFormatHigh, nominalValue, lowValue, highValue, numFormatResultData);
			}

			// Determines whether the underlying PropertyAccessor is editable.
			public bool IsEditable(object stepObject)
			{
				bool editable = false;
				bool containsEQTProperties = panel.ContainsEQTProperties;
				if (!containsEQTProperties)
				{
					PropertyObjectPartDescriptors.Remove(nominalValueFormatDescriptor);
				}
				try
				{
					editable = IsPropertyEditable(stepObject);
				}
				catch
				{
					throw;
				}
				finally
				{
					if (!containsEQTProperties)
					{
						PropertyObjectPartDescriptors.Add(nominalValueFormatDescriptor);
					}
				}
				return editable;
			}

			// restore the state information back into the current property
			public void RestoreStateForUndo(object root, object stateObject)
			{
				PropertyObject curObj = root as PropertyObject;
				NumericFormatData nfd = (NumericFormatData)stateObject;
				bool containsEQTProperties = panel.ContainsEQTProperties;
				if (panel.ContainsEQTProperties)
				{
					PropertyObject nominalObj = curObj.GetPropertyObject(this.nominalValuePath, 0);
					nominalObj.NumericFormat = nfd.numFormatNominal;
					nominalObj.SetValNumber("", 0, nfd.nominalVal);
				}
				PropertyObject lowObj = curObj.GetPropertyObject(this.lowLimitPath, 0);
				PropertyObject highObj = curObj.GetPropertyObject(this.highLimitPath, 0);
				lowObj.NumericFormat = nfd.numFormatLow;
				highObj.NumericFormat = nfd.numFormatHigh;
				lowObj.SetValNumber("", 0, nfd.lowVal);
				highObj.SetValNumber("", 0, nfd.highVal);

				string dataPath = multipleNum ? multiNumDataPath : "Result.Numeric";
				PropertyObject testResultsObj = curObj.GetPropertyObject(dataPath, 0);
				testResultsObj.NumericFormat = nfd.numFormatResultData;
			}

			// get the default value
			public object GetDefaultValue(object curObject)
			{
				if (multipleNum)
				{
					// For a Multinumeric it is the value of the type definition of the measurement.
					PropertyObject curObj = curObject as PropertyObject;
					return GetValue(curObj.GetTypeDefinition("", 0));
				}
				else
				{
					// For a test step, this is the value of the step type.
					return GetValue(
						base.GetStep(curObject).StepType as PropertyObject);
				}
			}
		}

		// These class are needed to create the Comparison Type Expression Cell so that I can
		// set the "Unknown Comparison Type" error string.
		private class CompTypeCellBinder : ExprTextBoxPropertyPanelCellBinder
		{
			public CompTypeCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
				: base(propertySpecifier, commandDescription)
			{
			}

			/// <summary>
			/// Applies the base parse check, then rejects a quoted literal that is not one of the
			/// offered comparisons. This is the same rule as the text box handler, applied when the
			/// grid checks the cell.
			/// </summary>
			protected override TSError CheckExpression(IPropertySource propertySource, ExpressionEvaluationArgs evaluationArgs, Expression expression, out string errorMessage)
			{
				TSError errorCode = base.CheckExpression(propertySource, evaluationArgs, expression, out errorMessage);
				if (errorCode == TSError.TS_Err_NoError)
				{
					ExpressionWrapper expr = new ExpressionWrapper (Panel.Engine, 1);
					expr.Text = expression.Text;
					if (expr.IsStringLiteral())
					{
						bool validStringLiteral = false;
						foreach (object obj in ExprTextBoxProperties.ComboBoxItems)
						{
							IEnumerationItem enumItem = GetComboBoxEnumItem(obj);
							if (expression.Text.Equals(enumItem.EnumValue.ToString(), StringComparison.OrdinalIgnoreCase))
							{
								validStringLiteral = true;
								break;
							}
						}
						if (!validStringLiteral)
						{
							errorCode = NationalInstruments.TestStand.Interop.API.TSError.TS_UserError_ExpressionKeywordEnumItemInvalid;
							errorMessage = Panel.Translator.Translate ("NUM_LIMIT_INVALID_COMP_TYPE_CONSTANT", NumLimitUserControl.ERR_DESCR);
						}
					}
				}
				return errorCode;
			}
		}

		private class ThresholdTypeCellBinder : ExprTextBoxPropertyPanelCellBinder
		{
			public ThresholdTypeCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
				: base(propertySpecifier, commandDescription)
			{
			}

			protected override TSError CheckExpression(IPropertySource propertySource, ExpressionEvaluationArgs evaluationArgs, Expression expression, out string errorMessage)
			{
				TSError errorCode = base.CheckExpression(propertySource, evaluationArgs, expression, out errorMessage);
				if (errorCode == TSError.TS_Err_NoError)
				{
					ExpressionWrapper expr = new ExpressionWrapper (Panel.Engine, 1);
					expr.Text = expression.Text;
					if (expr.IsStringLiteral())
					{
						bool validStringLiteral = false;
						foreach (object obj in ExprTextBoxProperties.ComboBoxItems)
						{
							IEnumerationItem enumItem = GetComboBoxEnumItem(obj);
							if (expression.Text.Equals(enumItem.EnumValue.ToString(), StringComparison.OrdinalIgnoreCase))
							{
								validStringLiteral = true;
								break;
							}
						}
						if (!validStringLiteral)
						{
							errorCode = NationalInstruments.TestStand.Interop.API.TSError.TS_UserError_ExpressionKeywordEnumItemInvalid;
							errorMessage = Panel.Translator.Translate ("NUM_LIMIT_INVALID_THRESHOLD_TYPE_CONSTANT", NumLimitUserControl.ERR_DESCR);
						}
					}
				}
				return errorCode;
			}
		}

		private class LimitPropertyCellBinder : ExprTextBoxPropertyPanelCellBinder
		{
			private NumLimitUserControl mPanel;
			private NumLimitUserControl.RowIds mRowId;

			public LimitPropertyCellBinder(NumLimitUserControl panel, NumLimitUserControl.RowIds rowId, IPropertySpecifier propertySpecifier, 
					string commandDescription)
				: base(propertySpecifier, commandDescription)
			{
				mPanel = panel;
				mRowId = rowId;
			}

			/// <summary>
			/// Low and high enablement comes from the flags set by GetLogicalSentence, so a
			/// single-limit comparison greys out High and LOG greys out both. The nominal cell uses
			/// the base rule.
			/// </summary>
			public override bool GetEnabled(IPropertySource propertySource)
			{
				if (mRowId == RowIds.Low)
				{
					return mPanel.mLowLimitEnabled;
				}
				else if (mRowId == RowIds.High)
				{
					return mPanel.mHighLimitEnabled;
				}
				else
				{
					return base.GetEnabled(propertySource);
				}
			}
		}
		#endregion

		#region Comparison Type Collection

		// This class represents a single type of comparison.
		// m_cond1 works alone with the description for single limit comparisons; comparisons with
		// two limits also use m_cond2, joined by m_andOrLabel ("and" or "or").
		// m_numLimits is the number of limits the comparison uses (see GetNumLimits).
		public class ComparisonType
		{
			public string m_compType;
			public string m_listBoxString;
			public string m_cond1;
			public string m_cond2;
			public string m_description;
			public string m_andOrLabel;
			public int m_numLimits;
		}

		// The ComparisonType is a colletion of ComparisonType objects. Note that the actual colleciton is stored
		// in an ArrayList object.
		public class ComparisonTypes
		{
			private ITranslator Translator;
			public ComparisonType this[int index]
			{
				get
				{
					return (ComparisonType)mTypesContainer[index];
				}

				set
				{
					mTypesContainer[index] = value;
				}
			}

			// returns the comparison type object whose constant string (example: "GT") matches
			// the string passed in.  If none matches, the GELE comparison type is returned.
			public ComparisonType FindByConstantString(string str, ref bool typeExists)
			{
				foreach(ComparisonType curType in mTypesContainer)
				{
					if (str.Equals("\"" + curType.m_compType + "\"", StringComparison.OrdinalIgnoreCase))
					{
						typeExists = true;
						return curType;
					}
				}
				typeExists = false;
				foreach(ComparisonType curType in mTypesContainer)
				{
					if (curType.m_listBoxString.Equals(Translator.Translate("GELE", NumLimitUserControl.RESOURCE_MODULE_OBJ)))
					{
						return curType;
					}
				}
				return null;
			}

			/// <summary>
			/// Like FindByConstantString, but for the bare code, for example "GT". Falls back to
			/// the GELE entry.
			/// </summary>
			public ComparisonType FindByCompString(string str, ref bool typeExists)
			{
				foreach(ComparisonType curType in mTypesContainer)
				{
					if (curType.m_compType.Equals(str, StringComparison.OrdinalIgnoreCase))
					{
						typeExists = true;
						return curType;
					}
				}
				typeExists = false;
				foreach(ComparisonType curType in mTypesContainer)
				{
					if (curType.m_compType.Equals("GELE", StringComparison.OrdinalIgnoreCase))
					{
						return curType;
					}
				}
				return null;
			}
			
			// Gets the number of limits of the comparison type.  These values can be
			//		0 = LOG (see Description field for logging).
			//		1 = simple operator, one field, e.g. ">=" takes one value following.
			//		2 = between or outside, two fields.
			//		3 = threshold comparison (EQT).
			public int GetNumLimits (string in_compType, ref bool typeExists)
			{
				foreach(ComparisonType curType in mTypesContainer)
				{
					if (curType.m_compType.Equals(in_compType, StringComparison.OrdinalIgnoreCase))
					{
						typeExists = true;
						return curType.m_numLimits;
					}
				}
				typeExists = false;
				foreach(ComparisonType curType in mTypesContainer)
				{
					if (curType.m_compType.Equals("GELE", StringComparison.OrdinalIgnoreCase))
					{
						return curType.m_numLimits;
					}
				}
				return -1;
			}

			ArrayList mTypesContainer = new ArrayList();
    
			/// <summary>
			/// The order here fixes the indexer positions.
			/// </summary>
			public ComparisonTypes(ITranslator translator)
			{
				Translator = translator;
				// Note, we could have used a resource file to do all of these initializations, but
				// only strings go into resource files and Boolean values would be dealt with as strings.

				ComparisonType curType;

				// Equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "EQ";
				curType.m_listBoxString  = Translator.Translate("EQ", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "==";
				curType.m_numLimits      = 1;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Equal with threshold comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "EQT";
				curType.m_listBoxString  = Translator.Translate("EQT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">=";
				curType.m_cond2          = "<=";
				curType.m_numLimits      = 3;
				curType.m_description    = Translator.Translate ("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate ("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Not Equals comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "NE";
				curType.m_listBoxString  = Translator.Translate("NE", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "!=";
				curType.m_numLimits      = 1;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);
		
				// Greater than comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "GT";
				curType.m_listBoxString  = Translator.Translate("GT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">";
				curType.m_numLimits      = 1;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Less than comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "LT";
				curType.m_listBoxString  = Translator.Translate("LT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "<";
				curType.m_numLimits      = 1;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Greater than or equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "GE";
				curType.m_listBoxString  = Translator.Translate("GE", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">=";
				curType.m_numLimits      = 1;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Less than or equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "LE";
				curType.m_listBoxString  = Translator.Translate("LE", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "<=";
				curType.m_numLimits      = 1;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);
		
				// Greater than AND less than comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "GTLT";
				curType.m_listBoxString  = Translator.Translate("GTLT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">";
				curType.m_cond2          = "<";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Greater than or equal AND less than or equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "GELE";
				curType.m_listBoxString  = Translator.Translate("GELE", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">=";
				curType.m_cond2          = "<=";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Greater than or equal AND less than comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "GELT";
				curType.m_listBoxString  = Translator.Translate("GELT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">=";
				curType.m_cond2          = "<";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Greater than AND less than or equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "GTLE";
				curType.m_listBoxString  = Translator.Translate("GTLE", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = ">";
				curType.m_cond2          = "<=";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Less than OR greater than comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "LTGT";
				curType.m_listBoxString  = Translator.Translate("LTGT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "<";
				curType.m_cond2          = ">";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("OR", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Less than or equal OR greater than equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "LEGE";
				curType.m_listBoxString  = Translator.Translate( "LEGE", RESOURCE_MODULE_OBJ );
				curType.m_cond1          = "<=";
				curType.m_cond2          = ">=";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("OR", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Less than or equal OR greater than comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "LEGT";
				curType.m_listBoxString  = Translator.Translate("LEGT", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "<=";
				curType.m_cond2          = ">";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("OR", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// Less than OR greater than or equal comparison type
				curType               = new ComparisonType();
				curType.m_compType       = "LTGE";
				curType.m_listBoxString  = Translator.Translate("LTGE", RESOURCE_MODULE_OBJ);
				curType.m_cond1          = "<";
				curType.m_cond2          = ">=";
				curType.m_numLimits      = 2;
				curType.m_description    = Translator.Translate("MEASUREMENT_MUST_BE", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("OR", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);

				// The Log only type
				curType               = new ComparisonType();
				curType.m_compType       = "LOG";
				curType.m_listBoxString  = Translator.Translate("LOG", RESOURCE_MODULE_OBJ);
				curType.m_numLimits      = 0;
				curType.m_description    = Translator.Translate("MEAS_LOGDESCR", RESOURCE_MODULE_OBJ);
				curType.m_andOrLabel     = Translator.Translate("AND", RESOURCE_MODULE_OBJ);
				mTypesContainer.Add(curType);
			}
		}
		#endregion

        // Holds the comparison settings of a single measurement.
        public class Comparison
		{
            public double high;
            public double low;
            public double nominal;
            public string thresholdType = "";
            public string compDisplayString = "";
            public string compType = "";
            public string numericFormat = "";
            public string units = "";
            public string compTypeExpr = "";
            public string highExpr = "";
            public string lowExpr = "";
            public string nominalValueExpr = "";
        }
        #region Threshold Type

        // This class represents a single threshold type used by the threshold comparison.
        public class ThresholdType
		{
			private string m_thresholdType;
			private string m_listBoxString;
			private int m_impactFactor;

			public ThresholdType(string thresholdType, string listBoxString, int impactFactor)
			{
				m_thresholdType = thresholdType;
				m_listBoxString = listBoxString;
				m_impactFactor = impactFactor;
			}

			public string ThresholdTypeString
			{
				get
				{
					return m_thresholdType;
				}
			}

			public string ListBoxString
			{
				get
				{
					return m_listBoxString;
				}
			}

			public int ImpactFactor
			{
				get
				{
					return m_impactFactor;
				}
			}
			
			/// <summary>
			/// Turns a nominal value and a threshold into one absolute limit. PERCENTAGE and PPM
			/// scale the threshold by the nominal and divide by ImpactFactor (100 or 1000000).
			/// DELTA adds or subtracts the threshold unchanged (ImpactFactor 1). For example,
			/// nominal 10 with a 5 PERCENTAGE threshold gives a low of 10 - 10*5/100 = 9.5 and a
			/// high of 10.5. Nominal 5 with a 200 PPM threshold gives a low of 5 - 5*200/1000000 =
			/// 4.999. DELTA with nominal 10 and threshold 0.2 gives 9.8 and 10.2.
			/// </summary>
			public double GetThresholdLimit(double nominalValue, double threshold, bool isLowLimit)
			{
				double retVal = 0;
				if (ThresholdTypeString == "PERCENTAGE" || ThresholdTypeString == "PPM")
				{
					// For a nominal of zero or below, the signs swap, so the low limit still lands
					// below the high one. For example, nominal -10 with 5 PERCENTAGE gives a low
					// of -10 + (-10*5/100) = -10.5 and a high of -9.5. A nominal of exactly 0
					// gives 0 for both limits in the relative modes.
					if (nominalValue > 0)
					{
						retVal = isLowLimit ? nominalValue - (nominalValue * threshold / ImpactFactor) :
							nominalValue + (nominalValue * threshold / ImpactFactor);
					}
					else
					{
						retVal = isLowLimit ? nominalValue + (nominalValue * threshold / ImpactFactor) :
							nominalValue - (nominalValue * threshold / ImpactFactor);
					}
				}
				else
				{
					retVal = isLowLimit ? nominalValue - threshold : nominalValue + threshold;
				}
				return retVal;
			}

			public string GetLogicalSentenceForThresholdType(ITranslator translator, bool isLowLimit, bool isNominalNegative)
			{
				string retVal = string.Empty;
				string nominalValue = translator.Translate("NOMINAL_VALUE", NumLimitUserControl.RESOURCE_MODULE_OBJ);
				string thresholdVal = isLowLimit ? translator.Translate("LOWER_THRESHOLD", NumLimitUserControl.RESOURCE_MODULE_OBJ) :
					translator.Translate("UPPER_THRESHOLD", NumLimitUserControl.RESOURCE_MODULE_OBJ);
				// The operator shown flips with the sign of the nominal, matching the sign swap in
				// GetThresholdLimit. A negative nominal shows "+" for the lower side and "-" for
				// the upper side.
				string nominalSymbol = isLowLimit ? (isNominalNegative ? " + " : " - ") : (isNominalNegative ? " - " : " + ");
				// Rely on ThresholdTypeString for the type of sentence
				if (ThresholdTypeString == "PERCENTAGE" || ThresholdTypeString == "PPM")
				{
					// Produces text such as "[Nominal - (Nominal * Lower Threshold / 100)]". It is
					// used when the nominal or the threshold is not a numeric literal, so no
					// number can be computed.
					retVal = "[" + nominalValue + nominalSymbol + "(" + nominalValue + " * " + thresholdVal + " / " + ImpactFactor.ToString() + ")]";
				}
				else
				{
					retVal = "(" + nominalValue + nominalSymbol + thresholdVal + ")";
				}

				return retVal;
			}
		}

        // This class represents a collection of ThresholdType objects. Note that the actual colleciton is stored
        // in an ArrayList object.
        public class ThresholdTypes
		{
			private ITranslator Translator;
			private static ThresholdTypes mInstance = null;
			public ThresholdType this[int index]
			{
				get
				{
					return (ThresholdType)mThresholdTypesContainer[index];
				}

				set
				{
					mThresholdTypesContainer[index] = value;
				}
			}
			/// <summary>
			/// Matches the quoted form without regard to case. When nothing matches, the entry
			/// whose name equals the translated percentage label is returned, with typeExists
			/// false.
			/// </summary>
			public ThresholdType FindByConstantString(string str, ref bool typeExists)
			{
				foreach(ThresholdType curType in mThresholdTypesContainer)
				{
					if (str.Equals("\"" + curType.ThresholdTypeString + "\"", StringComparison.OrdinalIgnoreCase))
					{
						typeExists = true;
						return curType;
					}
				}
				typeExists = false;
				foreach(ThresholdType curType in mThresholdTypesContainer)
				{
					if (curType.ListBoxString.Equals (Translator.Translate("THRESHOLD_TYPE_PERCENTAGE", RESOURCE_MODULE_OBJ)))
					{
						return curType;
					}
				}
				return null;
			}

			public ThresholdType FindByThresholdString(string str, ref bool typeExists)
			{
				foreach(ThresholdType curType in mThresholdTypesContainer)
				{
					if (curType.ThresholdTypeString.Equals(str, StringComparison.OrdinalIgnoreCase))
					{
						typeExists = true;
						return curType;
					}
				}
				typeExists = false;
				foreach(ThresholdType curType in mThresholdTypesContainer)
				{
					if (curType.ThresholdTypeString.Equals ("THRESHOLD_TYPE_PERCENTAGE", StringComparison.OrdinalIgnoreCase))
					{
						return curType;
					}
				}
				return null;
			}

			System.Collections.ArrayList mThresholdTypesContainer = new System.Collections.ArrayList (3);
    
			private ThresholdTypes(ITranslator translator)
			{
				Translator = translator;

				ThresholdType curType;

				// Percentage limits
                curType = new ThresholdType("PERCENTAGE", Translator.Translate("THRESHOLD_TYPE_PERCENTAGE", RESOURCE_MODULE_OBJ), 100);
				mThresholdTypesContainer.Add(curType);

				// Parts per million limits
                curType = new ThresholdType("PPM", Translator.Translate("THRESHOLD_TYPE_PPM", RESOURCE_MODULE_OBJ), 1000000);
				mThresholdTypesContainer.Add(curType);

				// Delta limits
                curType = new ThresholdType("DELTA", Translator.Translate("THRESHOLD_TYPE_DELTA", RESOURCE_MODULE_OBJ), 1);
				mThresholdTypesContainer.Add(curType);

			}

			/// <summary>
			/// Not synchronized. Intended for calls on the UI thread.
			/// </summary>
			public static ThresholdTypes GetInstance(ITranslator translator)
			{
				if (mInstance == null)
				{
					mInstance = new ThresholdTypes(translator);
				}
				return mInstance;
			}
		}
		#endregion
	}
}
#pragma warning restore 108
