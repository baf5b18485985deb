/*
 * Builds the editor for a queue get-status step. It has one expression box for the queue name or
 * reference, and a six-row grid in which each row binds one expression property of the step to an
 * editable cell. The hosting StepSettingsPanel supplies the engine, the translator and the font,
 * so Initialize must run before RefreshContents, RegisterControlForGotoLocation or any column
 * sizing. RefreshContents points both editors at a step object and reloads their values. The
 * grid's resize handler keeps the label column as wide as the widest translated row label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.StepTypeControls
{
	public partial class QueueGetStatusUserControl : UserControl
	{
		/// <summary>
		/// Set only by Initialize. Engine, Translator, SetColumnSizes and the goto registration all
		/// read through it, so it is null until that call.
		/// </summary>
		private StepSettingsPanel mParentPanel;
		private TSExprTextBox mQueueNameExprEdit;
		private TSLabel mQueueNameLabel;
		private PropertyPanelControl mPropertyPanelControl;
		private TSLabel mOptionalLabel;
		/// <summary>
		/// Created in Initialize over mPropertyPanelControl. It holds the six row bindings that
		/// RefreshContents reloads and that the goto registration covers.
		/// </summary>
		private PropertyListPropertyPanelManager mPropertyPanelManager;

		private NationalInstruments.TestStand.Interop.API.Engine Engine
		{
			get
			{
				return this.mParentPanel.Engine;
			}
		}

		private NationalInstruments.TestStand.SeqEdit.Support.ITranslator Translator
		{
			get
			{
				return this.mParentPanel.Translator;
			}
		}

		public TSExprTextBox QueueNameExprEdit
		{
			get
			{
				return this.mQueueNameExprEdit;
			}
		}

		public QueueGetStatusUserControl()
		{
			InitializeComponent();
		}

		public void Initialize(StepSettingsPanel parentPanel)
		{
			this.mParentPanel = parentPanel;
			this.mPropertyPanelControl.GridLines = true;
			// Binds the name box to the step's NameOrRefExpr property, then sets its required
			// types and generic error checking.
			this.mQueueNameExprEdit.PropertySpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("NameOrRefExpr");
			AxExpressionEdit queueNameEdit = this.mQueueNameExprEdit;
			queueNameEdit.RequiredTypes = 12;
			queueNameEdit.ErrorCheck = ErrorCheck.ErrorCheck_Generic;
			this.mPropertyPanelManager = new PropertyListPropertyPanelManager(mPropertyPanelControl);

			IPropertySpecifier alreadyExistsSpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("AlreadyExistsExpr");
			// Each binder pairs a step property with a translated edit description. The four count
			// rows share one evaluation-types value, the exists row uses another, and the data row
			// passes -1.
			ExprTextBoxPropertyPanelCellBinder alreadyExistsBinder = new ExprTextBoxPropertyPanelCellBinder(alreadyExistsSpecifier, this.Translator.Translate("EDIT_ALREADY_EXISTS", new object[0]));
			alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(0x01);
			alreadyExistsBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_Generic;

			IPropertySpecifier numThreadsEnqSpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsWaitingEnqueueExpr");
			ExprTextBoxPropertyPanelCellBinder numThreadsEnqueueBinder = new ExprTextBoxPropertyPanelCellBinder(numThreadsEnqSpecifier, this.Translator.Translate("EDIT_THR_ENQ", new object[0]));
			numThreadsEnqueueBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(0x02);
			numThreadsEnqueueBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_Generic;

			IPropertySpecifier numThreadsDeqSpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("NumThreadsWaitingDequeueExpr");
			ExprTextBoxPropertyPanelCellBinder numThreadsDequeueBinder = new ExprTextBoxPropertyPanelCellBinder(numThreadsDeqSpecifier, this.Translator.Translate("EDIT_THR_DEQ", new object[0]));
			numThreadsDequeueBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(0x02);
			numThreadsDequeueBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_Generic;

			IPropertySpecifier maxNumElementsSpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("MaxNumElementsOutExpr");
			ExprTextBoxPropertyPanelCellBinder maxNumElementsBinder = new ExprTextBoxPropertyPanelCellBinder(maxNumElementsSpecifier, this.Translator.Translate("EDIT_MAX_ELTS", new object[0]));
			maxNumElementsBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(0x02);
			maxNumElementsBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_Generic;

			IPropertySpecifier numElementsSpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("NumElementsExpr");
			ExprTextBoxPropertyPanelCellBinder numElementsBinder = new ExprTextBoxPropertyPanelCellBinder(numElementsSpecifier, this.Translator.Translate("EDIT_NUM_ELTS", new object[0]));
			numElementsBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(0x02);
			numElementsBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_Generic;

			IPropertySpecifier dataExprSpecifier = NationalInstruments.TestStand.SeqEdit.Support.PropertyObjectCollectionBase.GetPropertySpecifier("DataExpr");
			ExprTextBoxPropertyPanelCellBinder dataBinder = new ExprTextBoxPropertyPanelCellBinder(dataExprSpecifier, this.Translator.Translate("EDIT_ST_ARRAY", new object[0]));
			dataBinder.ExprTextBoxProperties.EvaluationArgs.ValidEvaluationTypes = this.Engine.NewEvaluationTypes(-1);
			dataBinder.ExprTextBoxProperties.EvaluationArgs.ErrorCheck = ErrorCheck.ErrorCheck_Generic;

			// Rows appear in this order. SetColumnSizes measures the same six label keys, so
			// adding or renaming a row here needs the matching change there.
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("QUEUE_EXISTS", new object[0]), alreadyExistsBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("NUM_THREADS_ENQ", new object[0]), numThreadsEnqueueBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("NUM_THREADS_DEQ", new object[0]), numThreadsDequeueBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("MAX_ELTS", new object[0]), maxNumElementsBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("NUM_ELTS", new object[0]), numElementsBinder);
			this.mPropertyPanelManager.AddRow(this.Translator.Translate("ST_ARR", new object[0]), dataBinder);

			this.SetColumnSizes();

			// Sized for six rows of 23 pixels plus 4, giving 6 * 23 + 4 = 142. The count must
			// match the number of AddRow calls above.
			int numRows = 6;
			this.mPropertyPanelControl.Height = numRows * 23 + 4;
		}

		/// <summary>
		/// Makes column 0 five pixels wider than the widest translated row label in the parent
		/// panel's font. Column 1 gets the rest of the client width less 4. For a client width of
		/// 580 and a widest label of 150, column 0 is 155 and column 1 is 576 - 150 - 5 = 421.
		/// </summary>
		private void SetColumnSizes()
		{
			Size size = TextRenderer.MeasureText(Translator.Translate("QUEUE_EXISTS"), mParentPanel.Font);
			int newCol1Width = size.Width;

			size = TextRenderer.MeasureText(Translator.Translate("NUM_THREADS_ENQ"), mParentPanel.Font);
			int width = size.Width;
			if (width > newCol1Width)
			{
				newCol1Width = width;
			}

			size = TextRenderer.MeasureText(Translator.Translate("NUM_THREADS_DEQ"), mParentPanel.Font);
			width = size.Width;
			if (width > newCol1Width)
			{
				newCol1Width = width;
			}

			size = TextRenderer.MeasureText(Translator.Translate("MAX_ELTS"), mParentPanel.Font);
			width = size.Width;
			if (width > newCol1Width)
			{
				newCol1Width = width;
			}

			size = TextRenderer.MeasureText(Translator.Translate("NUM_ELTS"), mParentPanel.Font);
			width = size.Width;
			if (width > newCol1Width)
			{
				newCol1Width = width;
			}

			size = TextRenderer.MeasureText(Translator.Translate("ST_ARR"), mParentPanel.Font);
			width = size.Width;
			if (width > newCol1Width)
			{
				newCol1Width = width;
			}

			int newCol2Width = mPropertyPanelControl.ClientRectangle.Width - 4;
			mPropertyPanelControl.Columns[0].Width = newCol1Width + 5;
			mPropertyPanelControl.Columns[1].Width = newCol2Width - newCol1Width - 5;
		}

		/// <summary>
		/// The context is set on both editors before their values are reloaded, so each reads from
		/// the newly given step object.
		/// </summary>
		public void RefreshContents(PropertyObject context)
		{
			this.mPropertyPanelControl.Context = context;
			this.mQueueNameExprEdit.Context = context;
			this.mQueueNameExprEdit.RefreshControlValue();
			this.mPropertyPanelManager.Refresh();
		}

		private void mPropertyPanelControl_Resize(object sender, EventArgs e)
		{
			// SetColumnSizes indexes Columns[0] and Columns[1], so sizing is skipped while the
			// grid has no columns.
			if (this.mPropertyPanelControl.Columns.Count > 0)
			{
				this.SetColumnSizes();
			}
		}

		/// <summary>
		/// Registers the name box and the grid manager with the parent panel under one shared
		/// CanGotoGetStatus delegate. Initialize must run first, because it sets both the parent
		/// panel and the manager.
		/// </summary>
		public void RegisterControlForGotoLocation()
		{
			PropertyLocationTable.BoolDelegate gotoState = new PropertyLocationTable.BoolDelegate(CanGotoGetStatus);
			mParentPanel.RegisterControlForGotoLocation(mQueueNameExprEdit, gotoState);
			mParentPanel.RegisterControlForGotoLocation(mPropertyPanelManager, gotoState);
		}
		/// <summary>
		/// Reads Operation across the selected steps as a double. It returns true only when the
		/// read succeeds and the value, cast to QueueOperations, equals the get-status operation.
		/// The cast drops any fractional part. It returns false whenever TryGetValue fails.
		/// </summary>
		private bool CanGotoGetStatus(NationalInstruments.TestStand.SeqEdit.Support.StepCollection selectedSteps)
		{
			IPropertyValueAccessor operationAccessor = selectedSteps.GetPropertyAccessor("Operation");
			double operation;
			if (operationAccessor.TryGetValue(out operation))
				return (QueueOperations)operation == QueueOperations.QueueOperation_GetStatus;
			else
				return false;
		}
	}
}
