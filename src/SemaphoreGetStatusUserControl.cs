/*
 * Edits the settings of a semaphore step whose operation is GetStatus: an expression box bound to
 * NameOrRefExpr names the semaphore, and a four-row property grid binds AlreadyExistsExpr,
 * NumThreadsWaitingExpr, InitialCountOutExpr and currentCountExpr to expression cells. A parent
 * StepSettingsPanel supplies the engine, translator and font, so Initialize must run before
 * RefreshContents, RegisterControlForGotoLocation or any column sizing. RefreshContents then
 * points both editors at a step's property object and reloads their values. Whenever the grid is
 * resized, its column widths are recomputed from the widest translated row label.
 */
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public class SemaphoreGetStatusUserControl : UserControl
	{
		#region Non-Generated Fields
		/// <summary>
		/// Set only by Initialize, and the Engine and Translator properties and SetColumnSizes all
		/// read through it, so they need Initialize to have run first.
		/// </summary>
		StepSettingsPanel mParentPanel = null;
		private NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox mSemaphoreNameExprEdit;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mSemaphoreNameLabel;
		private NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl mPropertyPanelControl;
		private NationalInstruments.TestStand.SeqEdit.Support.TSLabel mOptionalLabel;
		/// <summary>
		/// Created in Initialize around mPropertyPanelControl; it holds the four grid rows and
		/// reloads them in RefreshContents.
		/// </summary>
		private PropertyListPropertyPanelManager mPropertyPanelManager;
		#endregion

		#region Non-Generated Properties
		private Engine Engine
		{
			get
			{
				return this.mParentPanel.Engine;
			}
		}

		private ITranslator Translator
		{
			get
			{
				return this.mParentPanel.Translator;
			}
		}

		public NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox SemaphoreNameExprEdit
		{
			get
			{
				return mSemaphoreNameExprEdit;
			}
		}

		#endregion

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SemaphoreGetStatusUserControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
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


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SemaphoreGetStatusUserControl));
			this.mSemaphoreNameExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
			this.mSemaphoreNameLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			this.mPropertyPanelControl = new NationalInstruments.TestStand.SeqEdit.Support.PropertyPanelControl();
			this.mOptionalLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
			((System.ComponentModel.ISupportInitialize)(this.mSemaphoreNameExprEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// mSemaphoreNameExprEdit
			// 
			this.mSemaphoreNameExprEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
						| AnchorStyles.Right)));
			this.mSemaphoreNameExprEdit.CommandDescription = "EDIT_SEMAPHORE_NAME";
			this.mSemaphoreNameExprEdit.DisplayString = "";
			this.mSemaphoreNameExprEdit.Label = this.mSemaphoreNameLabel;
			this.mSemaphoreNameExprEdit.Location = new System.Drawing.Point(278, 22);
			this.mSemaphoreNameExprEdit.Name = "mSemaphoreNameExprEdit";
			this.mSemaphoreNameExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mSemaphoreNameExprEdit.OcxState")));
			this.mSemaphoreNameExprEdit.Size = new System.Drawing.Size(317, 19);
			this.mSemaphoreNameExprEdit.TabIndex = 1;
			// 
			// mSemaphoreNameLabel
			// 
			this.mSemaphoreNameLabel.AutoSize = false;
			this.mSemaphoreNameLabel.Location = new System.Drawing.Point(12, 22);
			this.mSemaphoreNameLabel.Name = "mSemaphoreNameLabel";
			this.mSemaphoreNameLabel.Size = new System.Drawing.Size(257, 44);
			this.mSemaphoreNameLabel.TabIndex = 0;
			this.mSemaphoreNameLabel.Text = "SEMAPHORE_NAME_REF_EXPRESSION";
			// 
			// mPropertyPanelControl
			// 
			this.mPropertyPanelControl.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
			this.mPropertyPanelControl.AutoSize = true;
			this.mPropertyPanelControl.BackColor = System.Drawing.SystemColors.Window;
			this.mPropertyPanelControl.HierarchicalView = false;
			this.mPropertyPanelControl.Location = new System.Drawing.Point(15, 82);
			this.mPropertyPanelControl.Name = "mPropertyPanelControl";
			this.mPropertyPanelControl.ScrollPosition = new System.Drawing.Point(0, 0);
			this.mPropertyPanelControl.Size = new System.Drawing.Size(580, 134);
			this.mPropertyPanelControl.TabIndex = 3;
			this.mPropertyPanelControl.Resize += new System.EventHandler(this.mPropertyPanelControl_Resize);
			// 
			// mOptionalLabel
			// 
			this.mOptionalLabel.Location = new System.Drawing.Point(12, 66);
			this.mOptionalLabel.Name = "mOptionalLabel";
			this.mOptionalLabel.Size = new System.Drawing.Size(61, 13);
			this.mOptionalLabel.TabIndex = 2;
			this.mOptionalLabel.Text = "OPTIONAL";
			// 
			// SemaphoreGetStatusUserControl
			// 
			this.AutoScroll = true;
			this.Controls.Add(this.mOptionalLabel);
			this.Controls.Add(this.mPropertyPanelControl);
			this.Controls.Add(this.mSemaphoreNameExprEdit);
			this.Controls.Add(this.mSemaphoreNameLabel);
			this.Name = "SemaphoreGetStatusUserControl";
			this.Size = new System.Drawing.Size(607, 230);
			((System.ComponentModel.ISupportInitialize)(this.mSemaphoreNameExprEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Non-Generated Methods
		/// <summary>
		/// Wires the control to its parent panel and builds the grid. RefreshContents and
		/// RegisterControlForGotoLocation use the manager created here, so this must be called
		/// before either of them.
		/// </summary>
		public void Initialize(StepSettingsPanel parentPanel)
		{
			this.mParentPanel = parentPanel;
			this.mPropertyPanelControl.GridLines = true;
			// The name box reads and writes the step's NameOrRefExpr property and, like the grid
			// cells below, uses manual error checking.
			this.mSemaphoreNameExprEdit.PropertySpecifier = PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");

			this.mSemaphoreNameExprEdit.RequiredTypes = 12;
			this.mSemaphoreNameExprEdit.ErrorCheck = ErrorCheck.kErrorCheckManual;

			this.mPropertyPanelManager = new NationalInstruments.TestStand.SeqEdit.Support.PropertyListPropertyPanelManager(this.mPropertyPanelControl);

			// AlreadyExistsExpr
			IPropertySpecifier stepPropertyAlreadyExistsExpr = PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
			// Each binder ties one step property to an expression cell with a translated string.
			// The first binder's valid evaluation types are built from 1, and the other three are
			// built from 2.
			ExprTextBoxPropertyPanelCellBinder alreadyExistsBinder = new ExprTextBoxPropertyPanelCellBinder(stepPropertyAlreadyExistsExpr, this.Translator.Translate("EDIT_ALREADY_EXISTS"));
			alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(1);
			alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.kErrorCheckManual;
			// NumThreadsWaitingExpr
			IPropertySpecifier stepPropertyNumThreadsWaitingExpr = PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsWaitingExpr");
			ExprTextBoxPropertyPanelCellBinder numThreadsWaitingBinder = new ExprTextBoxPropertyPanelCellBinder(stepPropertyNumThreadsWaitingExpr, this.Translator.Translate("EDIT_NUM_THR"));
			numThreadsWaitingBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(2);
			numThreadsWaitingBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.kErrorCheckManual;
			// InitialCountOutExpr
			IPropertySpecifier stepPropertyInitialCountOutExpr = PropertyObjectCollectionBase.GetPropertySpecifier("InitialCountOutExpr");
			ExprTextBoxPropertyPanelCellBinder initialCountBinder = new ExprTextBoxPropertyPanelCellBinder(stepPropertyInitialCountOutExpr, this.Translator.Translate("EDIT_INIT_COUNT"));
			initialCountBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(2);
			initialCountBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.kErrorCheckManual;
			// currentCountExpr
			IPropertySpecifier stepPropertyCurrentCountExpr = PropertyObjectCollectionBase.GetPropertySpecifier("currentCountExpr");
			ExprTextBoxPropertyPanelCellBinder currentCountBinder = new ExprTextBoxPropertyPanelCellBinder(stepPropertyCurrentCountExpr, this.Translator.Translate("EDIT_CURRENT_COUNT"));
			currentCountBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(2);
			currentCountBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.kErrorCheckManual;
			

			// Rows appear in this order. The label keys here must match those measured in
			// SetColumnSizes, or column 0 can be narrower than a label.
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("SEMAPHORE_EXISTS"), alreadyExistsBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("NUM_THR"), numThreadsWaitingBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("INIT_COUNT"), initialCountBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("CURRENT_COUNT"), currentCountBinder);


			// Setting Height below raises Resize if the height changes, and that repeats this
			// sizing with the new client width.
			this.SetColumnSizes();

			int rowCount = 4;
			// Fits the grid to its rows: 4 * 23 + 4 = 96 pixels, replacing the designer's 134.
			// rowCount has to track the number of AddRow calls above.
			this.mPropertyPanelControl.Height = rowCount * 23 + 4;
		}

		/// <summary>
		/// Splits the grid's client width between a label column just wide enough for the widest
		/// translated row label and a value column taking the rest. For example, with labels
		/// measuring 90, 120, 100 and 110 pixels and a client width of 584, panelWidth is 580, so
		/// column 0 gets 125 and column 1 gets 455.
		/// </summary>
		private void SetColumnSizes()
		{
			// initial header cell size depends on current font and translated string
			Size size = TextRenderer.MeasureText(this.Translator.Translate("SEMAPHORE_EXISTS"), mParentPanel.Font);
			int xSize = size.Width;

			size = TextRenderer.MeasureText(this.Translator.Translate("NUM_THR"), mParentPanel.Font);
			if (size.Width > xSize)
			{
				xSize = size.Width;
			}

			size = TextRenderer.MeasureText(this.Translator.Translate("INIT_COUNT"), mParentPanel.Font);
			if (size.Width > xSize)
			{
				xSize = size.Width;
			}

			size = TextRenderer.MeasureText(this.Translator.Translate("CURRENT_COUNT"), mParentPanel.Font);
			if (size.Width > xSize)
			{
				xSize = size.Width;
			}

			int panelWidth = this.mPropertyPanelControl.ClientRectangle.Width - 4;
			this.mPropertyPanelControl.Columns[0].Width = xSize + 5;
			this.mPropertyPanelControl.Columns[1].Width = panelWidth - xSize - 5;
		}

		/// <summary>
		/// Both contexts are assigned before the refresh calls, so the name box and the grid rows
		/// reload from the step object just set.
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			this.mPropertyPanelControl.Context = context;
			this.mSemaphoreNameExprEdit.Context = context;
			this.mSemaphoreNameExprEdit.RefreshControlValue();
			this.mPropertyPanelManager.Refresh();
		}
		#endregion



		private void mPropertyPanelControl_Resize(object sender, System.EventArgs e)
		{
			// Skips sizing until the grid has columns, because SetColumnSizes indexes Columns[0]
			// and Columns[1].
			if (this.mPropertyPanelControl.Columns.Count > 0)
			{
				// initial header cell size depends on current font and translated string
				this.SetColumnSizes();

			}
		}

		/// <summary>
		/// Registers the name box and the grid manager with the parent for go-to-location
		/// navigation, both gated by CanGotoGetStatus. The manager exists only after Initialize.
		/// </summary>
		public void RegisterControlForGotoLocation()
		{
			PropertyLocationTable.BoolDelegate boolDelegate = new PropertyLocationTable.BoolDelegate(this.CanGotoGetStatus);
			mParentPanel.RegisterControlForGotoLocation(this.mSemaphoreNameExprEdit, boolDelegate);
			mParentPanel.RegisterControlForGotoLocation(this.mPropertyPanelManager, boolDelegate);
		}

		/// <summary>
		/// Reads Operation across the selected steps. It returns true only when a value is obtained
		/// and its truncated integer equals GetStatus, so a failed read gives false.
		/// </summary>
		private bool CanGotoGetStatus(StepCollection selectedSteps)
		{
			double operationValue;
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			return operationAccessor.TryGetValue(out operationValue) && (int)operationValue == (int)SemaphoreSettingsPanel.SemaphoreOptions.GetStatus;
		}

	}
}
