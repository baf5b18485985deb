/*
 * Edits where a multiple-numeric-limit step gets its measurement data: either one data source
 * expression plus options for when data and measurement counts differ, or a per-measurement array
 * of data sources shown in a grid. Initialize binds each control to a step property and builds the
 * grid's columns and cell binders. RefreshContents then points the controls at the current edit
 * context, reloads their values and fills the grid from the Result.Measurement array. The
 * individual-sources check box decides which group of controls is enabled. Nested specifiers read
 * and write DataSource, DataSourceArray and UseIndividualDataSources, and derive each
 * measurement's default source as the single source plus an index suffix.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.TSUtils;
using System.Runtime.InteropServices;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
    /// <summary>
    /// Settings panel for the step's data sources; IHelpSupport is met by the HelpFilePath and
    /// HelpID properties at the end of the class.
    /// </summary>
    public class NI_MultipleNumericLimitTestDataSourceSettingsPanel : NationalInstruments.TestStand.SeqEdit.Support.StepTypeSettingsPanel, IHelpSupport
    {
        /// <summary>
        /// A single instance serves both the reset button and ResetIndivudualDataSourcesToDefault.
        /// Both run it through SelectedSteps' modifying-method invoker, which passes it the step
        /// objects to change, rather than writing the properties directly.
        /// </summary>
        private IModifyingMethodSpecifier mResetDataSourceMethodSpecifier = new ResetDataSourcesMethodSpecifier();
        // List of Ids to use in code
        public enum ColumnIds
        {
            /// <summary>
            /// These values double as column indexes into mDataSourcesPropertyPanelControl.Columns
            /// (kIndex 0, kName 1, kDataSource 2). Initialize adds the columns in this same order,
            /// so reordering the enum without reordering those Add calls mislabels or mis-sizes
            /// columns.
            /// </summary>
            kIndex,
            kName,
            kDataSource,
            kDefaultDataSource
        };
        private NationalInstruments.TestStand.SeqEdit.Support.TSLabel tsLabelDataSource;
        private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mDataSourceExprTextBox;
        private NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox mUseIndividualDataSources;
        private System.ComponentModel.IContainer components;
        private NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl mDataSourcesPropertyPanelControl;
        private NationalInstruments.TestStand.SeqEdit.Support.PropertyArrayPropertyPanelManager mDataSourcesPanelManager;
        /// <summary>
        /// Translated once in Initialize. RefreshRepeatMeasComBoBox gives it to the repeat combo
        /// only when measurements exist, and blanks it otherwise.
        /// </summary>
        private string mInvalidValueText;
        /// <summary>
        /// One specifier per grid column: measurement name, index, editable individual data source
        /// and read-only default data source. Each is paired with a cell binder in Initialize.
        /// </summary>
        private NationalInstruments.TestStand.SeqEdit.Support.IPropertySpecifier mMeasurementNamePropertySpecifier;
        private NationalInstruments.TestStand.SeqEdit.Support.IPropertySpecifier mDataSourceIndexPropertySpecifier;
        private NationalInstruments.TestStand.SeqEdit.Support.IPropertySpecifier mDataSourcePropertySpecifier;
        private NationalInstruments.TestStand.SeqEdit.Support.IPropertySpecifier mDefaultDataSourcePropertySpecifier;
        /// <summary>
        /// Public so the nested cell binder can fill and show it. ResetDataSourceContextMenu
        /// replaces this instance before every display, so a reference held elsewhere can point to
        /// a disposed menu.
        /// </summary>
        public ContextMenuStrip mContextMenuDataSource;
        /// <summary>
        /// Path of the step's measurement array. The grid gets one row per element, and the repeat
        /// combo gets one entry per element that has a string name.
        /// </summary>
        public const string MeasLookupString = "Result.Measurement";
        public const string _Parameters = "Parameters";
        public const string _Locals = "Locals";
        public const string _FileGlobals = "FileGlobals";
        public const string _StationGlobals = "StationGlobals";
        public const string _RunState = "RunState";
        public const string _Step = "Step";
        public const string _Sequence = "Sequence";
        public const string _SetupProp = "Setup";
        public const string _MainProp = "Main";
        public const string _CleanupProp = "Cleanup";
        public const string _NumericMeasurement = "NumericLimitTest";
        public const string _MultiNumericMeasurement = "NI_MultipleNumericLimitTest";
        #region New Variables
        TSButton mResetAllButton;
        private TSGroupBox m_ArrayOptionsGroupBox;
        private TSComboBox mMoreDataThanMeasurementsComboBox;
        private TSComboBox mMoreMeasurementsThanDataComboBox;
        private TSLabel tsMoreMeasurementThanDataLabel;
        private TSComboBox mRepeatMeasurementComboBox;
        private TSLabel tsRepeatThisMeasurementLabel;
        private TSLabel tsLabelMoreDataThanMeasurement;
        /// <summary>
        /// Kind id given to the custom chevron icon on the data source expression box. The
        /// ButtonClick handler compares e.btn.Kind with it to decide whether to open the
        /// quick-selection menu.
        /// </summary>
        public const int quickSelectionButton = 1000;
        /// <summary>
        /// Values stored in the combo items, not their display text. Only _repeatOne, selected in
        /// the more-data combo, enables the measurement-to-repeat combo.
        /// </summary>
        private const string _repeatOne = "RepeatOne";
        private const string _repeatAll = "RepeatAll";
        private const string _runTimeError = "RunTimeError";
        private const string _ignoreExtraData = "IgnoreExtraData";
        private const string _ignoreExtraMeas = "IgnoreExtraMeas";
        #endregion
        public NI_MultipleNumericLimitTestDataSourceSettingsPanel():
            base()
        {
            // Builds only layout and event wiring. Property bindings, combo items and grid columns
            // are added later in Initialize.
            InitializeComponent();
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the current context menu, because
            // ResetDataSourceContextMenu always creates its replacement in that container.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NI_MultipleNumericLimitTestDataSourceSettingsPanel));
            this.tsLabelDataSource = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mDataSourceExprTextBox = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mUseIndividualDataSources = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mDataSourcesPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
            this.mContextMenuDataSource = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mResetAllButton = new NationalInstruments.TestStand.SeqEdit.Support.TSButton();
            this.m_ArrayOptionsGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mMoreDataThanMeasurementsComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.mMoreMeasurementsThanDataComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.tsMoreMeasurementThanDataLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mRepeatMeasurementComboBox = new NationalInstruments.TestStand.SeqEdit.Support.TSComboBox();
            this.tsRepeatThisMeasurementLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.tsLabelMoreDataThanMeasurement = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprTextBox)).BeginInit();
            this.m_ArrayOptionsGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMoreDataThanMeasurementsComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMoreMeasurementsThanDataComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepeatMeasurementComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // tsLabelDataSource
            // 
            this.tsLabelDataSource.BackColor = System.Drawing.Color.Transparent;
            this.tsLabelDataSource.Location = new System.Drawing.Point(8, 9);
            this.tsLabelDataSource.Name = "tsLabelDataSource";
            this.tsLabelDataSource.Size = new System.Drawing.Size(126, 13);
            this.tsLabelDataSource.TabIndex = 0;
            this.tsLabelDataSource.Text = "DATA_SOURCE_LABEL";
            // 
            // mDataSourceExprTextBox
            // 
            this.mDataSourceExprTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataSourceExprTextBox.CommandDescription = "EDIT_DATA_SOURCE";
            this.mDataSourceExprTextBox.DisplayString = "";
            this.mDataSourceExprTextBox.HighlightNonDefaultValues = true;
            this.mDataSourceExprTextBox.Label = this.tsLabelDataSource;
            this.mDataSourceExprTextBox.Location = new System.Drawing.Point(7, 23);
            this.mDataSourceExprTextBox.Name = "mDataSourceExprTextBox";
            this.mDataSourceExprTextBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mDataSourceExprTextBox.OcxState")));
            this.mDataSourceExprTextBox.Size = new System.Drawing.Size(738, 19);
            this.mDataSourceExprTextBox.TabIndex = 1;
            this.mDataSourceExprTextBox.ButtonClick += new NationalInstruments.TestStand.Interop.UI.Ax._ExpressionEditEvents_ButtonClickEventHandler(this.mDataSourceExprTextBox_ButtonClick);
            this.mDataSourceExprTextBox.CommittedValue += new System.EventHandler(this.mDataSourceExprTextBox_CommittedValue);
            // 
            // mUseIndividualDataSources
            // 
            this.mUseIndividualDataSources.CommandDescription = "CHANGE_INDIVIDUAL_DATA_SOURCES";
            this.mUseIndividualDataSources.Location = new System.Drawing.Point(8, 56);
            this.mUseIndividualDataSources.Name = "mUseIndividualDataSources";
            this.mUseIndividualDataSources.Size = new System.Drawing.Size(180, 17);
            this.mUseIndividualDataSources.TabIndex = 2;
            this.mUseIndividualDataSources.Text = "INDIVIDUAL_DATA_SOURCES";
            this.mUseIndividualDataSources.UseVisualStyleBackColor = true;
            this.mUseIndividualDataSources.CommittedValue += new System.EventHandler(this.mUseIndividualDataSources_CommittedValue);
            // 
            // mDataSourcesPropertyPanelControl
            // 
            this.mDataSourcesPropertyPanelControl.AllowDrop = true;
            this.mDataSourcesPropertyPanelControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mDataSourcesPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
            this.mDataSourcesPropertyPanelControl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.mDataSourcesPropertyPanelControl.HierarchicalView = false;
            this.mDataSourcesPropertyPanelControl.Location = new System.Drawing.Point(8, 75);
            this.mDataSourcesPropertyPanelControl.Name = "mDataSourcesPropertyPanelControl";
            this.mDataSourcesPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
            this.mDataSourcesPropertyPanelControl.Size = new System.Drawing.Size(400, 145);
            this.mDataSourcesPropertyPanelControl.TabIndex = 3;
            // 
            // mContextMenuDataSource
            // 
            this.mContextMenuDataSource.Font = this.Font;
            this.mContextMenuDataSource.Name = "mContextMenuDataSource";
            this.mContextMenuDataSource.ShowImageMargin = false;
            this.mContextMenuDataSource.Size = new System.Drawing.Size(36, 4);
            // 
            // mResetAllButton
            // 
            this.mResetAllButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.mResetAllButton.CommandDescription = "RESET_ALL_TO_DEFAULT";
            this.mResetAllButton.Location = new System.Drawing.Point(411, 75);
            this.mResetAllButton.Name = "mResetAllButton";
            this.mResetAllButton.Size = new System.Drawing.Size(24, 24);
            this.mResetAllButton.TabIndex = 6;
            this.mResetAllButton.Text = "R";
            this.mResetAllButton.ToolTipText = "RESET_ALL_TO_DEFAULT_TOOLTIP";
            this.mResetAllButton.UseVisualStyleBackColor = true;
            this.mResetAllButton.Click += new System.EventHandler(this.mResetAllButton_Click);
            // 
            // m_ArrayOptionsGroupBox
            // 
            this.m_ArrayOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_ArrayOptionsGroupBox.Controls.Add(this.mMoreDataThanMeasurementsComboBox);
            this.m_ArrayOptionsGroupBox.Controls.Add(this.mMoreMeasurementsThanDataComboBox);
            this.m_ArrayOptionsGroupBox.Controls.Add(this.tsMoreMeasurementThanDataLabel);
            this.m_ArrayOptionsGroupBox.Controls.Add(this.mRepeatMeasurementComboBox);
            this.m_ArrayOptionsGroupBox.Controls.Add(this.tsRepeatThisMeasurementLabel);
            this.m_ArrayOptionsGroupBox.Controls.Add(this.tsLabelMoreDataThanMeasurement);
            this.m_ArrayOptionsGroupBox.Location = new System.Drawing.Point(441, 75);
            this.m_ArrayOptionsGroupBox.Name = "m_ArrayOptionsGroupBox";
            this.m_ArrayOptionsGroupBox.Size = new System.Drawing.Size(304, 145);
            this.m_ArrayOptionsGroupBox.TabIndex = 7;
            this.m_ArrayOptionsGroupBox.TabStop = false;
            this.m_ArrayOptionsGroupBox.Text = "ARRAY_OPTIONS_LABEL";
            // 
            // mMoreDataThanMeasurementsComboBox
            // 
            this.mMoreDataThanMeasurementsComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMoreDataThanMeasurementsComboBox.CommandDescription = "CHANGE_MORE_DATA_THAN_MEAS";
            this.mMoreDataThanMeasurementsComboBox.Location = new System.Drawing.Point(6, 34);
            this.mMoreDataThanMeasurementsComboBox.Name = "mMoreDataThanMeasurementsComboBox";
            this.mMoreDataThanMeasurementsComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mMoreDataThanMeasurementsComboBox.OcxState")));
            this.mMoreDataThanMeasurementsComboBox.Size = new System.Drawing.Size(292, 19);
            this.mMoreDataThanMeasurementsComboBox.TabIndex = 7;
            this.mMoreDataThanMeasurementsComboBox.CommittedValue += new System.EventHandler(this.mMoreDataThanMeasurementsComboBox_CommittedValue);
            // 
            // mMoreMeasurementsThanDataComboBox
            // 
            this.mMoreMeasurementsThanDataComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mMoreMeasurementsThanDataComboBox.CommandDescription = "CHANGE_MORE_MEAS_THAN_DATA";
            this.mMoreMeasurementsThanDataComboBox.Location = new System.Drawing.Point(6, 114);
            this.mMoreMeasurementsThanDataComboBox.Name = "mMoreMeasurementsThanDataComboBox";
            this.mMoreMeasurementsThanDataComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mMoreMeasurementsThanDataComboBox.OcxState")));
            this.mMoreMeasurementsThanDataComboBox.Size = new System.Drawing.Size(292, 19);
            this.mMoreMeasurementsThanDataComboBox.TabIndex = 11;
            // 
            // tsMoreMeasurementThanDataLabel
            // 
            this.tsMoreMeasurementThanDataLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tsMoreMeasurementThanDataLabel.BackColor = System.Drawing.Color.Transparent;
            this.tsMoreMeasurementThanDataLabel.Location = new System.Drawing.Point(9, 99);
            this.tsMoreMeasurementThanDataLabel.Name = "tsMoreMeasurementThanDataLabel";
            this.tsMoreMeasurementThanDataLabel.Size = new System.Drawing.Size(185, 13);
            this.tsMoreMeasurementThanDataLabel.TabIndex = 10;
            this.tsMoreMeasurementThanDataLabel.Text = "MORE_MEAS_THAN_DATA_LABEL";
            // 
            // mRepeatMeasurementComboBox
            // 
            this.mRepeatMeasurementComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mRepeatMeasurementComboBox.CommandDescription = "CHANGE_REPEAT_THIS_MEAS";
            this.mRepeatMeasurementComboBox.Location = new System.Drawing.Point(6, 74);
            this.mRepeatMeasurementComboBox.Name = "mRepeatMeasurementComboBox";
            this.mRepeatMeasurementComboBox.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mRepeatMeasurementComboBox.OcxState")));
            this.mRepeatMeasurementComboBox.Size = new System.Drawing.Size(292, 19);
            this.mRepeatMeasurementComboBox.TabIndex = 9;
            // 
            // tsRepeatThisMeasurementLabel
            // 
            this.tsRepeatThisMeasurementLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tsRepeatThisMeasurementLabel.BackColor = System.Drawing.Color.Transparent;
            this.tsRepeatThisMeasurementLabel.Location = new System.Drawing.Point(9, 59);
            this.tsRepeatThisMeasurementLabel.Name = "tsRepeatThisMeasurementLabel";
            this.tsRepeatThisMeasurementLabel.Size = new System.Drawing.Size(125, 13);
            this.tsRepeatThisMeasurementLabel.TabIndex = 8;
            this.tsRepeatThisMeasurementLabel.Text = "REPEAT_MEAS_LABEL";
            // 
            // tsLabelMoreDataThanMeasurement
            // 
            this.tsLabelMoreDataThanMeasurement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tsLabelMoreDataThanMeasurement.BackColor = System.Drawing.Color.Transparent;
            this.tsLabelMoreDataThanMeasurement.Location = new System.Drawing.Point(9, 19);
            this.tsLabelMoreDataThanMeasurement.Name = "tsLabelMoreDataThanMeasurement";
            this.tsLabelMoreDataThanMeasurement.Size = new System.Drawing.Size(185, 13);
            this.tsLabelMoreDataThanMeasurement.TabIndex = 6;
            this.tsLabelMoreDataThanMeasurement.Text = "MORE_DATA_THAN_MEAS_LABEL";
            // 
            // NI_MultipleNumericLimitTestDataSourceSettingsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScrollMinSize = new System.Drawing.Size(750, 95);
            this.Controls.Add(this.mDataSourcesPropertyPanelControl);
            this.Controls.Add(this.mResetAllButton);
            this.Controls.Add(this.mUseIndividualDataSources);
            this.Controls.Add(this.m_ArrayOptionsGroupBox);
            this.Controls.Add(this.tsLabelDataSource);
            this.Controls.Add(this.mDataSourceExprTextBox);
            this.Name = "NI_MultipleNumericLimitTestDataSourceSettingsPanel";
            this.ResourceStringCategory = "NI_MULTINUMERIC_STEP_TYPE";
            ((System.ComponentModel.ISupportInitialize)(this.mDataSourceExprTextBox)).EndInit();
            this.m_ArrayOptionsGroupBox.ResumeLayout(false);
            this.m_ArrayOptionsGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mMoreDataThanMeasurementsComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mMoreMeasurementsThanDataComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mRepeatMeasurementComboBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #region Event Handlers
        /// <summary>
        /// A new single data source changes the derived default for every row (DataSource[i]), so
        /// the grid is redrawn to show it.
        /// </summary>
        private void mDataSourceExprTextBox_CommittedValue(System.Object sender, System.EventArgs e)
        {
            mDataSourcesPanelManager.Refresh();
        }
        /// <summary>
        /// Wires controls to step properties and builds the grid. RefreshContents uses
        /// mDataSourcesPanelManager, which is created here, so this setup has to have run before
        /// contents are refreshed.
        /// </summary>
        protected override void Initialize()
        {
            // Text is cleared so the button shows only the refresh icon assigned next.
            mResetAllButton.Text = "";
            mResetAllButton.Image = TSImages.ImageList.Images["NI_SequenceEditor\\StepSettings\\ni_Refresh.ico"];
            base.Initialize();
            // Registers the chevron button under quickSelectionButton, the Kind the ButtonClick
            // handler tests for.
            mDataSourceExprTextBox.SetCustomIcon("NI_SequenceEditor\\StepSettings\\RightChevron.ico", quickSelectionButton);
            mDataSourceExprTextBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("DataSource", PropertyObjectElements.kValueElement);
            mUseIndividualDataSources.PropertySpecifier = new UseIndividualDataSourcesPropertySpecifier();
            mMoreDataThanMeasurementsComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ExtraDataAction", PropertyObjectElements.kValueElement);
            // MeasToRepeat is bound as Int32 because the repeat combo's item values are
            // measurement array indexes, added in RefreshRepeatMeasComBoBox.
            mRepeatMeasurementComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("MeasToRepeat", PropertyObjectElements.kValueElement, typeof(Int32));
            mMoreMeasurementsThanDataComboBox.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("ExtraMeasAction", PropertyObjectElements.kValueElement);
            // Each item's third argument is the string written to ExtraDataAction. The second
            // argument is a resource key that Localize replaces with display text in this panel's
            // resource category.
            mMoreDataThanMeasurementsComboBox.Items.Insert(0, "REPEAT_ONE_MEAS", -1, _repeatOne);
            mMoreDataThanMeasurementsComboBox.Items.Insert(1, "REPEAT_SET", -1, _repeatAll);
            mMoreDataThanMeasurementsComboBox.Items.Insert(2, "RUN_TIME_ERROR", -1, _runTimeError);
            mMoreDataThanMeasurementsComboBox.Items.Insert(3, "IGNORE_EXTRA_DATA", -1, _ignoreExtraData);
            mMoreDataThanMeasurementsComboBox.Localize(this.ResourceStringCategory);
            // The combo that handles more measurements than data offers only two actions, error or
            // ignore, stored in ExtraMeasAction.
            mMoreMeasurementsThanDataComboBox.Items.Insert(0, "RUN_TIME_ERROR", -1, _runTimeError);
            mMoreMeasurementsThanDataComboBox.Items.Insert(1, "IGNORE_EXTRA_MEAS", -1, _ignoreExtraMeas);
            mMoreMeasurementsThanDataComboBox.Localize(this.ResourceStringCategory);
            // Fetched once here so RefreshRepeatMeasComBoBox can switch the combo's invalid-value
            // text without translating on every refresh.
            mInvalidValueText = Translator.Translate("INVALID_VALUE");
            // The manager drives the grid control: rows come from the array accessor passed in
            // RefreshContents, and cells come from the binders registered below.
            mDataSourcesPanelManager = new PropertyArrayPropertyPanelManager(this.mDataSourcesPropertyPanelControl);
            // Set up the columns - the column order is the same as the column ID order
            mDataSourcesPropertyPanelControl.Columns.Add(Translator.Translate("MEAS_INDEX_COLUMN", ResourceStringCategory), 50, true, (int)ColumnIds.kIndex);
            // Initial widths of 50, 149 and 220 pixels are replaced by ResizeColumns at the end of
            // Initialize.
            mDataSourcesPropertyPanelControl.Columns.Add(Translator.Translate("MEAS_NAME_COLUMN", ResourceStringCategory), 149, true, (int)ColumnIds.kName);
            mDataSourcesPropertyPanelControl.Columns.Add(Translator.Translate("MEAS_DATA_SOURCE_COLUMN", ResourceStringCategory), 220, true, (int)ColumnIds.kDataSource);
            // The index column is computed by MeasurementIndexPropertySpecifier and shown
            // read-only, so users cannot renumber rows.
            mDataSourceIndexPropertySpecifier = new MeasurementIndexPropertySpecifier();
            var griddataSourcesIndex = new TextBoxPropertyPanelCellBinder(mDataSourceIndexPropertySpecifier);
            griddataSourcesIndex.TextBoxProperties.IsLabel = true; // Make read-only
            griddataSourcesIndex.HighlightNonDefaultValues = false;

            // An empty path with kNameElement reads each row's own element name, which is the
            // measurement name.
            mMeasurementNamePropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("", PropertyObjectElements.kNameElement);
            var griddataSourcesName = new TextBoxPropertyPanelCellBinder(mMeasurementNamePropertySpecifier);
            griddataSourcesName.TextBoxProperties.IsLabel = true; // Make read-only
            griddataSourcesName.HighlightNonDefaultValues = false;

            // Only this column is editable. Its binder gets the panel so the quick-selection
            // button can reuse the panel's context menu and edit context.
            mDataSourcePropertySpecifier = new DataSourcePropertySpecifier();
            var griddataSourcesDataSource = new IndividualDataSourceCellBinder(mDataSourcePropertySpecifier, Translator.Translate("EDIT_DATA_SOURCE_ELEMENT", "NUMERIC_LIMIT_STEP_TYPE"), this);
            // Each cell edit is validated with the rules set in
            // dataSourceCellBinder_GetEvaluationArgs.
            griddataSourcesDataSource.GetEvaluationArgs += new NationalInstruments.TestStand.SeqEdit.Support.ExprTextBoxPropertyPanelCellBinder.GetEvaluationArgsEventHandler(this.dataSourceCellBinder_GetEvaluationArgs);
            griddataSourcesDataSource.HighlightNonDefaultValues = false;

            // The default column shows the single data source with the row index appended. It is a
            // label, so highlighting non-default values would be meaningless.
            mDefaultDataSourcePropertySpecifier = new DefaultDataSourcePropertySpecifier();
            var griddataSourcesDefaultDataSource = new TextBoxPropertyPanelCellBinder(mDefaultDataSourcePropertySpecifier);
            griddataSourcesDefaultDataSource.TextBoxProperties.IsLabel = true; // Make read-only
            griddataSourcesDefaultDataSource.HighlightNonDefaultValues = false;

            // Binder order follows ColumnIds. The trailing numbers are the column positions.
            mDataSourcesPanelManager.AddColumn(ColumnIds.kIndex, griddataSourcesIndex); // 0
            mDataSourcesPanelManager.AddColumn(ColumnIds.kName, griddataSourcesName); // 1
            mDataSourcesPanelManager.AddColumn(ColumnIds.kDataSource, griddataSourcesDataSource); // 2
            mDataSourcesPanelManager.AddColumn(ColumnIds.kDefaultDataSource, griddataSourcesDefaultDataSource); // 3
            // The root data needs both the manager and this panel.
            mDataSourcesPanelManager.RootData = new DataSourceRootData(mDataSourcesPanelManager, this);
            // Names the step array that holds one data source per measurement. It is the same
            // DataSourceArray that the specifiers below read and write.
            mDataSourcesPanelManager.ArrayLookupString = "DataSourceArray";
            // Run last, because the column headers must exist before their widths can be set.
            ResizeColumns();
        }
        /// <summary>
        /// Measures the header text upper-cased in the panel font and adds 12 pixels of padding.
        /// For example, a header 38 px wide yields a 50 px column.
        /// </summary>
        private int CalculateColumnWidth(String columnName)
        {
            columnName = columnName.ToUpperInvariant();
            int columnHeaderPadding = 12;
            return TextRenderer.MeasureText(columnName, Font).Width + columnHeaderPadding;
        }
        /// <summary>
        /// The index and name columns get their measured widths. The data source column takes
        /// whatever width remains, minus a 4 px margin, but never less than its own header width.
        /// Example: a 400 px client area with index 50 and name 100 leaves 400-50-100-4 = 246; that
        /// beats a 150 px header, so the column is 246 px.
        /// </summary>
        private void ResizeColumns()
        {
            int leftover = 4;
            int panelSize = mDataSourcesPropertyPanelControl.ClientRectangle.Width;
            int IdSize = CalculateColumnWidth(Translator.Translate("MEAS_INDEX_COLUMN", ResourceStringCategory));
            int MeasurementSize = CalculateColumnWidth(Translator.Translate("MEAS_NAME_COLUMN", ResourceStringCategory));
            int dataSourceSize = CalculateColumnWidth(Translator.Translate("MEAS_DATA_SOURCE_COLUMN", ResourceStringCategory));
            // Columns are addressed through ColumnIds, so this relies on the add order in
            // Initialize.
            mDataSourcesPropertyPanelControl.Columns[(int)ColumnIds.kIndex].Width = IdSize;
            mDataSourcesPropertyPanelControl.Columns[(int)ColumnIds.kName].Width = MeasurementSize;
            mDataSourcesPropertyPanelControl.Columns[(int)ColumnIds.kDataSource].Width = (panelSize - (IdSize) - (MeasurementSize) - (leftover) > dataSourceSize) ? (panelSize - (IdSize) - (MeasurementSize) - (leftover)) : dataSourceSize;
        }
        /// <summary>
        /// Throws away the previous menu and its items and builds an empty one with the same font
        /// and look, so each display starts without stale items. The new menu is created in
        /// components, so it is disposed with the panel.
        /// </summary>
        public void ResetDataSourceContextMenu()
        {
            mContextMenuDataSource.Dispose();
            mContextMenuDataSource = null;
            mContextMenuDataSource = new ContextMenuStrip(components);
            mContextMenuDataSource.Font = this.Font;
            mContextMenuDataSource.Name = "mContextMenuDataSource";
            mContextMenuDataSource.ShowImageMargin = false;
            mContextMenuDataSource.Size = new System.Drawing.Size(36, 4);
        }
        /// <summary>
        /// Rewrites every individual data source of the selected steps to DataSource[i] through the
        /// shared reset specifier, with the passed control as the invoking control. The grid and
        /// the control are then refreshed so both show the new values.
        /// </summary>
        public void ResetIndivudualDataSourcesToDefault(TSExprTextBox control)
        {
            SelectedSteps.GetModifyingMethodInvoker(mResetDataSourceMethodSpecifier).Invoke(control, null);
            this.mDataSourcesPropertyPanelControl.Refresh();
            control.RefreshControlValue();
        }
        /// <summary>
        /// After the base refresh, also reapplies the read-only rules for the grid and the reset
        /// button.
        /// </summary>
        public override void RefreshAppearance()
        {
            base.RefreshAppearance();
            RefreshReadOnlyState();
        }
        /// <summary>
        /// Must run after EnableDataSourceControls, which enables the reset button whenever
        /// individual sources are checked; running it first would let a read-only step keep an
        /// active reset button.
        /// </summary>
        private void RefreshReadOnlyState()
        {
            this.mDataSourcesPropertyPanelControl.ReadOnly = SelectedSteps.EditManager.ReadOnly;
            // The reset all button should only be enabled if not in read-only mode and we are using individual data sources
            mResetAllButton.Enabled = !SelectedSteps.EditManager.ReadOnly && IsUsingIndividualDataSources();
        }
        /// <summary>
        /// The order matters. Control values are reloaded first, then the repeat combo is rebuilt,
        /// then the grid is filled, and only then are enable and read-only states applied, because
        /// both depend on the freshly loaded check box state.
        /// </summary>
        protected override void RefreshContents(NationalInstruments.TestStand.SeqEdit.Support.StepSettingsPanel.RefreshReasons refreshReason)
        {
            // The edit context may not be a PropertyObject, in which case null becomes the context
            // for both controls.
            PropertyObject propertyContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            // Resetting expression boxes contexts
            mDataSourceExprTextBox.Context = propertyContext;
            mDataSourceExprTextBox.RefreshControlValue();
            mUseIndividualDataSources.RefreshControlValue();
            mMoreDataThanMeasurementsComboBox.RefreshControlValue();
            mMoreMeasurementsThanDataComboBox.RefreshControlValue();
            // Called after the more-data combo is refreshed, since its selected value decides
            // whether the repeat combo is enabled.
            RefreshRepeatMeasComBoBox();
            mDataSourcesPropertyPanelControl.Context = propertyContext;
            // Loads one grid row per element of Result.Measurement on the selected steps.
            mDataSourcesPanelManager.RefreshContents(SelectedSteps.GetPropertyObjectArrayAccessor(MeasLookupString));
            EnableDataSourceControls();
            RefreshReadOnlyState();
        }
        /// <summary>
        /// Enables the repeat combo only when the more-data action is RepeatOne. It then rebuilds
        /// the combo's items from the measurement names, using each measurement's array index as
        /// the item value. For example, measurements named Voltage and Current yield items
        /// Voltage→0 and Current→1.
        /// </summary>
        protected void RefreshRepeatMeasComBoBox()
        {
            if ((string)mMoreDataThanMeasurementsComboBox.SelectedItemValue == _repeatOne)
            {
                mRepeatMeasurementComboBox.Enabled = true;
            }
            else
            {
                mRepeatMeasurementComboBox.Enabled = false;
            }
            mRepeatMeasurementComboBox.Items.Clear();
            PropertyObjectArrayAccessor measurements = SelectedSteps.GetPropertyObjectArrayAccessor(MeasLookupString, null);
            IPropertySpecifier nameSpecifier = PropertyObjectCollectionBase.GetPropertySpecifier(String.Empty, PropertyObjectElements.kNameElement);
            for (int index = 0; index < measurements.Count; index++)
            {
                IPropertySource measurement = measurements[index];
                IPropertyValueAccessor nameAccessor = measurement.GetPropertyAccessor(nameSpecifier);
                string name = nameAccessor.Value as string;
                // A measurement without a string name gets no item. Later items still carry their
                // true array index, so an item's position and its value can differ.
                if (name != null)
                {
                    mRepeatMeasurementComboBox.Items.Insert(mRepeatMeasurementComboBox.Items.Count, name, -1, index);
                }
            }
            // With no measurements, the combo is forced off and shows no invalid-value text, even
            // if RepeatOne is selected.
            if (measurements.Count == 0)
            {
                mRepeatMeasurementComboBox.InvalidValueText = String.Empty;
                mRepeatMeasurementComboBox.Enabled = false;
            }
            else
            {
                mRepeatMeasurementComboBox.InvalidValueText = mInvalidValueText;
            }
            // Refreshed only after the items are rebuilt, so the stored MeasToRepeat index can be
            // matched to an item.
            mRepeatMeasurementComboBox.RefreshControlValue();
        }

        /// <summary>
        /// The check box is registered by property name and element, because its specifier is a
        /// custom class rather than a plain path specifier.
        /// </summary>
        protected override void RegisterForGotoLocation()
        {
            this.RegisterControlForGotoLocation(this.mDataSourceExprTextBox);
            this.RegisterControlForGotoLocation("UseIndividualDataSources", PropertyObjectElements.kValueElement, mUseIndividualDataSources);
            this.RegisterControlForGotoLocation(this.mMoreDataThanMeasurementsComboBox);
            this.RegisterControlForGotoLocation(this.mRepeatMeasurementComboBox);
            this.RegisterControlForGotoLocation(this.mMoreMeasurementsThanDataComboBox);
            this.RegisterControlForGotoLocation(this.mDataSourcesPanelManager);
        }
        /// <summary>
        /// Changing the more-data action can enable or disable the repeat combo, so that combo is
        /// rebuilt.
        /// </summary>
        private void mMoreDataThanMeasurementsComboBox_CommittedValue(object sender, EventArgs e)
        {
            RefreshRepeatMeasComBoBox();
        }

        /// <summary>
        /// Only a fully checked box counts. An indeterminate state is neither individual nor single
        /// and falls into the last branch of EnableDataSourceControls.
        /// </summary>
        public bool IsUsingIndividualDataSources()
        {
            return (mUseIndividualDataSources.CheckState == CheckState.Checked);
        }
        private bool IsUsingSingleDataSource()
        {
            return (mUseIndividualDataSources.CheckState == CheckState.Unchecked);
        }
        /// <summary>
        /// Checked enables only the grid's reset button. Unchecked enables the single-source
        /// expression and both mismatch combos; the repeat combo's state is left to
        /// RefreshRepeatMeasComBoBox. Any other check state disables all of them. The grid is
        /// redrawn in every case.
        /// </summary>
        private void EnableDataSourceControls()
        {
            if (IsUsingIndividualDataSources())
            {
                mDataSourceExprTextBox.Enabled = false;
                mMoreDataThanMeasurementsComboBox.Enabled = false;
                mRepeatMeasurementComboBox.Enabled = false;
                mMoreMeasurementsThanDataComboBox.Enabled = false;
                // RefreshReadOnlyState, called afterwards from RefreshContents, can still disable
                // this for read-only steps.
                mResetAllButton.Enabled = true;
                mDataSourcesPropertyPanelControl.Refresh();
            }
            else if (IsUsingSingleDataSource())
            {
                mDataSourceExprTextBox.Enabled = true;
                mMoreDataThanMeasurementsComboBox.Enabled = true;
                mMoreMeasurementsThanDataComboBox.Enabled = true;
                mResetAllButton.Enabled = false;
                mDataSourcesPropertyPanelControl.Refresh();
                // Re-enables the repeat combo only when RepeatOne is the selected more-data action
                // and measurements exist.
                RefreshRepeatMeasComBoBox();
            }
            else
            {
                mDataSourceExprTextBox.Enabled = false;
                mMoreDataThanMeasurementsComboBox.Enabled = false;
                mRepeatMeasurementComboBox.Enabled = false;
                mMoreMeasurementsThanDataComboBox.Enabled = false;
                mResetAllButton.Enabled = false;
                mDataSourcesPropertyPanelControl.Refresh();
            }
        }
        /// <summary>
        /// Open cell editors are closed before the enable states change, so no editor stays open
        /// over rows whose mode just switched.
        /// </summary>
        private void mUseIndividualDataSources_CommittedValue(object sender, EventArgs e)
        {
            mDataSourcesPropertyPanelControl.DestroyInputWindows();
            EnableDataSourceControls();
        }
        /// <summary>
        /// Undoable operation that overwrites every element of DataSourceArray with the single data
        /// source plus its index. GetStateForUndo snapshots the old strings in order, and
        /// RestoreStateForUndo writes them back by position.
        /// </summary>
        private class ResetDataSourcesMethodSpecifier : NationalInstruments.TestStand.SeqEdit.Support.StepMethodSpecifierBase, IModifyingMethodSpecifier, IModifyingMethodSpecifier<PropertyObject>
        {
            #region IModifyingMethodSpecifier Members
            /// <summary>
            /// Example: DataSource "Locals.Data" with three array elements gives "Locals.Data[0]",
            /// "Locals.Data[1]" and "Locals.Data[2]". Existing values are overwritten, unlike the
            /// fill done when individual sources are switched on.
            /// </summary>
            public bool Invoke(int index, PropertyObject stepObject, ref object invokeData, object[] arguments)
            {
                PropertyObject dataSource = stepObject.GetPropertyObject("DataSource", (int)PropertyOptions.PropOption_NoOptions);

                string dataSourcePropertyPath = dataSource.GetValString("", (int)PropertyOptions.PropOption_NoOptions);
                // An empty single data source falls back to Step.NumericArray, so the reset never
                // produces a bare "[i]".
                if (dataSourcePropertyPath.Length == 0)
                {
                    dataSourcePropertyPath = "Step.NumericArray";
                }

                PropertyObject dataSourceArray = stepObject.GetPropertyObject("DataSourceArray", (int)PropertyOptions.PropOption_NoOptions);
                int numElements = dataSourceArray.GetNumElements();
                for (int i = 0; i < numElements; i++)
                {
                    PropertyObject element = dataSourceArray.GetPropertyObjectByOffset(i, (int)PropertyOptions.PropOption_NoOptions);
                    element.SetValString("", (int)PropertyOptions.PropOption_NoOptions, dataSourcePropertyPath + "[" + NationalInstruments.TestStand.TSUtils.MiscUtil.IntToString(i) + "]");
                }

                // Always reports success; the array is not resized, only rewritten.
                return true;
            }

            /// <summary>
            /// Captures each element's string by offset, so the list length equals the array size
            /// at the time of capture.
            /// </summary>
            public override object GetStateForUndo(NationalInstruments.TestStand.Interop.API.PropertyObject stepObject, object[] arguments)
            {
                List<String> list = new List<string>();
                PropertyObject dataSourceArray = stepObject.GetPropertyObject("DataSourceArray",
                           (int)PropertyOptions.PropOption_NoOptions);
                int numElements = dataSourceArray.GetNumElements();
                for (int i = 0; i < numElements; i++)
                {
                    PropertyObject element = dataSourceArray.GetPropertyObjectByOffset(i, (int)PropertyOptions.PropOption_NoOptions);
                    list.Add(element.GetValString("", (int)PropertyOptions.PropOption_NoOptions));
                }
                return list;
            }
            public override void RestoreStateForUndo(NationalInstruments.TestStand.Interop.API.PropertyObject stepObject, object stateObject)
            {
                List<String> list = stateObject as List<string>;
                PropertyObject dataSourceArray = stepObject.GetPropertyObject("DataSourceArray",
                  (int)PropertyOptions.PropOption_NoOptions);
                int numElements = dataSourceArray.GetNumElements();
                for (int i = 0; i < numElements; i++)
                {
                    PropertyObject element = dataSourceArray.GetPropertyObjectByOffset(i, (int)PropertyOptions.PropOption_NoOptions);
                    // If the array has grown since the snapshot, elements beyond the saved list
                    // keep their current values.
                    if(list.Count > i)
                    element.SetValString("", (int)PropertyOptions.PropOption_NoOptions, list[i]);
                }
            }
            #endregion
        }
        /// <summary>
        /// Per-row data sources must be non-empty numeric expressions that name a variable, not
        /// arbitrary numeric expressions.
        /// </summary>
        private void dataSourceCellBinder_GetEvaluationArgs(object sender, NationalInstruments.TestStand.SeqEdit.Support.GetEvaluationArgsEventArgs e)
        {
            e.EvaluationArgs.AllowEmpty = false;
            e.EvaluationArgs.ErrorCheck = ErrorCheck.kCheckMustBeVariable;
            e.EvaluationArgs.ValidEvaluationTypes = Engine.NewEvaluationTypes(NationalInstruments.TestStand.Interop.API.EvaluationTypes.kEvaluationTypeNumeric);
        }
        /// <summary>
        /// Only the chevron button, matched by its custom Kind, opens the menu; other buttons are
        /// left to the control. GetWindowRect gives screen coordinates, and the menu opens at the
        /// button's center.
        /// </summary>
        private void mDataSourceExprTextBox_ButtonClick(object sender, _ExpressionEditEvents_ButtonClickEvent e)
        {
            if (e.btn.Kind == quickSelectionButton)
            {
                Win32Interop.RECT buttonRect;
                HandleRef buttonHandle = new HandleRef(e.btn, new IntPtr(e.btn.hWnd));
                Win32Interop.WindowsFunction.GetWindowRect(buttonHandle, out buttonRect);
                DisplayDataSourceContextMenu(buttonRect.Center);
            }
        }
        /// <summary>
        /// Reads the single data source through the same specifier the expression box is bound to.
        /// </summary>
        public object GetDataSourceValue()
        {
            return SelectedSteps.GetPropertyAccessor(mDataSourceExprTextBox.PropertySpecifier).Value;
        }
        /// <summary>
        /// Rebuilds the menu, offers the property's default value when it has one, and passes
        /// whether individual sources are checked so the utility can adjust the entries. The menu
        /// is then shown at a screen position.
        /// </summary>
        public void DisplayDataSourceContextMenu(Point position)
        {
            ResetDataSourceContextMenu();
            IList defaultValues = new List<string>();
            PropertyObject propertyContext = SelectedSteps.EditManager.EditContext as PropertyObject;
            string defaultValue = (string)SelectedSteps.GetPropertyAccessor(mDataSourceExprTextBox.PropertySpecifier).DefaultValue;
            if (defaultValue != null)
            {
                defaultValues.Add(defaultValue);
            }
            DataSourceContextMenuUtility.BuildDataSourceContextMenu(mContextMenuDataSource, item_Click, propertyContext, mUseIndividualDataSources.Checked, defaultValues);
            mContextMenuDataSource.Show(position);
        }
        /// <summary>
        /// The chosen item's text becomes the new expression in the single data source box.
        /// </summary>
        private void item_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;
            mDataSourceExprTextBox.SetControlValue(item.Text);
        }
        /// <summary>
        /// Grid cell binder for the editable data source column. It adds a quick-selection button
        /// to each cell editor, and that button fills the shared panel menu with candidates for the
        /// row.
        /// </summary>
        public class IndividualDataSourceCellBinder : NationalInstruments.TestStand.SeqEdit.Support.ExprTextBoxPropertyPanelCellBinder
        {
            private NI_MultipleNumericLimitTestDataSourceSettingsPanel mPanel;
            private TSExprTextBox mDataSourceTextBox;
            public IndividualDataSourceCellBinder(IPropertySpecifier propertySpecifier, string commandDescription, NI_MultipleNumericLimitTestDataSourceSettingsPanel panel):
            base(propertySpecifier, commandDescription)
            {
                // Three right-side buttons per cell editor, one of which is the quick-selection
                // button that the overrides below single out.
                ExprTextBoxProperties.Elements.mRightButtonCount = 3;
                this.mPanel = panel;
                // The live editor control is captured when it is created, so a menu pick can be
                // written into the cell that is being edited.
                ControlCreated += new ControlCreatedEventHandler(IndividualDataSourceCellBinder_ControlCreated);
            }
            void IndividualDataSourceCellBinder_ControlCreated(object sender, ControlCreatedEventArgs e)
            {
                this.mDataSourceTextBox = e.Control as TSExprTextBox;
            }
            #region Virtual Function Overrides
            /// <summary>
            /// Gives the quick-selection button the same chevron image as the single-source box.
            /// Every other button keeps the base images.
            /// </summary>
            public override void GetImages(DragonNet.TIWImageArgs args, IPropertySource propertySource)
            {
                if (IsQuickSelectionButton(args.ctlId))
                {
                    args.ImageList = TSImages.ImageList;
                    args.ImageIndices.Add(TSImages.ImageList.Images.IndexOfKey("NI_SequenceEditor\\StepSettings\\RightChevron.ico"));
                }
                else
                    base.GetImages(args, propertySource);
            }
            /// <summary>
            /// Gives the quick-selection button its own translated tooltip. Every other button
            /// keeps the base tooltip.
            /// </summary>
            protected override string GetButtonToolTip(DragonNet.ElementId buttonId, IPropertySource propertySource)
            {
                if (IsQuickSelectionButton(buttonId))
                    return this.PropertyPanelControl.Translator.Translate("QUICK_DATA_SRC_SELECTION", "NI_MULTINUMERIC_STEP_TYPE");
                else
                    return base.GetButtonToolTip(buttonId, propertySource);
            }
            /// <summary>
            /// For the quick-selection button, the menu is rebuilt from this row's default values
            /// with individual mode forced true and shown at the click point relative to the grid.
            /// It returns early, so the base click behavior does not run for that button.
            /// </summary>
            protected override void OnButtonClick(PropertyPanelCellButton button, DragonNet.InputWindow inputWindow, IPropertySource propertySource, DragonNet.Data rowData, Point mousePosition)
            {
                if (IsQuickSelectionButton(button.ButtonId))
                {
                    mPanel.ResetDataSourceContextMenu();
                    IList defaultValues = propertySource.GetPropertyAccessor(PropertySpecifier).GetDefaultValues();
                    PropertyObject propertyContext = mPanel.SelectedSteps.EditManager.EditContext as PropertyObject;

                    NationalInstruments.TestStand.StepTypeControls.DataSourceContextMenuUtility.BuildDataSourceContextMenu(mPanel.mContextMenuDataSource, item_Click, propertyContext, true, defaultValues);
                    mPanel.mContextMenuDataSource.Show(mPanel.mDataSourcesPropertyPanelControl, mousePosition);
                    return;
                }
                base.OnButtonClick(button, inputWindow, propertySource, rowData, mousePosition);
            }
            /// <summary>
            /// The quick-selection button is identified by one fixed element id, shared by
            /// GetImages, GetButtonToolTip and OnButtonClick.
            /// </summary>
            private static bool IsQuickSelectionButton(DragonNet.ElementId elementId)
            {
                return elementId == (DragonNet.ElementId)22;
            }

            /// <summary>
            /// Writes the chosen text into the most recently created cell editor, then redraws the
            /// grid.
            /// </summary>
            private void item_Click(object sender, EventArgs e)
            {
                ToolStripMenuItem item = sender as ToolStripMenuItem;
                mDataSourceTextBox.SetControlValue(item.Text);
                Panel.Refresh();
            }

            #endregion
        }
        #region PropertySpecifiers
        /// <summary>
        /// Read-only specifier for the default column. It shows DataSource[i] for a measurement at
        /// index i, and an empty string when the step's DataSource is empty or the measurement has
        /// no parent array.
        /// </summary>
        private class DefaultDataSourcePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            public DefaultDataSourcePropertySpecifier() :
                base(null)
            {
            }
            #region IPropertySpecifier Members
            /// <summary>
            /// Finds the measurement's position by reference comparison with its siblings, then
            /// walks measurement → array → Result → step to read DataSource. Example: DataSource
            /// "Locals.Data" and the third measurement give "Locals.Data[2]".
            /// </summary>
            public object GetValue(object measurement)
            {
                PropertyObject measurementProperty = measurement as PropertyObject;
                int index = -1;
                string value = "";
                PropertyObject measurementArray = measurementProperty.Parent;
                if (measurementArray != null) // Measurement Array
                {
                    int count = measurementArray.GetNumElements();
                    for (int offset = 0; offset < count; ++offset)
                    {
                        PropertyObject element = measurementArray.GetPropertyObjectByOffset(offset, (int)PropertyOptions.PropOption_NoOptions);
                        if (element == measurementProperty)
                        {
                            index = offset;
                            break;
                        }
                    }
                    PropertyObject resultProperty = measurementArray.Parent;
                    if (resultProperty != null)
                    {
                        PropertyObject stepProperty = resultProperty.Parent;
                        PropertyObject dataSourceProperty = stepProperty.GetPropertyObject("DataSource", (int)PropertyOptions.PropOption_NoOptions);
                        string dataSource = dataSourceProperty.GetValString("", (int)PropertyOptions.PropOption_NoOptions);
                        if (dataSource.Length > 0)
                        {
                            value = dataSource + "[" + MiscUtil.IntToString(index) + "]";
                        }
                    }
                }
                return value;
            }

            /// <summary>
            /// Edits are ignored, and IsEditable returns false, so the grid never writes through
            /// this specifier.
            /// </summary>
            public void SetValue(object measurement, object newValue)
            {
            }

            public object GetStateForUndo(object measurement)
            {
                return null;
            }

            public bool IsEditable(object measurement)
            {
                return false;
            }

            public void RestoreStateForUndo(object measurement, object stateObject)
            {
            }
            public object GetDefaultValue(object measurement)
            {
                return null;
            }
            #endregion IPropertySpecifier members
        }
        /// <summary>
        /// Maps a measurement row to the element with the same index in the step's DataSourceArray,
        /// so row i reads and writes DataSourceArray[i].
        /// </summary>
        private class DataSourcePropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            public DataSourcePropertySpecifier()
                : base("", "")
            {
            }
            /// <summary>
            /// Returns the measurement's offset among its parent's elements, or -1 when it has no
            /// parent or is not found.
            /// </summary>
            static int GetIndex(object measurement)
            {
                PropertyObject measurementProperty = measurement as PropertyObject;
                int index = -1;
                PropertyObject measurementArray = measurementProperty.Parent;
                if (measurementArray != null) // Measurement Array
                {
                    int count = measurementArray.GetNumElements();
                    for (int offset = 0; offset < count; ++offset)
                    {
                        PropertyObject element = measurementArray.GetPropertyObjectByOffset(offset, (int)PropertyOptions.PropOption_NoOptions);
                        if (element == measurementProperty)
                        {
                            index = offset;
                            break;
                        }
                    }
                }
                return index;
            }
            /// <summary>
            /// Returns null when the index is -1 or DataSourceArray has no element at that index.
            /// Callers treat null as no value and not editable.
            /// </summary>
            private static object GetDataSource(object measurement)
            {
                int index = GetIndex(measurement);
                if (index >= 0)
                {
                    PropertyObject measurementProperty = measurement as PropertyObject;
                    PropertyObject measurementArray = measurementProperty.Parent;
                    PropertyObject resultProperty = measurementArray.Parent;
                    PropertyObject stepProperty = resultProperty.Parent;
                    PropertyObject dataSourceArray = stepProperty.GetPropertyObject("DataSourceArray",
                             (int)PropertyOptions.PropOption_NoOptions);
                    if (dataSourceArray.GetNumElements() > index)
                    {
                        return dataSourceArray.GetPropertyObjectByOffset(index, (int)PropertyOptions.PropOption_NoOptions);
                    }
                }
                return null;
            }
            #region IPropertyAccessor Members
            /// <summary>
            /// A row without a matching array element shows an empty string rather than failing.
            /// </summary>
            public object GetValue(object measurement)
            {
                object dataSource = GetDataSource(measurement);
                if (dataSource != null)
                {
                    PropertyObject dataSourceProperty = dataSource as PropertyObject;
                    return dataSourceProperty.GetValString("", (int)PropertyOptions.PropOption_NoOptions);
                }
                return "";
            }

            /// <summary>
            /// Writes only when a matching array element exists. Otherwise the new value is
            /// silently dropped.
            /// </summary>
            public void SetValue(object measurement, object newValue)
            {
                object dataSource = GetDataSource(measurement);
                if (dataSource != null)
                {
                    PropertyObject dataSourceProperty = dataSource as PropertyObject;
                    string value = newValue as string;
                    dataSourceProperty.SetValString("", (int)PropertyOptions.PropOption_NoOptions, value);
                }
            }

            /// <summary>
            /// The undo state is just the previous string, and RestoreStateForUndo writes it back
            /// through SetValue.
            /// </summary>
            public object GetStateForUndo(object measurement)
            {
                return GetValue(measurement);
            }

            /// <summary>
            /// A cell is editable only when its array element exists and the base class reports
            /// that element as editable.
            /// </summary>
            public bool IsEditable(object measurement)
            {
                object dataSource = GetDataSource(measurement);
                if (dataSource != null && this.IsPropertyEditable(dataSource))
                    return true;
                else
                    return false;
            }

            public void RestoreStateForUndo(object measurement, object stateObject)
            {
                SetValue(measurement, stateObject);
            }
            /// <summary>
            /// Uses the step's DataSource plus the index. When that is empty, it uses the step
            /// type's DataSource instead, so the default still carries the [i] suffix. Example: an
            /// empty step value, the type default "Step.NumericArray" and index 1 give
            /// "Step.NumericArray[1]".
            /// </summary>
            public object GetDefaultValue(object measurement)
            {
                int index = GetIndex(measurement);
                if (index >= 0)
                {
                    PropertyObject measurementProperty = measurement as PropertyObject;
                    PropertyObject measurementArray = measurementProperty.Parent;
                    PropertyObject resultProperty = measurementArray.Parent;
                    PropertyObject stepProperty = resultProperty.Parent;
                    PropertyObject dataSourceProperty = stepProperty.GetPropertyObject("DataSource",
                             (int)PropertyOptions.PropOption_NoOptions);
                    string value = dataSourceProperty.GetValString("", (int)PropertyOptions.PropOption_NoOptions);
                    if (value.Length > 0)
                    {
                        return value + "[" + MiscUtil.IntToString(index) + "]";
                    }
                    else
                    {
                        StepType stepType = this.GetStep(stepProperty).StepType;
                        PropertyObject stepTypeProperty = stepType as PropertyObject;
                        value = stepTypeProperty.GetValString("DataSource", (int)PropertyOptions.PropOption_NoOptions);
                        return value + "[" + MiscUtil.IntToString(index) + "]";
                    }
                }
                return null;
            }

            #endregion IPropertyAccessor members
        }
        /// <summary>
        /// Binds the check box to the step's UseIndividualDataSources flag. Turning it on also
        /// seeds the empty entries of DataSourceArray, and undo restores both the flag and the
        /// array.
        /// </summary>
        private class UseIndividualDataSourcesPropertySpecifier : StepPropertySpecifier, IPropertySpecifier
        {
            public UseIndividualDataSourcesPropertySpecifier() :
                base("UseIndividualDataSources", "DataSourceArray")
            {
            }
            #region IPropertySpecifier Members
            public object GetValue(object step)
            {
                PropertyObject stepProperty = step as PropertyObject;
                return stepProperty.GetValBoolean("UseIndividualDataSources", (int)PropertyOptions.PropOption_NoOptions);
            }
            /// <summary>
            /// When switched on, only empty array entries are filled with DataSource[i]; non-empty
            /// entries are kept. Example: with DataSource "Locals.V" and entries "", "Locals.X",
            /// "", the result is "Locals.V[0]", "Locals.X", "Locals.V[2]". Switching off leaves the
            /// array unchanged.
            /// </summary>
            public void SetValue(object step, object newValue)
            {
                PropertyObject stepProperty = step as PropertyObject;
                bool value = (bool)newValue;
                stepProperty.SetValBoolean("UseIndividualDataSources", (int)PropertyOptions.PropOption_NoOptions, value);

                // Update data Sources!
                if (value) // using individual data sources 
                {
                    PropertyObject DataSourceArray = stepProperty.GetPropertyObject("DataSourceArray", (int)PropertyOptions.PropOption_NoOptions);
                    int arraySize = DataSourceArray.GetNumElements();
                    for (int i = 0; i < arraySize; ++i)
                    {
                        string dataSource = DataSourceArray.GetValStringByOffset(i, (int)PropertyOptions.PropOption_NoOptions);
                        if (String.IsNullOrEmpty(dataSource)) // avoid overwriting preexisting values.
                        {
                            string localDataSource = stepProperty.GetValString("DataSource", (int)PropertyOptions.PropOption_NoOptions);
                            DataSourceArray.SetValStringByOffset(i, (int)PropertyOptions.PropOption_NoOptions, localDataSource + "[" + MiscUtil.IntToString(i) + "]");
                        }
                    }
                }
            }

            /// <summary>
            /// Because SetValue can change the array, the snapshot holds the array strings as well
            /// as the flag.
            /// </summary>
            public object GetStateForUndo(object step)
            {
                PropertyObject stepProperty = step as PropertyObject;
                PropertyObject DataSourceArray = stepProperty.GetPropertyObject("DataSourceArray", (int)PropertyOptions.PropOption_NoOptions);
                int arraySize = DataSourceArray.GetNumElements();
                List<string> arrayElements = new List<string>();
                bool useIndividualDataSources = stepProperty.GetValBoolean("UseIndividualDataSources", (int)PropertyOptions.PropOption_NoOptions);
                for (int i = 0; i < arraySize; ++i)
                {
                    arrayElements.Add(DataSourceArray.GetValStringByOffset(i, (int)PropertyOptions.PropOption_NoOptions));
                }
                return new UndoStateData(useIndividualDataSources, arrayElements);
            }
            /// <summary>
            /// Boxed value holding the captured flag and the array strings in order.
            /// </summary>
            private struct UndoStateData
            {
                public bool useIndividualDataSources;
                public List<string> arrayElements;
                public UndoStateData(bool useIndividualDataSources, List<string> arrayElements)
                {
                    this.arrayElements = arrayElements;
                    this.useIndividualDataSources = useIndividualDataSources;
                }
            }
            /// <summary>
            /// Array strings are written back by offset, then the flag is restored.
            /// </summary>
            public void RestoreStateForUndo(object step, object stateObject)
            {
                PropertyObject stepProperty = step as PropertyObject;
                UndoStateData restore = (UndoStateData)stateObject;
                PropertyObject DataSourceArray = stepProperty.GetPropertyObject("DataSourceArray", (int)PropertyOptions.PropOption_NoOptions);
                if (restore.arrayElements != null)
                {
                    for (int i = 0; i < restore.arrayElements.Count; i++)
                    {
                        DataSourceArray.SetValStringByOffset(i, (int)PropertyOptions.PropOption_NoOptions, restore.arrayElements[i]);
                    }
                }
                stepProperty.SetValBoolean("UseIndividualDataSources", (int)PropertyOptions.PropOption_NoOptions, restore.useIndividualDataSources);
            }
            /// <summary>
            /// The default comes from the step type's own UseIndividualDataSources value.
            /// </summary>
            public object GetDefaultValue(object step)
            {
                StepType stepType = this.GetStep(step).StepType;
                PropertyObject stepTypeProperty = stepType as PropertyObject;
                return stepTypeProperty.GetValBoolean("UseIndividualDataSources", (int)PropertyOptions.PropOption_NoOptions);
            }

            public bool IsEditable(object step)
            {
                return this.IsPropertyEditable(step);
            }
            #endregion IPropertySpecifier members
        }
        #endregion
        #region Members
        /// <summary>
        /// An empty help file path; the help topic is given only by HelpID.
        /// </summary>
        public string HelpFilePath
        {
            get { return String.Empty; }
        }

        public int HelpID
        {
            get { return 9207; }
        }
        #endregion

        #region Quick Selection Button Callbacks

        private void mArrayOptionsGroupBox_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same reset as ResetIndivudualDataSourcesToDefault, invoked with the button itself; only
        /// the grid is refreshed, since no single control shows the rewritten values.
        /// </summary>
        private void mResetAllButton_Click(object sender, EventArgs e)
        {
            SelectedSteps.GetModifyingMethodInvoker(mResetDataSourceMethodSpecifier).Invoke(mResetAllButton, null);
            this.mDataSourcesPropertyPanelControl.Refresh();
        }
        #endregion
        #endregion
    }
}
