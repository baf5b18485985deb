// Stand-in for the host's grid library: the columns of a grid, its selected rows and the
// selection events, and the ids of the parts of a grid cell.
using System;
using System.Collections;
using System.Collections.Generic;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.DragonNet
{
	/// <summary>A part of a grid cell (its value, or one of its buttons).</summary>
	public enum ElementId
	{
		FirstIndirectButton = 20,
	}

	public class SelectionChangedEventArgs : EventArgs
	{
	}

	public delegate void SelectionChangeEventHandler(object sender, SelectionChangedEventArgs e);

	public class HeaderManager
	{
		/// <summary>A grid column: its header text, width and the id that its cells are found by.</summary>
		public class Column
		{
			public Column(string text, int width, int minWidth, bool visible, int id)
			{
				Text = text;
				Width = width;
				Id = id;
			}

			int mWidth;

			public string Text { get; set; }

			public int Width
			{
				get { return mWidth; }
				set
				{
					mWidth = value;
					if (WidthChanged != null)
						WidthChanged();
				}
			}

			/// <summary>Called when the width changes (the grid lays out its cells again).</summary>
			public Action WidthChanged { get; set; }
			public int Id { get; private set; }
		}

		/// <summary>The columns of a grid, in display order.</summary>
		public class ColumnCollection : IEnumerable<Column>
		{
			readonly List<Column> mColumns = new List<Column>();
			bool mPlaceholders;

			/// <summary>
			/// Starts with placeholder columns of these widths (a label and a value column), which
			/// the first column added replaces.
			/// </summary>
			public ColumnCollection(params int[] placeholderWidths)
			{
				for (int i = 0; i < placeholderWidths.Length; i++)
					mColumns.Add(new Column("", placeholderWidths[i], 0, true, i));
				mPlaceholders = placeholderWidths.Length > 0;
			}

			public Column Add(string text, int width, bool visible, int id)
			{
				return Add(new Column(text, width, 0, visible, id));
			}

			public Column Add(Column column)
			{
				if (mPlaceholders)
					mColumns.Clear();
				mPlaceholders = false;
				mColumns.Add(column);
				return column;
			}

			public int Count
			{
				get { return mColumns.Count; }
			}

			public Column this[int index]
			{
				get { return mColumns[index]; }
			}

			public Column GetColumnById(int id)
			{
				return mColumns.Find(column => column.Id == id);
			}

			public IEnumerator<Column> GetEnumerator()
			{
				return mColumns.GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}

	public partial class WndPropertyPanel
	{
		/// <summary>The selected rows of a grid, kept in the order they were selected.</summary>
		public class SelectedIndicesCollection : ISelectedIndices
		{
			readonly List<int> mIndices = new List<int>();

			/// <summary>Raised before and after the selection changes.</summary>
			public event EventHandler Changing;
			public event EventHandler Changed;

			public int Count
			{
				get { return mIndices.Count; }
			}

			public bool IsAnyRowSelected
			{
				get { return mIndices.Count > 0; }
			}

			public int FirstSelectedRow
			{
				get { return mIndices.Count == 0 ? -1 : Sorted()[0]; }
			}

			public int LastSelectedRow
			{
				get { return mIndices.Count == 0 ? -1 : Sorted()[mIndices.Count - 1]; }
			}

			public bool Contains(int index)
			{
				return mIndices.Contains(index);
			}

			public void Add(int index)
			{
				if (mIndices.Contains(index))
					return;
				Change(() => mIndices.Add(index));
			}

			public void Remove(int index)
			{
				if (mIndices.Contains(index))
					Change(() => mIndices.Remove(index));
			}

			public void Clear()
			{
				if (mIndices.Count > 0)
					Change(() => mIndices.Clear());
			}

			/// <summary>Selects exactly the given rows.</summary>
			public void Set(IEnumerable<int> indices)
			{
				List<int> newIndices = new List<int>();
				foreach (int index in indices)
					if (!newIndices.Contains(index))
						newIndices.Add(index);
				Change(() => { mIndices.Clear(); mIndices.AddRange(newIndices); });
			}

			/// <summary>Drops the selected rows at or past a row count.</summary>
			public void TrimExcessIndices(int count)
			{
				if (mIndices.Exists(index => index >= count))
					Change(() => mIndices.RemoveAll(index => index >= count));
			}

			/// <summary>The selected rows in ascending order.</summary>
			public IList<int> CreateOrderedIndexList()
			{
				return Sorted();
			}

			List<int> Sorted()
			{
				List<int> sorted = new List<int>(mIndices);
				sorted.Sort();
				return sorted;
			}

			bool mRaisingChanging;

			/// <summary>A change made by a Changing handler is made at once, without raising the events again.</summary>
			void Change(Action change)
			{
				if (mRaisingChanging)
				{
					change();
					return;
				}
				mRaisingChanging = true;
				try
				{
					if (Changing != null)
						Changing(this, EventArgs.Empty);
				}
				finally
				{
					mRaisingChanging = false;
				}
				change();
				if (Changed != null)
					Changed(this, EventArgs.Empty);
			}

			public IEnumerator<int> GetEnumerator()
			{
				return new List<int>(mIndices).GetEnumerator();
			}

			IEnumerator IEnumerable.GetEnumerator()
			{
				return GetEnumerator();
			}
		}
	}
}
