// Stand-in for the host's grid library: the input window of a grid and what it asks a row's data
// (whether a cell element is enabled, its texts) and tells it (a click on an element). The
// base answers: enabled, no text, and a click handled by the cell itself.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DragonNet
{
	/// <summary>A part of a grid cell (its value, or one of its buttons).</summary>
	public enum ElementId
	{
		FirstIndirectButton = 20,
	}

	/// <summary>What a text is asked for.</summary>
	public enum ValueContext
	{
		Display = 0, DisplayTip = 1,
	}

	/// <summary>Which elements (image, text, buttons) a grid cell shows.</summary>
	public class TIWElementArgs : NationalInstruments.DragonNet.TIWElementArgs
	{
		public TIWElementArgs(int image, int text, int buttons) : base(image, text, buttons) { }
	}

	/// <summary>Asks whether an element of a cell is enabled.</summary>
	public partial class TIWEnabledAttributes
	{
		public int ColumnID { get; set; }
		public ElementId ControlID { get; set; }
	}

	/// <summary>An event (such as a click) on an element of a cell of the input window.</summary>
	public partial class TIWEvent
	{
		public int columnId;
		public ElementId ctlId;
		public NationalInstruments.DragonNet.InputWindow InputWindow { get; set; }
	}

	/// <summary>Asks for the images of an element of a cell.</summary>
	public partial class TIWImageArgs
	{
		public int columnId;
		public ElementId ctlId;
		public ImageList ImageList { get; set; }
		public List<int> ImageIndices { get; } = new List<int>();
	}

	/// <summary>Asks for a text of an element of a cell.</summary>
	public partial class TIWValueArgs
	{
		public ValueContext ValueContext { get; set; }
		public int ColumnID { get; set; }
		public ElementId ControlID { get; set; }
	}
}

namespace NationalInstruments.DragonNet
{
	/// <summary>A window of the grid library that holds controls.</summary>
	public partial class DgnUIParent : UserControl
	{
	}

	/// <summary>
	/// The window in which a grid cell is edited: its editor is the active control. A click on one
	/// of its buttons goes to the row's data, whose base answer hands it to the cell's own handler.
	/// </summary>
	public partial class InputWindow : DgnUIParent
	{
		/// <summary>The data of the row the cell is in (null outside an array grid), and its column.</summary>
		public Data RowData { get; set; }
		public int ColumnId { get; set; }

		public Control Editor { get; set; }

		/// <summary>What the cell does with a click on a button that its row leaves to it.</summary>
		public Action<global::DragonNet.ElementId> DefaultButtonClick { get; set; }

		public void ClickButton(global::DragonNet.ElementId buttonId)
		{
			if (RowData == null)
			{
				DefaultButtonClick(buttonId);
				return;
			}
			ActiveControl = Editor;
			RowData.InputWindowEvent(new global::DragonNet.TIWEvent { columnId = ColumnId, ctlId = buttonId, InputWindow = this });
		}
	}

	/// <summary>The data of a grid row: what the input window asks of it and tells it.</summary>
	public partial class Data
	{
		public virtual bool GetEnabled(global::DragonNet.TIWEnabledAttributes args)
		{
			return true;
		}

		public virtual void InputWindowEvent(global::DragonNet.TIWEvent iwEvent)
		{
			if (iwEvent.InputWindow != null && iwEvent.InputWindow.DefaultButtonClick != null)
				iwEvent.InputWindow.DefaultButtonClick(iwEvent.ctlId);
		}

		public virtual void GetImages(global::DragonNet.TIWImageArgs args)
		{
		}

		public virtual string GetStringValue(global::DragonNet.TIWValueArgs args)
		{
			return "";
		}
	}
}
