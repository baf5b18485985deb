// Stand-in for the host's property grid (sequence editor support library): a plain WinForms grid.
// A manager fills it with rows; each row has a label and a value cell; a cell binder makes the
// cell's control (an expression box, a combo box, a text box with buttons) and binds it to the
// cell's property specifier, so the cell shows the value of the selected steps and a user's edit
// is written into them through the panel's edit manager.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>One row of the grid: its label, the binder of its value cell, its id and the cell's control.</summary>
	public partial class PropertyListRowData
	{
		public string Label { get; set; }
		public PropertyPanelCellBinder Binder { get; set; }
		public int Id { get; set; }
		public Control Control { get; set; }
		public Label LabelControl { get; set; }
	}

	/// <summary>The root of a property list: the manager whose rows it holds.</summary>
	public partial class PropertyListRootData
	{
		public PropertyListRootData(PropertyListPropertyPanelManager manager)
		{
		}
	}

	/// <summary>The grid: a label column and a value column, one line per row.</summary>
	public partial class PropertyPanelControl : UserControl
	{
		readonly NationalInstruments.DragonNet.HeaderManager.ColumnCollection mColumns = new NationalInstruments.DragonNet.HeaderManager.ColumnCollection(100, 200);
		readonly NationalInstruments.DragonNet.WndPropertyPanel.SelectedIndicesCollection mSelectedRows = new NationalInstruments.DragonNet.WndPropertyPanel.SelectedIndicesCollection();
		readonly List<PropertyListRowData> mRows = new List<PropertyListRowData>();
		PropertyObject mContext;
		bool mReadOnly;

		public PropertyPanelControl()
		{
			AutoScroll = true;
			foreach (NationalInstruments.DragonNet.HeaderManager.Column column in mColumns)
				column.WidthChanged = delegate { LayoutRows(); };
		}

		/// <summary>Places each row's label and cell by the column widths.</summary>
		public void LayoutRows()
		{
			const int rowHeight = 23;
			int top = 0;
			foreach (PropertyListRowData row in mRows)
			{
				row.LabelControl.SetBounds(0, top + 3, mColumns[0].Width, rowHeight - 3);
				row.Control.SetBounds(mColumns[0].Width, top, Math.Max(mColumns[1].Width, 80), rowHeight - 2);
				top += rowHeight;
			}
		}

		public bool HierarchicalView { get; set; }
		public bool GridLines { get; set; }
		public bool MultiSelect { get; set; }
		public bool AutoSizeFirstColumn { get; set; }
		public Point ScrollPosition { get; set; }

		public NationalInstruments.DragonNet.HeaderManager.ColumnCollection Columns
		{
			get { return mColumns; }
		}

		public NationalInstruments.DragonNet.WndPropertyPanel.SelectedIndicesCollection SelectedRows
		{
			get { return mSelectedRows; }
		}

		/// <summary>The rows shown, in order.</summary>
		public IList<PropertyListRowData> Rows
		{
			get { return mRows; }
		}

		/// <summary>The manager that fills this grid.</summary>
		public PropertyListPropertyPanelManager Manager { get; set; }

		/// <summary>The settings panel the grid sits in.</summary>
		public StepSettingsPanel Panel
		{
			get { return StepSettingsPanel.FromControl(this); }
		}

		public Engine Engine
		{
			get { return Panel == null ? null : Panel.Engine; }
		}

		public ITranslator Translator
		{
			get { return Panel == null ? new KeyTranslator() : Panel.Translator; }
		}

		public bool ReadOnly
		{
			get { return mReadOnly; }
			set
			{
				mReadOnly = value;
				RefreshCells();
			}
		}

		/// <summary>The context expressions in the cells are checked in; setting it shows the rows.</summary>
		public PropertyObject Context
		{
			get { return mContext; }
			set
			{
				mContext = value;
				if (Manager != null)
					Manager.Refresh();
			}
		}

		/// <summary>
		/// Lays out the rows as a label and a control each. A row whose binder was shown before keeps
		/// its control (the user may be typing in it); the controls of rows that are gone are removed.
		/// </summary>
		public void ShowRows(IList<PropertyListRowData> rows)
		{
			SuspendLayout();
			Dictionary<PropertyPanelCellBinder, PropertyListRowData> old = new Dictionary<PropertyPanelCellBinder, PropertyListRowData>();
			foreach (PropertyListRowData row in mRows)
				old[row.Binder] = row;
			mRows.Clear();
			foreach (PropertyListRowData row in rows)
			{
				PropertyListRowData shown;
				if (old.TryGetValue(row.Binder, out shown))
				{
					old.Remove(row.Binder);
					row.LabelControl = shown.LabelControl;
					row.Control = shown.Control;
				}
				else
				{
					row.LabelControl = new Label();
					row.Control = row.Binder.CreateControl(this);
					Controls.Add(row.LabelControl);
					Controls.Add(row.Control);
				}
				row.LabelControl.Text = row.Label;
				mRows.Add(row);
			}
			LayoutRows();
			foreach (PropertyListRowData row in old.Values)
			{
				Controls.Remove(row.LabelControl);
				Controls.Remove(row.Control);
				row.LabelControl.Dispose();
				row.Control.Dispose();
			}
			ResumeLayout();
			RefreshCells();
		}

		/// <summary>Shows the value of each cell and whether it can be edited.</summary>
		public void RefreshCells()
		{
			foreach (PropertyListRowData row in mRows)
				row.Binder.RefreshControl(row.Control, this);
		}

		/// <summary>The rest of a location (a PropertyObjectPartDescriptor) names the cell.</summary>
		public object GetChildLocation(Stack childControls)
		{
			return childControls.Count == 0 ? null : childControls.Pop();
		}

		/// <summary>The control of the cell bound to the location, or null.</summary>
		public Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength)
		{
			PropertyObjectPartDescriptor part = childLocation as PropertyObjectPartDescriptor;
			if (part == null)
				return null;
			foreach (PropertyListRowData row in mRows)
				if (row.Binder.IsBoundToLocation(part.PropertyLookupString, part.Element))
				{
					row.Control.Focus();
					return row.Control;
				}
			return null;
		}
	}

	/// <summary>Fills a grid with the rows that its GetProperties handlers add.</summary>
	public partial class PropertyListPropertyPanelManager : ISupportsFindLocation
	{
		public delegate void GetPropertiesEventHandler(object sender, GetPropertiesEventArgs e);

		public class GetPropertiesEventArgs : EventArgs
		{
			public GetPropertiesEventArgs(IList propertyList)
			{
				PropertyList = propertyList;
			}

			public IList PropertyList { get; private set; }
		}

		readonly PropertyPanelControl mControl;
		readonly ArrayList mRows = new ArrayList();
		IPropertySource mPropertySource;
		bool mRefreshPending;

		public PropertyListPropertyPanelManager(PropertyPanelControl control)
		{
			mControl = control;
			control.Manager = this;
		}

		public event GetPropertiesEventHandler GetProperties;

		public PropertyListRootData RootData { get; set; }

		public PropertyPanelControl PropertyPanelControl
		{
			get { return mControl; }
		}

		/// <summary>The id of the value column.</summary>
		public int ValueColumnId
		{
			get { return 1; }
		}

		/// <summary>The objects the cells edit: by default the steps selected in the grid's panel.</summary>
		public IPropertySource PropertySource
		{
			get
			{
				if (mPropertySource == null && mControl.Panel != null)
					mPropertySource = mControl.Panel.SelectedSteps;
				return mPropertySource;
			}
			set { mPropertySource = value; }
		}

		/// <summary>Adds a row while GetProperties handlers run.</summary>
		public PropertyListRowData AddRow(string label, PropertyPanelCellBinder binder, int id)
		{
			PropertyListRowData row = new PropertyListRowData { Label = label, Binder = binder, Id = id };
			mRows.Add(row);
			return row;
		}

		public PropertyListRowData FindRow(int id)
		{
			foreach (PropertyListRowData row in mControl.Rows)
				if (row.Id == id)
					return row;
			return null;
		}

		/// <summary>Asks the handlers for the rows again and shows them.</summary>
		public void Refresh()
		{
			mRefreshPending = false;
			if (PropertySource == null)
				return;
			mRows.Clear();
			if (GetProperties != null)
				GetProperties(this, new GetPropertiesEventArgs(mRows));
			List<PropertyListRowData> rows = new List<PropertyListRowData>();
			foreach (object row in mRows)
				rows.Add((PropertyListRowData)row);
			mControl.ShowRows(rows);
		}

		/// <summary>Rebuilds the rows once the current event is over (the cell that raised it may be replaced).</summary>
		public void DelayRefresh()
		{
			if (mRefreshPending)
				return;
			mRefreshPending = true;
			if (mControl.IsHandleCreated)
				mControl.BeginInvoke(new MethodInvoker(delegate { if (mRefreshPending) Refresh(); }));
			else
				Refresh();
		}

		public LocationSpec FindLocation(string lookupString, PropertyObjectElements element)
		{
			foreach (PropertyListRowData row in mControl.Rows)
				if (row.Binder.IsBoundToLocation(lookupString, element))
				{
					LocationSpec location = new LocationSpec(mControl);
					location.AppendLocation(new PropertyObjectPartDescriptor(lookupString, element));
					return location;
				}
			return null;
		}
	}


	/// <summary>A part of a property: its lookup string and element.</summary>
	public partial class PropertyObjectPartDescriptor
	{
		public PropertyObjectPartDescriptor(string lookupString, PropertyObjectElements element)
		{
			PropertyLookupString = lookupString;
			Element = element;
		}

		public string PropertyLookupString { get; private set; }
		public PropertyObjectElements Element { get; private set; }

		public override string ToString()
		{
			return PropertyLookupString;
		}
	}

	/// <summary>Where a setting is shown: the control and the path below it.</summary>
	public partial class LocationSpec
	{
		public LocationSpec(object control)
		{
			Control = control;
		}

		public object Control { get; private set; }

		/// <summary>The stand-in's Go To Location reads no path: the part is accepted and dropped.</summary>
		public void AppendLocation(object location)
		{
		}
	}

	/// <summary>A control that can tell where it shows a property.</summary>
	public partial interface ISupportsFindLocation
	{
		LocationSpec FindLocation(string lookupString, PropertyObjectElements element);
	}

	/// <summary>A control that holds child controls the host can go to.</summary>
	public partial interface ISupportsGotoChild
	{
		object GetChildLocation(Stack childControls);
		Component GotoChildControl(object childLocation, ref int selectionStart, ref int selectionLength);
	}

	/// <summary>The settings panel's part in Go To Location.</summary>
	public partial class StepSettingsPanel : TSContainer
	{
		/// <summary>Registers a grid manager or any other object that can find a location (the stand-in's Go To Location reads none).</summary>
		protected void RegisterControlForGotoLocation(ISupportsFindLocation item)
		{
		}
	}

	/// <summary>What a control embedded in a settings panel reads from it.</summary>
	public partial interface TSContainer
	{
		Engine Engine { get; }
		ITranslator Translator { get; }
	}
}
