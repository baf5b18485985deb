// Stand-in for the host's sequence editor support library: the array editor of the property grid.
// A manager shows one row for each element of an array property of the selected steps and one
// cell for each column; each cell's binder makes its control and binds it to that row's element,
// so a user's edit in a cell is written into the element. The grid with a delete button keeps
// the selected rows; its edit buttons run a method on the selected steps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>The root of an array grid: makes the data of each row.</summary>
	public class PropertyArrayRootData : NationalInstruments.DragonNet.Data
	{
		public PropertyArrayRootData(PropertyArrayPropertyPanelManager propertyPanelManager)
		{
			Manager = propertyPanelManager;
		}

		public PropertyArrayPropertyPanelManager Manager { get; private set; }

		/// <summary>The array the grid shows (a PropertyObjectArrayAccessor).</summary>
		public IPropertySource CollectionAccessor { get; set; }

		protected virtual NationalInstruments.DragonNet.Data CreateRowData(IPropertyObjectAccessor rowAccessor)
		{
			return new PropertyArrayRowData(rowAccessor, this);
		}

		internal PropertyArrayRowData NewRow(IPropertyObjectAccessor rowAccessor)
		{
			return (PropertyArrayRowData)CreateRowData(rowAccessor);
		}
	}

	/// <summary>One row of an array grid: the element at one index of each selected step's array.</summary>
	public class PropertyArrayRowData : NationalInstruments.DragonNet.Data
	{
		readonly NationalInstruments.DragonNet.Data mParentData;

		public PropertyArrayRowData(IPropertyObjectAccessor rowPropertyObjectAccessor, NationalInstruments.DragonNet.Data parentData)
		{
			PropertySource = rowPropertyObjectAccessor;
			mParentData = parentData;
		}

		public IPropertySource PropertySource { get; private set; }

		public NationalInstruments.DragonNet.Data GetParentData()
		{
			return mParentData;
		}

		/// <summary>The cell the row shows in a column: by default the column's binder.</summary>
		protected virtual PropertyPanelCell GetPropertyCellBinder(int columnId)
		{
			PropertyPanelCellBinder binder = ((PropertyArrayRootData)mParentData).Manager.GetColumnBinder(columnId);
			return binder == null ? null : new PropertyPanelCell(binder, null);
		}

		internal PropertyPanelCellBinder GetCellBinder(int columnId)
		{
			PropertyPanelCell cell = GetPropertyCellBinder(columnId);
			return cell == null ? null : cell.Binder;
		}

		/// <summary>The controls of the row's cells, by column id.</summary>
		internal readonly Dictionary<int, Control> Cells = new Dictionary<int, Control>();
		internal readonly Dictionary<int, PropertyPanelCellBinder> Binders = new Dictionary<int, PropertyPanelCellBinder>();
		internal List<PropertyObject> Elements;
	}

	/// <summary>Shows the elements of an array property of the selected steps in a grid, one row each.</summary>
	public partial class PropertyArrayPropertyPanelManager : PropertyListPropertyPanelManager
	{
		const int HeaderHeight = 20;
		const int RowHeight = 23;

		readonly SortedDictionary<int, PropertyPanelCellBinder> mColumnBinders = new SortedDictionary<int, PropertyPanelCellBinder>();
		readonly List<PropertyArrayRowData> mRows = new List<PropertyArrayRowData>();
		readonly List<Label> mHeaders = new List<Label>();
		PropertyObjectArrayAccessor mArrayAccessor;

		/// <summary>A panel that sets no root data of its own gets the plain one.</summary>
		public PropertyArrayPropertyPanelManager(PropertyPanelControl propertyPanelControl)
			: base(propertyPanelControl)
		{
			RootData = new PropertyArrayRootData(this);
		}

		public new PropertyArrayRootData RootData { get; set; }

		/// <summary>The lookup string of the array below each step.</summary>
		public string ArrayLookupString { get; set; }

		/// <summary>Binds the cells of a column, given by its id or by the column itself.</summary>
		public void AddColumn(object columnId, PropertyPanelCellBinder binder)
		{
			NationalInstruments.DragonNet.HeaderManager.Column column = columnId as NationalInstruments.DragonNet.HeaderManager.Column;
			mColumnBinders[column != null ? column.Id : Convert.ToInt32(columnId)] = binder;
		}

		internal PropertyPanelCellBinder GetColumnBinder(int columnId)
		{
			PropertyPanelCellBinder binder;
			return mColumnBinders.TryGetValue(columnId, out binder) ? binder : null;
		}

		/// <summary>The rows shown, in element order.</summary>
		public IList<PropertyArrayRowData> Rows
		{
			get { return mRows; }
		}

		/// <summary>The control of a row's cell in a column, or null.</summary>
		public Control GetCellControl(int row, int columnId)
		{
			Control control;
			return row < mRows.Count && mRows[row].Cells.TryGetValue(columnId, out control) ? control : null;
		}

		/// <summary>The elements of the selected rows, or null when no row is selected.</summary>
		public IPropertySource SelectedObjectAccessor
		{
			get
			{
				if (mArrayAccessor == null || !PropertyPanelControl.SelectedRows.IsAnyRowSelected)
					return null;
				return mArrayAccessor.GetPropertySource(PropertyPanelControl.SelectedRows);
			}
		}

		/// <summary>Shows the elements of the array.</summary>
		public void RefreshContents(PropertyObjectArrayAccessor arrayAccessor)
		{
			mArrayAccessor = arrayAccessor;
			if (RootData != null)
				RootData.CollectionAccessor = arrayAccessor;
			Refresh();
		}

		/// <summary>Rebuilds the rows whose elements changed and shows the value of every cell.</summary>
		public new void Refresh()
		{
			if (mArrayAccessor == null || RootData == null)
				return;
			PropertyPanelControl grid = PropertyPanelControl;
			grid.SuspendLayout();
			ShowHeaders();
			int count = mArrayAccessor.Count;
			while (mRows.Count > count)
			{
				RemoveRow(mRows[mRows.Count - 1]);
				mRows.RemoveAt(mRows.Count - 1);
			}
			for (int index = 0; index < count; index++)
			{
				IPropertyObjectAccessor rowAccessor = mArrayAccessor[index];
				List<PropertyObject> elements = new List<PropertyObject>(((PropertyObjectsSource)rowAccessor).Objects);
				if (index < mRows.Count && SameElements(mRows[index].Elements, elements) && SameBinders(mRows[index]))
				{
					RefreshRow(mRows[index]);
					continue;
				}
				PropertyArrayRowData row = RootData.NewRow(rowAccessor);
				row.Elements = elements;
				if (index < mRows.Count)
				{
					RemoveRow(mRows[index]);
					mRows[index] = row;
				}
				else
					mRows.Add(row);
				CreateCells(row, index);
			}
			grid.ResumeLayout();
		}

		static bool SameElements(List<PropertyObject> a, List<PropertyObject> b)
		{
			if (a == null || a.Count != b.Count)
				return false;
			for (int i = 0; i < a.Count; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		bool SameBinders(PropertyArrayRowData row)
		{
			foreach (int columnId in ColumnIds())
				if (row.GetCellBinder(columnId) != (row.Binders.ContainsKey(columnId) ? row.Binders[columnId] : null))
					return false;
			return true;
		}

		/// <summary>The ids of the grid's columns in display order; the binders' ids when the grid has none.</summary>
		List<int> ColumnIds()
		{
			List<int> ids = new List<int>();
			foreach (NationalInstruments.DragonNet.HeaderManager.Column column in PropertyPanelControl.Columns)
				ids.Add(column.Id);
			if (ids.Count == 0)
				ids.AddRange(mColumnBinders.Keys);
			return ids;
		}

		int ColumnWidth(int columnId)
		{
			NationalInstruments.DragonNet.HeaderManager.Column column = PropertyPanelControl.Columns.GetColumnById(columnId);
			return column == null ? 100 : column.Width;
		}

		void ShowHeaders()
		{
			foreach (Label header in mHeaders)
			{
				PropertyPanelControl.Controls.Remove(header);
				header.Dispose();
			}
			mHeaders.Clear();
			// A scrolled grid places new controls from its visible corner: they are moved by the scroll offset.
			Point scroll = PropertyPanelControl.AutoScrollPosition;
			int left = scroll.X;
			foreach (NationalInstruments.DragonNet.HeaderManager.Column column in PropertyPanelControl.Columns)
			{
				Label header = new Label { Text = column.Text, Left = left, Top = scroll.Y, Width = column.Width, Height = HeaderHeight - 2, BorderStyle = BorderStyle.FixedSingle };
				PropertyPanelControl.Controls.Add(header);
				mHeaders.Add(header);
				left += column.Width;
			}
		}

		void CreateCells(PropertyArrayRowData row, int index)
		{
			PropertyPanelControl grid = PropertyPanelControl;
			int left = grid.AutoScrollPosition.X;
			foreach (int columnId in ColumnIds())
			{
				int width = ColumnWidth(columnId);
				PropertyPanelCellBinder binder = row.GetCellBinder(columnId);
				row.Binders[columnId] = binder;
				if (binder != null)
				{
					Control control = WithRowSource(row, () => binder.CreateControl(grid));
					NationalInstruments.DragonNet.InputWindow inputWindow = control as NationalInstruments.DragonNet.InputWindow;
					if (inputWindow != null)
					{
						inputWindow.RowData = row;
						inputWindow.ColumnId = columnId;
					}
					control.SetBounds(left, grid.AutoScrollPosition.Y + HeaderHeight + index * RowHeight, Math.Max(width, 20), RowHeight - 2);
					control.Enter += delegate { SelectRowOf(row); };
					control.MouseDown += delegate { SelectRowOf(row); };
					grid.Controls.Add(control);
					row.Cells[columnId] = control;
					WithRowSource(row, () => { binder.RefreshControl(control, grid); return control; });
				}
				left += width;
			}
		}

		void RefreshRow(PropertyArrayRowData row)
		{
			foreach (KeyValuePair<int, Control> cell in row.Cells)
			{
				PropertyPanelCellBinder binder = row.Binders[cell.Key];
				WithRowSource(row, () => { binder.RefreshControl(cell.Value, PropertyPanelControl); return cell.Value; });
			}
		}

		void RemoveRow(PropertyArrayRowData row)
		{
			foreach (Control control in row.Cells.Values)
			{
				PropertyPanelControl.Controls.Remove(control);
				control.Dispose();
			}
			row.Cells.Clear();
		}

		/// <summary>The cell binders read the grid manager's property source: for a row's cells it is the row's element.</summary>
		Control WithRowSource(PropertyArrayRowData row, Func<Control> action)
		{
			IPropertySource saved = PropertySource;
			PropertySource = row.PropertySource;
			try
			{
				return action();
			}
			finally
			{
				PropertySource = saved;
			}
		}

		void SelectRowOf(PropertyArrayRowData row)
		{
			PropertyPanelControlWithAssociatedDeleteButton grid = PropertyPanelControl as PropertyPanelControlWithAssociatedDeleteButton;
			int index = mRows.IndexOf(row);
			if (grid != null && index >= 0 && !(grid.SelectedRows.Count == 1 && grid.SelectedRows.Contains(index)))
				grid.SelectSingleRow(index);
		}

		// ---- locations: "<array>[i].<rest>" ----

		/// <summary>The element index and the rest of a lookup string below the array, or -1.</summary>
		public int ParseLocation(string lookupString, out string childLocationProperty)
		{
			childLocationProperty = null;
			string prefix = ArrayLookupString + "[";
			if (lookupString == null || ArrayLookupString == null || !lookupString.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
				return -1;
			int end = lookupString.IndexOf(']', prefix.Length);
			int index;
			if (end < 0 || !int.TryParse(lookupString.Substring(prefix.Length, end - prefix.Length), out index))
				return -1;
			childLocationProperty = lookupString.Substring(end + 1).TrimStart('.');
			return index;
		}

		public bool ParseLocationForFind(string lookupString, out string rightSide)
		{
			return ParseLocation(lookupString, out rightSide) >= 0;
		}

		/// <summary>True when the lookup string names an element's value that a column shows.</summary>
		public bool LookupStringRefersToArrayValue(string lookupString, PropertyObjectElements element)
		{
			string rest;
			return ParseLocation(lookupString, out rest) >= 0 && FindColumnOf(rest, element) != null;
		}

		PropertyPanelCellBinder FindColumnOf(string rest, PropertyObjectElements element)
		{
			foreach (PropertyPanelCellBinder binder in mColumnBinders.Values)
				if (binder.IsBoundToLocation(rest, element))
					return binder;
			return null;
		}

		/// <summary>Selects the element's row and focuses the cell that shows the property, or null.</summary>
		public Component GotoProperty(PropertyObjectPartDescriptor descriptor, ref int selectionStart, ref int selectionLength)
		{
			string rest;
			int index = ParseLocation(descriptor.PropertyLookupString, out rest);
			if (index < 0 || index >= mRows.Count)
				return null;
			foreach (KeyValuePair<int, Control> cell in mRows[index].Cells)
				if (mRows[index].Binders[cell.Key].IsBoundToLocation(rest, descriptor.Element))
				{
					SelectRowOf(mRows[index]);
					cell.Value.Focus();
					return cell.Value;
				}
			return null;
		}
	}

	/// <summary>An array grid that keeps its selected rows and clicks its delete button on the Delete key.</summary>
	public partial class PropertyPanelControlWithAssociatedDeleteButton : PropertyPanelControl
	{
		int mFocusRow = -1;
		int mFocusColumn = -1;

		public PropertyPanelControlWithAssociatedDeleteButton()
		{
			SelectedRows.Changing += delegate { if (SelectedRowChanging != null) SelectedRowChanging(this, new NationalInstruments.DragonNet.SelectionChangedEventArgs()); };
			SelectedRows.Changed += delegate
			{
				ShowSelection();
				if (SelectedRowChanged != null)
					SelectedRowChanged(this, new NationalInstruments.DragonNet.SelectionChangedEventArgs());
			};
		}

		public event NationalInstruments.DragonNet.SelectionChangeEventHandler SelectedRowChanging;
		public event NationalInstruments.DragonNet.SelectionChangeEventHandler SelectedRowChanged;

		/// <summary>The button the Delete key clicks.</summary>
		public Control DeleteButton { get; set; }

		/// <summary>The column whose cell shows a row as selected.</summary>
		public int SelectionColumnID { get; set; }

		public void SelectSingleRow(int index)
		{
			SelectedRows.Set(new int[] { index });
		}

		public void SelectMultipleRows(IList<int> indices)
		{
			SelectedRows.Set(indices);
		}

		public void GetFocusCell(out int row, out int column)
		{
			row = mFocusRow;
			column = mFocusColumn;
		}

		public void SetFocusCell(int row, int column)
		{
			mFocusRow = row;
			mFocusColumn = column;
		}

		/// <summary>Shades the cells of the selected rows.</summary>
		void ShowSelection()
		{
			PropertyArrayPropertyPanelManager manager = Manager as PropertyArrayPropertyPanelManager;
			if (manager == null)
				return;
			for (int index = 0; index < manager.Rows.Count; index++)
				foreach (KeyValuePair<int, Control> cell in manager.Rows[index].Cells)
					if (cell.Key == SelectionColumnID)
						cell.Value.BackColor = SelectedRows.Contains(index) ? SystemColors.Highlight : SystemColors.Window;
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.Delete && DeleteButton != null && DeleteButton.Enabled && DeleteButton.Visible)
			{
				Button button = DeleteButton as Button;
				if (button != null)
				{
					button.PerformClick();
					return true;
				}
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}
	}

	/// <summary>A button beside an array grid (add, remove, move) that runs a method on the selected steps.</summary>
	public partial class PropertyPanelControlEditButton : TSButton
	{
		public PropertyPanelControl PropertyPanelControl { get; set; }

		/// <summary>The rows the host's undo record selects: the stand-in's undo selects none.</summary>
		public void BeforeInvoke(IList<int> rowsToSelect)
		{
		}

		public void BeforeInvoke(int rowToSelect)
		{
			BeforeInvoke(new int[] { rowToSelect });
		}
	}

	/// <summary>The selected rows of a grid, following its selection as it changes.</summary>
	public partial class PropertyPanelSelectionMonitor : ISelectedIndices
	{
		readonly PropertyPanelControl mControl;

		public PropertyPanelSelectionMonitor(PropertyPanelControl control)
		{
			mControl = control;
		}

		public int Count
		{
			get { return mControl.SelectedRows.Count; }
		}

		public IEnumerator<int> GetEnumerator()
		{
			return mControl.SelectedRows.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>A split container of the sequence editor.</summary>
	public partial class TSSplitContainer : SplitContainer
	{
	}

	public class GetEvaluationArgsEventArgs : EventArgs
	{
		public GetEvaluationArgsEventArgs(ExpressionEvaluationArgs evaluationArgs)
		{
			EvaluationArgs = evaluationArgs;
		}

		public ExpressionEvaluationArgs EvaluationArgs { get; private set; }
	}

	/// <summary>The buttons an expression cell shows.</summary>
	public partial class ExprTextBoxCellElements
	{
		public int mRightButtonCount;
	}

	public partial class ExprTextBoxCellProperties
	{
		public ExprTextBoxCellElements Elements { get; } = new ExprTextBoxCellElements();
	}

	/// <summary>The expression cell's part in an array grid: its evaluation args event and its buttons.</summary>
	public partial class ExprTextBoxPropertyPanelCellBinder
	{
		public delegate void GetEvaluationArgsEventHandler(object sender, GetEvaluationArgsEventArgs e);

		/// <summary>Asks the panel how the cell's expression is checked.</summary>
		public event GetEvaluationArgsEventHandler GetEvaluationArgs;

		public virtual void GetImages(NationalInstruments.DragonNet.TIWImageArgs args, IPropertySource propertySource)
		{
		}

		protected virtual string GetButtonToolTip(NationalInstruments.DragonNet.ElementId buttonId, IPropertySource propertySource)
		{
			return null;
		}

		protected virtual void OnButtonClick(PropertyPanelCellButton button, NationalInstruments.DragonNet.InputWindow inputWindow, IPropertySource propertySource, NationalInstruments.DragonNet.Data rowData, Point mousePosition)
		{
		}
	}
}
