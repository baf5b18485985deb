/*
 * Edits the list of measurements on the selected TestStand steps and keeps three parallel step
 * arrays, the measurements in Result.Measurement plus DataSourceArray and NumericArray, at the
 * same length and in the same order. A grid shows one row per measurement in index, name and
 * settings columns. The add, remove and move buttons each run one of three nested method
 * specifiers through the step collection's modifying method invoker. Each specifier first pads or
 * truncates the two side arrays to the measurement count, then changes all three arrays at the
 * same positions. The rows selected in the grid drive the limit editor on the right through a
 * property source that looks up the selected measurements again on every call. Initialize creates
 * the panel manager, the specifiers and the columns, and the refresh, selection and button members
 * all depend on them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

using NationalInstruments.TestStand.SeqEdit.Support;

using NationalInstruments.TestStand.TSUtils;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public partial class NI_MultipleNumericLimitTestLimitsSettingsPanel : StepTypeSettingsPanel, IHelpSupport
	{
        /// <summary>
        /// Panel-level read-only flag. RefreshReadOnlyState copies the edit manager's flag into it,
        /// and EnableMeasButtons checks both this flag and the edit manager's flag before enabling
        /// any button.
        /// </summary>
        private bool mReadOnly = false;
        /// <summary>
        /// Binds the measurement array to the grid. Its RootData's collection accessor is what
        /// MeasurementsCollection returns, so it must exist, which Initialize ensures, before any
        /// refresh, selection or button handling runs.
        /// </summary>
        private PropertyArrayPropertyPanelManager mMeasurementsPanelManager;

        /// <summary>
        /// Specifiers behind the name, index and settings columns, all created in Initialize.
        /// </summary>
        private IPropertySpecifier mMeasurementNamePropertySpecifier;
        private IPropertySpecifier mMeasurementIndexPropertySpecifier;
        private IPropertySpecifier mMeasurementSettingsPropertySpecifier;

        /// <summary>
        /// Lookup strings relative to each step object. The two array strings and ExpectedNumMeas
        /// are handed to the method specifiers, and MeasLookupString also tells the grid and the
        /// limit editor which array to show.
        /// </summary>
        public const string MeasLookupString = "Result.Measurement";
        public const string DataSourceLookupString = "DataSource";
        public const string DataSourceArrayLookupString = "DataSourceArray";
        public const string NumericArrayLookupString = "NumericArray";
        public const string ExpectedNumMeasLookupString = "ExpectedNumMeas";

        /// <summary>
        /// Returned as this panel's HelpID, while HelpFilePath stays empty.
        /// </summary>
        const int InsertionHelpId = 9208;

        /// <summary>
        /// These values serve both as the column IDs and as positions in the grid's Columns
        /// collection in ResizeColumns, so their order must match the order in which Initialize
        /// adds the columns.
        /// </summary>
        private enum ColumnIds { kIndex, kName, kSettings };

        private PropertyPanelControlWithAssociatedDeleteButton mMeasurementsPropertyPanelControl;

        private NumLimitUserControl mNumLimitUserControl;

        /// <summary>
        /// Created once in Initialize with the panel's Engine and reused for every button click.
        /// </summary>
        private MoveMeasMethodSpecifier mMoveMeasMethodSpecifier;
        private RemoveMeasMethodSpecifier mRemoveMeasMethodSpecifier;
        private InsertMeasMethodSpecifier mInsertMeasMethodSpecifier;

        /// <summary>
        /// Gives the limit editor a property source that always matches the current grid selection.
        /// Every member rebuilds the underlying source from SelectedSteps and the selected row
        /// indices at call time, so a change of selection needs no new object.
        /// </summary>
        private class MultiMeasurementsPropertySource : IPropertySource
        {
            private PropertyPanelControl mMeasurementsPanelControl;
            private ISelectedIndices mSelectedMeasurementIndices;
            private StepSettingsPanel mMeasurementsSettingsPanel;

            public MultiMeasurementsPropertySource(StepSettingsPanel measurementsPanel,
                PropertyPanelControl measurementsPanelControl
                )
            {
                this.mMeasurementsSettingsPanel = measurementsPanel;
                this.mMeasurementsPanelControl = measurementsPanelControl;

                // Tracks which grid rows are selected, and GetPropertySource reads it to narrow
                // the array accessor.
                mSelectedMeasurementIndices = new PropertyPanelSelectionMonitor(mMeasurementsPanelControl);               
            }

            /// <summary>
            /// Gets the measurement array accessor of the currently selected steps and narrows it
            /// to the selected rows. Every member below calls this anew instead of caching the
            /// result.
            /// </summary>
            private IPropertySource GetPropertySource()
            {
                PropertyObjectArrayAccessor arrayAccessor = mMeasurementsSettingsPanel.SelectedSteps.GetPropertyObjectArrayAccessor(NI_MultipleNumericLimitTestLimitsSettingsPanel.MeasLookupString);
                return arrayAccessor.GetPropertySource(mSelectedMeasurementIndices);
            }

            public IEditManager EditManager
            {
                get
                {
                    return GetPropertySource().EditManager;
                }
            }

            public TSUtils.ISelectedObjects SelectedObjects
            {
                get
                {
                    return GetPropertySource().SelectedObjects;
                }
            }

            public ModifyingMethodInvoker<TSelectedObject> GetModifyingMethodInvoker<TSelectedObject>(IModifyingMethodSpecifier<TSelectedObject> methodSpecifier)
            {
                return GetPropertySource().GetModifyingMethodInvoker<TSelectedObject>(methodSpecifier);
            }

            public ModifyingMethodInvoker GetModifyingMethodInvoker(IModifyingMethodSpecifier methodSpecifier)
            {
                return GetPropertySource().GetModifyingMethodInvoker(methodSpecifier);
            }


            public NonModifyingMethodInvoker GetNonModifyingMethodInvoker(INonModifyingMethodSpecifier methodSpecifier)
            {
                return GetPropertySource().GetNonModifyingMethodInvoker(methodSpecifier);
            }

            public IPropertyValueAccessor GetPropertyAccessor(IPropertySpecifier propertySpecifier)
            {
                return GetPropertySource().GetPropertyAccessor(propertySpecifier);
            }

            public IPropertyObjectAccessor GetPropertyObjectAccessor(string propertyLookupString)
            {
                return GetPropertySource().GetPropertyObjectAccessor(propertyLookupString);
            }
        }

        #region IMethodInvoker

        private static class MethodSpecifierUtility
        {
            /// <summary>
            /// Treats the measurement count as the authority and brings the other two arrays to
            /// that length by appending default elements or cutting elements off the end. Example:
            /// with 3 measurements, 1 data source and 5 numerics, data sources are added at indices
            /// 1 and 2 and the numeric array is cut to 3 elements.
            /// </summary>
            public static void FixArrayInconsistencies(Engine engine, PropertyObject stepObject, PropertyObject measurementsArray, PropertyObject dataSourceArray, PropertyObject numericArray)
            {
                int numMeasurement = measurementsArray.GetNumElements();
                int numDataSources = dataSourceArray.GetNumElements();
                int numNumerics = numericArray.GetNumElements();

                // to make it consistent, add and remove at the end if required
                if (numMeasurement > numDataSources)
                {
                    // Starting at the current data source count makes each new default expression
                    // reference its own index.
                    for (int index = numDataSources; index < numMeasurement; index++)
                    {
                        AddDataSourceElement(engine, stepObject, index, dataSourceArray);
                    }
                }
                else if (numDataSources > numMeasurement)
                {
                    Int32 option = 0;
                    dataSourceArray.SetNumElements(numMeasurement, option);
                }

                if (numMeasurement > numNumerics)
                {
                    for (int index = numNumerics; index < numMeasurement; index++)
                    {
                        AddNumericArrayElement(engine, index, numericArray);
                    }
                }
                else if (numNumerics > numMeasurement)
                {
                    Int32 option = 0;
                    numericArray.SetNumElements(numMeasurement, option);
                }
            }

            /// <summary>
            /// Inserts a new Expression container at insertionIndex. When the step's
            /// UseIndividualDataSources flag is true, the expression indexes into the step's
            /// DataSource string, or into Step.NumericArray when that string is empty. Example:
            /// index 2 with DataSource "Locals.Arr" gives "Locals.Arr[2]", and an empty DataSource
            /// gives "Step.NumericArray[2]". When the flag is false, the expression text is not
            /// set.
            /// </summary>
            public static void AddDataSourceElement(Engine engine, PropertyObject stepObject, int insertionIndex, PropertyObject dataSourceArray)
            {
                PropertyObject expressionObj = engine.NewPropertyObject(PropertyValueTypes.PropValType_Container, false, "Expression", 0);

                bool useIndividualDataSources = stepObject.GetValBoolean("UseIndividualDataSources", 0);
                if (useIndividualDataSources)
                {
                    string initialStr = stepObject.GetValString(DataSourceLookupString, 0);
                    if (String.IsNullOrEmpty(initialStr))
                        expressionObj.SetValString("", 0, "Step.NumericArray[" + MiscUtil.IntToString(insertionIndex, false) + "]");
                    else
                        expressionObj.SetValString("", 0, initialStr + "[" + MiscUtil.IntToString(insertionIndex, false) + "]");
                }

                dataSourceArray.SetPropertyObjectByOffset(insertionIndex, 1, expressionObj);
            }

            /// <summary>
            /// Inserts a new unnamed number at insertionIndex so the numeric array stays aligned
            /// with the measurements.
            /// </summary>
            public static void AddNumericArrayElement(Engine engine, int insertionIndex, PropertyObject numericArray)
            {
                // add new element in Numerics array
                PropertyObject numericValue = engine.NewPropertyObject(PropertyValueTypes.PropValType_Number, false, "", 0);
                numericArray.SetPropertyObjectByOffset(insertionIndex, 1, numericValue);
            }
        }

        /// <summary>
        /// Moves each selected measurement one slot up or down, and moves the matching data source
        /// and numeric elements with it. arguments[0] is the ordered list of selected indices and
        /// arguments[1] is the moveDown flag, as passed by MoveMeasurement.
        /// </summary>
        private class MoveMeasMethodSpecifier : StepMethodSpecifierBase, IModifyingMethodSpecifier, IModifyingMethodSpecifier<PropertyObject>
        {
            private Engine mEngine;
            private string mArrayPath;
            private string mDataSourceArrayPath;
            private string mNumericArrayPath;

            public MoveMeasMethodSpecifier(string arrayPath, Engine engine, string dataSourceArrayPath, string numericArrayPath)
            {
                this.mEngine = engine;
                mArrayPath = arrayPath;
                mDataSourceArrayPath = dataSourceArrayPath;
                mNumericArrayPath = numericArrayPath;
            }

            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                IList<int> selectedIndexes = (IList<int>)arguments[0];
                bool moveDown = (bool)arguments[1];

                PropertyObject measArray = stepObject.GetPropertyObject(mArrayPath, 0);
                PropertyObject dataSourceArray = stepObject.GetPropertyObject(mDataSourceArrayPath, 0);
                PropertyObject numericArray = stepObject.GetPropertyObject(mNumericArrayPath, 0);

                // Reconciling first makes the from and to positions refer to the same measurement
                // in all three arrays.
                MethodSpecifierUtility.FixArrayInconsistencies(this.mEngine, stepObject, measArray, dataSourceArray, numericArray);
                // reversePosition counts down from the end of the ordered selection. Moving down walks
                // the selection from last to first, so a row never lands on a slot that a later
                // selected row still has to leave. With rows 2 and 3 moving down, 3 goes to 4
                // first, then 2 goes to 3.
                int reversePosition = selectedIndexes.Count;
                for (int selectedIndex = 0; selectedIndex < selectedIndexes.Count; selectedIndex++)
                {
                    reversePosition--;
                    // Moving up walks the selection from first to last, the mirror of the downward
                    // case. With rows 2 and 3 moving up, 2 goes to 1 first, then 3 goes to 2.
                    int from = moveDown ? selectedIndexes[reversePosition] : selectedIndexes[selectedIndex];
                    int to = moveDown ? from + 1 : from - 1;

                    // Each move takes the element, deletes it and puts it back at the target
                    // index, which counts positions in the shortened array. Example: moving row 2
                    // down in [A,B,C,D] deletes C to get [A,B,D] and inserts it at 3 to get
                    // [A,B,D,C]. The panel enables Move Up only when row 0 is not selected and
                    // Move Down only when the last row is not selected.
                    PropertyObject measToBeMoved = measArray.GetPropertyObjectByOffset(from, 0);
                    measArray.DeleteElements(from, 1, 0);
                    measArray.SetPropertyObjectByOffset(to, 1, measToBeMoved);

                    PropertyObject dataSourceToBeMoved = dataSourceArray.GetPropertyObjectByOffset(from, 0);
                    dataSourceArray.DeleteElements(from, 1, 0);
                    dataSourceArray.SetPropertyObjectByOffset(to, 1, dataSourceToBeMoved);

                    PropertyObject numericToBeMoved = numericArray.GetPropertyObjectByOffset(from, 0);
                    numericArray.DeleteElements(from, 1, 0);
                    numericArray.SetPropertyObjectByOffset(to, 1, numericToBeMoved);
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes the selected measurements and the matching data source and numeric elements,
        /// then stores the remaining count in ExpectedNumMeas.
        /// </summary>
        private class RemoveMeasMethodSpecifier : StepMethodSpecifierBase, IModifyingMethodSpecifier, IModifyingMethodSpecifier<PropertyObject>
        {
            private Engine mEngine;
            private string mArrayPath;

            private string mDataSourceArrayPath;

            private string mNumericArrayPath;

            private string mExpectedNumMeasPath;

            public RemoveMeasMethodSpecifier(string arrayPath, Engine engine, string dataSourceArrayPath, string numericArrayPath, string expectedNumMeasPath)
            {
                this.mEngine = engine;
                this.mArrayPath = arrayPath;

                this.mDataSourceArrayPath = dataSourceArrayPath;

                this.mNumericArrayPath = numericArrayPath;

                this.mExpectedNumMeasPath = expectedNumMeasPath;
            }

            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                IList<int> selectedIndexes = (IList<int>)arguments[0];
                PropertyObject measArray = stepObject.GetPropertyObject(mArrayPath, 0);

                PropertyObject dataSourceArray = stepObject.GetPropertyObject(mDataSourceArrayPath, 0);
                PropertyObject numericArray = stepObject.GetPropertyObject(mNumericArrayPath, 0);

                MethodSpecifierUtility.FixArrayInconsistencies(this.mEngine, stepObject, measArray, dataSourceArray, numericArray);

                // The list must be ascending, because each earlier deletion shifts later rows down
                // by one, which is why i is subtracted. Example: for selection 1,3,4 the deletions
                // happen at 1, then 3-1=2, then 4-2=2.
                for (int i = 0; i < selectedIndexes.Count; i++)
                {
                    int currentIndex = selectedIndexes[i];
                    currentIndex -= i;

                    int numMeasurements = measArray.GetNumElements();
                    // Indices outside the current array are skipped. One bounds check covers all
                    // three arrays because they were made the same length above.
                    if (currentIndex >= 0 && currentIndex < numMeasurements)
                    {
                        measArray.DeleteElements(currentIndex, 1, 0);
                        
                        dataSourceArray.DeleteElements(currentIndex, 1, 0);
                        
                        numericArray.DeleteElements(currentIndex, 1, 0); // delete the numerics in this loop so I don't have to pass selected indexes
                    }
                }

                stepObject.SetValNumber(mExpectedNumMeasPath, 0, measArray.GetNumElements());

                return true;
            }
        }

        /// <summary>
        /// Appends one measurement at the end of the array, either a copy of the measurement at
        /// arguments[0] or a default one when that index is out of range, and appends a matching
        /// data source and numeric element.
        /// </summary>
        private class InsertMeasMethodSpecifier : StepMethodSpecifierBase, IModifyingMethodSpecifier, IModifyingMethodSpecifier<PropertyObject>
        {
            private string mArrayPath;
            private Engine mEngine;

            private string mDataSourceArrayPath;

            private string mNumericArrayPath;

            private string mExpectedNumMeasPath;

            public InsertMeasMethodSpecifier(string arrayPath, Engine engine, string dataSourceArrayPath, string numericArrayPath, string expectedNumMeasPath)
            {
                this.mArrayPath = arrayPath;
                this.mEngine = engine;
                this.mDataSourceArrayPath = dataSourceArrayPath;
                this.mNumericArrayPath = numericArrayPath;

                this.mExpectedNumMeasPath = expectedNumMeasPath;
            }

            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                int insertionIndex = 0;
                int cloneSourceIndex = (int)arguments[0];

                PropertyObject measurementsArray = stepObject.GetPropertyObject(mArrayPath, 0);
                PropertyObject dataSourceArray = stepObject.GetPropertyObject(mDataSourceArrayPath, 0);
                PropertyObject numericArray = stepObject.GetPropertyObject(mNumericArrayPath, 0);

                MethodSpecifierUtility.FixArrayInconsistencies(this.mEngine, stepObject, measurementsArray, dataSourceArray, numericArray);

                int numMeasurements = measurementsArray.GetNumElements();
                insertionIndex = numMeasurements;

                // add new element in Measurements array
                PropertyObject measurementObj;
                // AddMeasurement passes the last selected row here, or -1 when nothing is
                // selected, and -1 leads to the default branch.
                if (cloneSourceIndex >= 0 && cloneSourceIndex < numMeasurements) // if clonable, clone rom clonablePr
                {
                    PropertyObject clonableMeas = measurementsArray.GetPropertyObjectByOffset(cloneSourceIndex, 0);
                    measurementObj = clonableMeas.Clone("", 671088640);
                }
                else // create a default numeric limit test limits
                {
                    // Default limits are Low 9 and High 11 with comparison GELE.
                    measurementObj = this.mEngine.NewPropertyObject(PropertyValueTypes.PropValType_Container, false, "NI_LimitMeasurement", 0);
                    measurementObj.SetValNumber("Limits.Low", 0, 9.0);
                    measurementObj.SetValNumber("Limits.High", 0, 11.0);
                    measurementObj.SetValString("Comp", 0, "GELE");
                }
                
                object objectToFormat;
                // The base name comes from the step type's resource strings, with "Measurement"
                // passed as the default. Cloned measurements are renamed as well. Example:
                // appending to an array of 3 names the new element "Measurement 3".
                string name = this.mEngine.GetResourceString("NI_MULTINUMERIC_STEP_TYPE", "MEASUREMENT", (object)"Measurement", out objectToFormat);
                measurementObj.Name = name + " " + MiscUtil.IntToString(insertionIndex, false);
                measurementsArray.SetPropertyObjectByOffset(insertionIndex, 1, measurementObj);

                // The data source and numeric elements use the same index as the measurement, so
                // the three arrays stay aligned.
                MethodSpecifierUtility.AddDataSourceElement(this.mEngine, stepObject, insertionIndex, dataSourceArray);

                MethodSpecifierUtility.AddNumericArrayElement(this.mEngine, insertionIndex, numericArray);

                stepObject.SetValNumber(mExpectedNumMeasPath , 0, measurementsArray.GetNumElements());
                return true;
            }
        }
        #endregion

        private TSSplitContainer mSplitContainer;
        private TSPanel mButtonPanel;
        private PropertyPanelControlEditButton mMoveDownMeasurementButton;
        private PropertyPanelControlEditButton mMoveUpMeasurementButton;
        private PropertyPanelControlEditButton mRemoveMeasurementButton;
        private PropertyPanelControlEditButton mAddMeasurementButton;

        public NI_MultipleNumericLimitTestLimitsSettingsPanel()
        {			
			InitializeComponent();
		}

        /// <summary>
        /// Disposes the designer's component container before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region IHelpSupport
        public string HelpFilePath
        {
            get
            {
                return String.Empty;
            }
        }

        public int HelpID
        {
            get
            {
                return InsertionHelpId;
            }
        }
        #endregion


        /// <summary>
        /// Accessor for the measurement array currently shown in the grid. The as-cast yields null
        /// if the root data holds a different kind of accessor.
        /// </summary>
        private PropertyObjectArrayAccessor MeasurementsCollection
        {
            get
            {
                return this.mMeasurementsPanelManager.RootData.CollectionAccessor as PropertyObjectArrayAccessor;
            }
        }

        /// <summary>
        /// Sets up the buttons, the method specifiers, the grid columns and their cell binders, and
        /// the limit editor. The columns are added to the grid and then to the manager under the
        /// same IDs, and the column widths set here are replaced by ResizeColumns at the end.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // The designer gives the buttons placeholder text, which is cleared here because
            // images are assigned next.
            this.mAddMeasurementButton.Text = "";
            this.mRemoveMeasurementButton.Text = "";
            this.mMoveUpMeasurementButton.Text = "";
            this.mMoveDownMeasurementButton.Text = "";

            // Assign images to the buttons
            mAddMeasurementButton.Image = TSImages.ImageList.Images["insert.ico"];
            mRemoveMeasurementButton.Image = TSImages.ImageList.Images["delete.ico"];
            mMoveUpMeasurementButton.Image = TSImages.ImageList.Images[@"NI_SequenceEditor\StepSettings\ni_sort_arrow_up.ico"];
            mMoveDownMeasurementButton.Image = TSImages.ImageList.Images[@"NI_SequenceEditor\StepSettings\ni_sort_arrow_down.ico"];

            this.mMeasurementsPropertyPanelControl.Resize += new EventHandler(MeasurementsPropPanelControl_Resize);

            this.mMoveMeasMethodSpecifier = new MoveMeasMethodSpecifier(MeasLookupString, this.Engine, DataSourceArrayLookupString, NumericArrayLookupString);
            this.mRemoveMeasMethodSpecifier = new RemoveMeasMethodSpecifier(MeasLookupString, this.Engine, DataSourceArrayLookupString, NumericArrayLookupString, ExpectedNumMeasLookupString);
            this.mInsertMeasMethodSpecifier = new InsertMeasMethodSpecifier(MeasLookupString, this.Engine, DataSourceArrayLookupString, NumericArrayLookupString, ExpectedNumMeasLookupString);

            this.mMeasurementsPanelManager = new PropertyArrayPropertyPanelManager(this.mMeasurementsPropertyPanelControl);

            this.mAddMeasurementButton.PropertyPanelControl = mMeasurementsPropertyPanelControl;
            this.mRemoveMeasurementButton.PropertyPanelControl = mMeasurementsPropertyPanelControl;
            this.mMoveDownMeasurementButton.PropertyPanelControl = mMeasurementsPropertyPanelControl;
            this.mMoveUpMeasurementButton.PropertyPanelControl = mMeasurementsPropertyPanelControl;

            this.mMeasurementsPropertyPanelControl.Columns.Add(this.Translator.Translate("MEAS_INDEX_COLUMN", "NI_MULTINUMERIC_STEP_TYPE"), 50, true, (int)ColumnIds.kIndex);
            this.mMeasurementsPropertyPanelControl.Columns.Add(this.Translator.Translate("MEAS_NAME_COLUMN", "NI_MULTINUMERIC_STEP_TYPE"), 149, true, (int)ColumnIds.kName);
            this.mMeasurementsPropertyPanelControl.Columns.Add(this.Translator.Translate("MEAS_SETTINGS_COLUMN", "NI_MULTINUMERIC_STEP_TYPE"), 149, true, (int)ColumnIds.kSettings);
            this.mMeasurementsPropertyPanelControl.SelectionColumnID = (int)ColumnIds.kName;

            this.mMeasurementIndexPropertySpecifier = new MeasurementIndexPropertySpecifier();

            // Index column: a read-only label with no edit caption.
            TextBoxPropertyPanelCellBinder indexCellBinder = new TextBoxPropertyPanelCellBinder(this.mMeasurementIndexPropertySpecifier, null);
            indexCellBinder.TextBoxProperties.IsLabel = true;
            indexCellBinder.HighlightNonDefaultValues = false;

            // Name column: edits the element's name, opening the editor on a second click.
            this.mMeasurementNamePropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("", PropertyObjectElements.PropObjEl_Name);
            TextBoxPropertyPanelCellBinder nameCellBinder = new TextBoxPropertyPanelCellBinder(this.mMeasurementNamePropertySpecifier, this.Translator.Translate("EDIT_MEASUREMENT_NAME", "NI_MULTINUMERIC_STEP_TYPE"));
            nameCellBinder.TextBoxProperties.IsLabel = false;
            nameCellBinder.HighlightNonDefaultValues = false;
            nameCellBinder.TextBoxProperties.EditorArgs.bSecondClickEdit = true;

            // Settings column: a read-only label built from the limit editor control.
            this.mMeasurementSettingsPropertySpecifier = new MeasurementSettingsPropertySpecifier(this.mNumLimitUserControl);
            TextBoxPropertyPanelCellBinder settingsCellBinder = new TextBoxPropertyPanelCellBinder(this.mMeasurementSettingsPropertySpecifier, null);
            settingsCellBinder.TextBoxProperties.IsLabel = true;
            settingsCellBinder.HighlightNonDefaultValues = false;

            this.mMeasurementsPanelManager.AddColumn(ColumnIds.kIndex, indexCellBinder);
            this.mMeasurementsPanelManager.AddColumn(ColumnIds.kName, nameCellBinder);
            this.mMeasurementsPanelManager.AddColumn(ColumnIds.kSettings, settingsCellBinder);

            // The array lookup string tells the manager which step array to list in the grid.
            this.mMeasurementsPanelManager.RootData = new PropertyArrayRootData(this.mMeasurementsPanelManager);
            this.mMeasurementsPanelManager.ArrayLookupString = MeasLookupString;

            // The limit editor receives the selection-following property source and the same panel
            // manager.
            this.mNumLimitUserControl.Initialize(this, true, new MultiMeasurementsPropertySource(this, mMeasurementsPropertyPanelControl), mMeasurementsPanelManager);

            this.mMeasurementsPropertyPanelControl.SelectedRowChanged += new DragonNet.SelectionChangeEventHandler(mMeasurementsPropertyPanelControl_SelectedRowChanged);
            this.mMeasurementsPropertyPanelControl.SelectedRowChanging += new DragonNet.SelectionChangeEventHandler(mMeasurementsPropertyPanelControl_SelectedRowChanging);

            // Ties the remove button to the grid as its delete button.
            this.mMeasurementsPropertyPanelControl.DeleteButton = mRemoveMeasurementButton;

            this.ResizeColumns();
        }

        private void MeasurementsPropPanelControl_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Measures the header text in upper case with the panel's font and adds 12 pixels of
        /// padding.
        /// </summary>
        private int CalculateColumnWidth(string columnName)
        {
            columnName = columnName.ToUpperInvariant();

            int extraWidth = 12;

            return TextRenderer.MeasureText(columnName, this.Font).Width + extraWidth;
        }

        /// <summary>
        /// The index and name columns are sized to fit their headers. The settings column takes the
        /// remaining client width minus 4 pixels, but is never narrower than its own header.
        /// Example: a 354-pixel client area with 40- and 60-pixel columns gives settings max(250,
        /// header width).
        /// </summary>
        private void ResizeColumns()
        {
            int scrollBarSpace = 4;
            int clientRectWidth = this.mMeasurementsPropertyPanelControl.ClientRectangle.Width;

            int indexColumnWidth = CalculateColumnWidth(this.Translator.Translate("MEAS_INDEX_COLUMN", "NI_MULTINUMERIC_STEP_TYPE"));
            int nameColumnWidth = CalculateColumnWidth(this.Translator.Translate("MEAS_NAME_COLUMN", "NI_MULTINUMERIC_STEP_TYPE"));
            int settingsColumnWidth = CalculateColumnWidth(this.Translator.Translate("MEAS_SETTINGS_COLUMN", "NI_MULTINUMERIC_STEP_TYPE"));

            this.mMeasurementsPropertyPanelControl.Columns[(int)ColumnIds.kIndex].Width = indexColumnWidth;
            this.mMeasurementsPropertyPanelControl.Columns[(int)ColumnIds.kName].Width = nameColumnWidth;
            this.mMeasurementsPropertyPanelControl.Columns[(int)ColumnIds.kSettings].Width = Math.Max(clientRectWidth - (indexColumnWidth + nameColumnWidth + scrollBarSpace), settingsColumnWidth);
        }

        /// <summary>
        /// After the selection changes, the buttons are re-enabled for the new rows and the limit
        /// editor reloads for those rows.
        /// </summary>
        private void mMeasurementsPropertyPanelControl_SelectedRowChanged(object sender, DragonNet.SelectionChangedEventArgs e)
        {
            EnableMeasButtons();
            this.mNumLimitUserControl.RefreshContents(this.SelectedSteps.EditManager.EditContext as PropertyObject);
        }

        /// <summary>
        /// Before the selection changes, indices past the current measurement count are dropped so
        /// no stale row stays selected.
        /// </summary>
        private void mMeasurementsPropertyPanelControl_SelectedRowChanging(object sender, DragonNet.SelectionChangedEventArgs e)
        {
            if (this.SelectedMeasIndexes.IsAnyRowSelected)
            {
                // Kludge: This line of code checks to make sure that we haven't left
                // a row selected if the user deleted the limit from outside of the
                // channel settings panel.
                this.SelectedMeasIndexes.TrimExcessIndices(this.MeasurementsCollection.Count);
            }
        }

        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            
            this.RefreshReadOnlyState();

            this.mNumLimitUserControl.RefreshAppearance();
        }

        /// <summary>
        /// Setting ReadOnly also updates the grid and the button panel.
        /// </summary>
        private void RefreshReadOnlyState()
        {
            this.ReadOnly = this.SelectedSteps.EditManager.ReadOnly;
        }

        /// <summary>
        /// Points the grid at the current edit context and reloads it. Then it drops stale selected
        /// indices, selects row 0 when nothing is selected and rows exist, and only after that
        /// updates the read-only state, the buttons and the limit editor. That order makes the
        /// buttons and the editor reflect the final selection.
        /// </summary>
        protected override void RefreshContents(StepSettingsPanel.RefreshReasons refreshReason)
        {
            PropertyObjectArrayAccessor arrayAccessor = this.SelectedSteps.GetPropertyObjectArrayAccessor(NI_MultipleNumericLimitTestLimitsSettingsPanel.MeasLookupString);

            this.mMeasurementsPropertyPanelControl.Context = this.SelectedSteps.EditManager.EditContext as PropertyObject;
            this.mMeasurementsPanelManager.RefreshContents(arrayAccessor);

            // Ensure we don't have any invalid indices selected.
            this.SelectedMeasIndexes.TrimExcessIndices(this.MeasurementsCollection.Count);
            
            // Default selection to first row if nothing is selected and we have at least 1 limit.
            if (!this.SelectedMeasIndexes.IsAnyRowSelected && this.MeasurementsCollection.Count > 0)
                this.SelectedMeasIndexes.Add(0);

            this.RefreshReadOnlyState();
            this.EnableMeasButtons();
            
            this.mNumLimitUserControl.RefreshContents(this.SelectedSteps.EditManager.EditContext as PropertyObject);
        }

        private void mAddMeasurementButton_Click(object sender, EventArgs e)
        {
            // Determine where the new measurement will go.
            this.AddMeasurement();
        }


        private void mRemoveMeasurementButton_Click(object sender, EventArgs e)
        {
            this.RemoveMeasurement();
        }

        private void mMoveUpMeasurementButton_Click(object sender, EventArgs e)
        {
            this.MoveMeasurement(false /*moveDown*/, this.mMoveUpMeasurementButton);
        }

        private void mMoveDownMeasurementButton_Click(object sender, EventArgs e)
        {
            this.MoveMeasurement(true /*moveDown*/, this.mMoveDownMeasurementButton);
        }

        /// <summary>
        /// The new measurement always goes at index numMeasurements, which is also the undo index
        /// and the row selected afterwards. Example: with 3 measurements and row 1 selected, row 1
        /// is copied to row 3 and row 3 is selected.
        /// </summary>
        private void AddMeasurement()
        {
            int numMeasurements = this.MeasurementsCollection.Count;
            int selectedIndex = this.SelectedMeasIndexes.IsAnyRowSelected ? this.SelectedMeasIndexes.LastSelectedRow : -1;

            StepCollection rootCollection = this.MeasurementsCollection.RootCollection as StepCollection;
            ModifyingMethodInvoker methodInvoker = rootCollection.GetModifyingMethodInvoker((IModifyingMethodSpecifier)this.mInsertMeasMethodSpecifier);
            IList<int> attachUndoIndices = new List<int>(1);
            attachUndoIndices.Add(numMeasurements);
            this.mAddMeasurementButton.BeforeInvoke(attachUndoIndices);

            if (methodInvoker.Invoke(this.mAddMeasurementButton, new object[] { selectedIndex }))
            {
                this.mMeasurementsPanelManager.Refresh();
                this.SelectMeasRow(numMeasurements);
            }
        }

        /// <summary>
        /// Picks the row to select after removal, which is the row just above the first selected
        /// one. When the first selected row is 0, it picks row 0 if any rows will remain, otherwise
        /// -1. Example: removing rows 2 and 3 selects row 1, removing rows 0 and 1 of 5 selects row
        /// 0, and removing both of 2 rows leaves -1, which clears the selection.
        /// </summary>
        private void RemoveMeasurement()
        {
            int newIndex = -1;
            if (this.SelectedMeasIndexes.IsAnyRowSelected)
            {

                newIndex = this.SelectedMeasIndexes.FirstSelectedRow - 1;

                if (newIndex < 0 && this.MeasurementsCollection.Count > this.SelectedMeasIndexes.Count)
                {
                    newIndex = 0;
                }
            }

            StepCollection rootCollection = this.MeasurementsCollection.RootCollection as StepCollection;
            ModifyingMethodInvoker methodInvoker = rootCollection.GetModifyingMethodInvoker((IModifyingMethodSpecifier)this.mRemoveMeasMethodSpecifier);
            int startIndex = newIndex;
            IList<int> attachUndoIndices = new List<int>(1);
            // An undo index is recorded only when a row will be selected.
            if (startIndex >= 0)
                attachUndoIndices.Add(startIndex);
            this.mRemoveMeasurementButton.BeforeInvoke(attachUndoIndices);

            // remove selected indexes from the measurement element
           if (methodInvoker.Invoke(this.mRemoveMeasurementButton, new object[] { this.SelectedMeasIndexes.CreateOrderedIndexList() }))
            {
                int oldFocusRow;
                int oldFocusCol;
                this.mMeasurementsPropertyPanelControl.GetFocusCell(out oldFocusRow, out oldFocusCol);

                // Move the cursor off the Delete button before refreshing controls,
                // otherwise we leave the Delete button disabled after refresh
                // because it's losing focus.
                oldFocusCol = oldFocusCol != (int)ColumnIds.kName && oldFocusCol != (int)ColumnIds.kIndex ? (int)ColumnIds.kName : oldFocusCol;
                this.mMeasurementsPropertyPanelControl.SetFocusCell(newIndex, oldFocusCol);

                this.mMeasurementsPanelManager.Refresh();
                // SelectMeasRow limits the index to the new count or clears the selection when it
                // is -1.
                this.SelectMeasRow(newIndex);
            }
        }

        /// <summary>
        /// Computes where each selected row will end up before the move, for BeforeInvoke and for
        /// reselecting the rows afterwards. Example: moving rows 2 and 3 down reselects rows 3 and
        /// 4.
        /// </summary>
        private void MoveMeasurement(bool moveDown, PropertyPanelControlEditButton button)
        {
            // Determine which indices will go where so we can pass that metadata to the user.
            IList<int> newSelectedIndexes = new List<int>();

            foreach (int selectedIndex in this.SelectedMeasIndexes)
            {
                newSelectedIndexes.Add(moveDown ? selectedIndex + 1 : selectedIndex - 1);
            }

            StepCollection rootCollection = this.MeasurementsCollection.RootCollection as StepCollection;
            ModifyingMethodInvoker methodInvoker = rootCollection.GetModifyingMethodInvoker((IModifyingMethodSpecifier)this.mMoveMeasMethodSpecifier);


            button.BeforeInvoke(newSelectedIndexes);

            if (methodInvoker.Invoke(button, new object[] { this.SelectedMeasIndexes.CreateOrderedIndexList(), moveDown }))
            {
                this.mMeasurementsPropertyPanelControl.Invalidate();
                this.SelectMeasRows(newSelectedIndexes);
            }
        }

        /// <summary>
        /// A button can be enabled only when neither the panel nor the edit manager is read-only.
        /// Move Up needs a selection that does not include row 0, and Move Down needs one whose
        /// last row is not the last measurement. Example: with 4 rows and rows 1 and 3 selected,
        /// Move Up is enabled and Move Down is disabled.
        /// </summary>
        private void EnableMeasButtons()
        {
            bool enable = !this.ReadOnly && !this.SelectedSteps.EditManager.ReadOnly;

            DragonNet.WndPropertyPanel.SelectedIndicesCollection selectedIndexes = this.SelectedMeasIndexes;

            bool isAnyRowSelected = selectedIndexes.IsAnyRowSelected;

            int firstIndex = isAnyRowSelected ? selectedIndexes.FirstSelectedRow : -1;
            bool isFirstRowSelected = isAnyRowSelected && firstIndex == 0;

            int lastIndex = isAnyRowSelected ? selectedIndexes.LastSelectedRow : -1;
            bool isLastRowSelected = isAnyRowSelected && lastIndex == this.MeasurementsCollection.Count - 1;

            this.mMoveUpMeasurementButton.Enabled = enable && isAnyRowSelected && !isFirstRowSelected;
            this.mMoveDownMeasurementButton.Enabled = enable && isAnyRowSelected && !isLastRowSelected;

            this.mRemoveMeasurementButton.Enabled = enable && isAnyRowSelected;

            // Only enable add button if there's a selection or no measurements at all to select.
            this.mAddMeasurementButton.Enabled = enable && (isAnyRowSelected || this.MeasurementsCollection.Count == 0);
        }

        /// <summary>
        /// An index past the end is pulled back to the last row, and a negative index or an empty
        /// list clears the selection. Example: index 5 with 3 rows selects row 2.
        /// </summary>
        private void SelectMeasRow(int index)
        {
            if (index >= this.MeasurementsCollection.Count)
            {
                index = this.MeasurementsCollection.Count - 1;
            }

            if (index >= 0 && index < this.MeasurementsCollection.Count)
            {
                this.mMeasurementsPropertyPanelControl.SelectSingleRow(index);
            }
            else
            {
                this.mMeasurementsPropertyPanelControl.SelectedRows.Clear();
            }
        }

        private void SelectMeasRows(IList<int> indexesCollection)
        {
            this.mMeasurementsPropertyPanelControl.SelectMultipleRows(indexesCollection);
        }

        /// <summary>
        /// The grid's live selection, read at each call rather than copied.
        /// </summary>
        private DragonNet.WndPropertyPanel.SelectedIndicesCollection SelectedMeasIndexes
        {
            get
            {
                return this.mMeasurementsPropertyPanelControl.SelectedRows;
            }
        }

        [Category("TestStand"),
        Browsable(true),
        DefaultValue(false),
        Description("Determines whether dragon controls are read-only and whether buttons are disabled.")
        ]
        public bool ReadOnly
        {
            get
            {
                return this.mReadOnly;
            }
            set
            {
                // Besides storing the flag, this makes the grid read-only and disables every
                // button together through their panel.
                this.mReadOnly = value;
                this.mMeasurementsPropertyPanelControl.ReadOnly = value;
                this.mButtonPanel.Enabled = !value;
            }
        }

        /// <summary>
        /// A lookup string that refers to the measurement array itself resolves to the grid. One
        /// that parses as a location inside the array resolves to this panel with a part
        /// descriptor, which GotoChildControl later handles. Anything else returns null.
        /// </summary>
        public override LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
        {
            LocationSpec locationSpec = null;

            if (this.mMeasurementsPanelManager.LookupStringRefersToArrayValue(lookupString, element))
            {
                locationSpec = new LocationSpec(mMeasurementsPropertyPanelControl);
            }
            else
            {
                string rightSide;
                bool parsed = this.mMeasurementsPanelManager.ParseLocationForFind(lookupString, out rightSide);

                if (parsed)
                {
                    locationSpec = new LocationSpec(this);

                    locationSpec.AppendLocation(new PropertyObjectPartDescriptor(lookupString, element));
                }
            }

            return locationSpec;
        }

        /// <summary>
        /// Looks at the third entry from the top of the stack without consuming it. When that entry
        /// is the limit editor, the ordered selected rows are returned as the location, which
        /// GotoChildControl reselects. Otherwise the two popped entries are pushed back in their
        /// original order and null is returned.
        /// </summary>
        public override object GetChildLocation(Stack childControls)
        {
            if (childControls.Count > 2)
            {
                Control thirdControl = childControls.Pop() as Control;
                Control secondControl = childControls.Pop() as Control;
                Control firstControl = childControls.Peek() as Control;

                // If in number limit panel.
               
                if (firstControl is NumLimitUserControl)
                {
                    return this.SelectedMeasIndexes.CreateOrderedIndexList();
                }

                // Repush controls since this method is non-destructive.
                childControls.Push(secondControl);
                childControls.Push(thirdControl);
            }

            return null;
        }

        /// <summary>
        /// For a part descriptor, the grid columns are searched first. If the property is not found
        /// there, the descriptor is split into a row index and the rest of the path, that row is
        /// selected and the limit editor is searched. A list of indices reselects those rows and
        /// returns the limit editor. Any other location returns null.
        /// </summary>
        public override Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
        {
            Component nextControl = null;

            // If the childLocation is a PropertyObjectPartDescriptor then we are looking
            // for something inside the name, value table columns.
            if (childLocation is PropertyObjectPartDescriptor)
            {
                PropertyObjectPartDescriptor designPartDescriptor = childLocation as PropertyObjectPartDescriptor;

                // Try to find the requested property in the name, value, and datasource column settings.
                nextControl = this.mMeasurementsPanelManager.GotoProperty(designPartDescriptor, ref selectionStart, ref selectionLength);

                // If the property wasn't found in the columns, then the limits settings panel is visible
                // and we need to select and focus on the last clicked name table cell.
                if (nextControl == null)
                {
                    // Select the same measurement in list.
                    string childLocationProperty;
                    int measIndex = this.mMeasurementsPanelManager.ParseLocation(designPartDescriptor.PropertyLookupString, out childLocationProperty);
                    this.mMeasurementsPropertyPanelControl.SelectSingleRow(measIndex);

                    // Find the property in the limit settings panel.
                    nextControl = this.mNumLimitUserControl.GotoChildControl(new PropertyObjectPartDescriptor(childLocationProperty, designPartDescriptor.PropertyObjectPart), ref selectionStart, ref selectionLength);
                }
            }
            // Otherwise we assume it is for the selected measurements list
            else if (childLocation is IList<int>)
            {
                this.SelectMeasRows(childLocation as IList<int>);
                nextControl = this.mNumLimitUserControl;
            }
            else
            {
                nextControl = null;
            }

            return nextControl;
        }

        private void mMeasurementsPropertyPanelControl_KeyDown(object sender, KeyEventArgs e)
        {

        }
    }
}
