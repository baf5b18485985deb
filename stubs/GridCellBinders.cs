// Stand-in for the host's property grid cell binders (sequence editor support library): each
// binder makes the control of a grid cell (an expression box, a combo box, a text box with
// buttons), binds it to the cell's property specifier and the grid's property source, and shows
// the value of the selected objects in it. A user's edit in the cell is written through the
// specifier into each selected object.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.Interop.UI
{
	public enum ExpressionEditStyles
	{
		Normal = 0, NoEditingOrList = 1, ComboBox = 2,
	}
}

namespace NationalInstruments.DragonNet
{
	/// <summary>Which elements (image, text, buttons) a grid cell shows: the stand-in keeps the button count.</summary>
	public partial class TIWElementArgs
	{
		public TIWElementArgs(int image, int text, int buttons)
		{
			Buttons = buttons;
		}

		public int Buttons { get; private set; }
	}

	/// <summary>The images a grid cell element asks for.</summary>
	public partial class TIWImageArgs
	{
		public ElementId ctlId;
		public ImageList ImageList { get; set; }
		public List<int> ImageIndices { get; } = new List<int>();
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>An item of a list whose value the grid stores.</summary>
	public interface IEnumerationItem
	{
		object EnumValue { get; }
		string DisplayName { get; }
	}

	public partial class TSComboBoxItem : IEnumerationItem
	{
		/// <summary>Draws a separator above the item in the list.</summary>
		public bool HasSeparatorAbove { get; set; }

		public object EnumValue
		{
			get { return Value; }
		}

		public string DisplayName
		{
			get { return Text; }
		}
	}

	public class ControlCreatedEventArgs : EventArgs
	{
		public ControlCreatedEventArgs(Control control)
		{
			Control = control;
		}

		public Control Control { get; private set; }
	}

	/// <summary>How the grid checks an expression in a cell.</summary>
	public partial class ExpressionEvaluationArgs
	{
		public EvaluationTypes ValidEvaluationTypes { get; set; }
		public bool AllowEmpty { get; set; } = true;
		public ErrorCheck ErrorCheck { get; set; }
	}

	/// <summary>Records a grid edit for undo.</summary>
	public interface IUndoControl
	{
		string CommandDescription { get; }
	}

	/// <summary>The undo record of an edit in a grid cell.</summary>
	public partial class PropertyPanelCellUndoControl : IUndoControl
	{
		public PropertyPanelCellUndoControl(PropertyPanelControl control, PropertyListRowData row, int columnId, string commandDescription)
		{
			CommandDescription = commandDescription;
		}

		public string CommandDescription { get; private set; }
	}

	/// <summary>A cell of the grid: its control and the binder that made it.</summary>
	public partial class PropertyPanelCell
	{
		public PropertyPanelCell(PropertyPanelCellBinder binder, Control control)
		{
			Binder = binder;
			Control = control;
		}

		public PropertyPanelCellBinder Binder { get; private set; }
		public Control Control { get; private set; }
	}

	/// <summary>A button of a grid cell.</summary>
	public partial class PropertyPanelCellButton : Button
	{
		public NationalInstruments.DragonNet.ElementId ButtonId { get; set; }
	}

	/// <summary>Makes the control of a grid cell and binds it to the cell's property.</summary>
	public abstract partial class PropertyPanelCellBinder
	{
		public delegate void ControlCreatedEventHandler(object sender, ControlCreatedEventArgs e);

		protected PropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
		{
			PropertySpecifier = propertySpecifier;
			CommandDescription = commandDescription;
		}

		public event ControlCreatedEventHandler ControlCreated;

		public IPropertySpecifier PropertySpecifier { get; set; }
		public string CommandDescription { get; set; }
		public bool ReadOnly { get; set; }
		public bool HighlightNonDefaultValues { get; set; }
		public NationalInstruments.DragonNet.TIWElementArgs Elements { get; set; }

		/// <summary>The grid the binder's cells are in.</summary>
		public PropertyPanelControl PropertyPanelControl { get; set; }

		/// <summary>The grid the binder's cells are in.</summary>
		public PropertyPanelControl Panel
		{
			get { return PropertyPanelControl; }
		}

		/// <summary>Makes the cell's control in a grid and raises ControlCreated.</summary>
		public Control CreateControl(PropertyPanelControl grid)
		{
			if (PropertyPanelControl == null)
				PropertyPanelControl = grid;
			Control control = CreateCellControl(grid);
			RaiseControlCreated(control);
			return control;
		}

		protected void RaiseControlCreated(Control control)
		{
			if (ControlCreated != null)
				ControlCreated(this, new ControlCreatedEventArgs(control));
		}

		protected abstract Control CreateCellControl(PropertyPanelControl grid);

		/// <summary>Shows the cell's value and whether it can be edited.</summary>
		public virtual void RefreshControl(Control control, PropertyPanelControl grid)
		{
			IPropertySource source = GetSource(grid);
			control.Enabled = source != null && !grid.ReadOnly && !ReadOnly && GetEnabled(source);
		}

		protected static IPropertySource GetSource(PropertyPanelControl grid)
		{
			return grid.Manager == null ? null : grid.Manager.PropertySource;
		}

		/// <summary>A cell can be edited when every selected object has its property.</summary>
		public virtual bool GetEnabled(IPropertySource propertySource)
		{
			return propertySource.GetPropertyAccessor(PropertySpecifier).IsEditable;
		}

		/// <summary>The stored value as text, or "" when the selected objects differ.</summary>
		public string GetRawText(IPropertySource propertySource)
		{
			object value = propertySource.GetPropertyAccessor(PropertySpecifier).Value;
			return value == null ? "" : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>The text the cell shows.</summary>
		public virtual string GetText(IPropertySource propertySource)
		{
			return GetRawText(propertySource);
		}

		/// <summary>True when the cell's specifier reads or writes the property part.</summary>
		public bool IsBoundToLocation(string lookupString, PropertyObjectElements element)
		{
			StepPropertySpecifier specifier = PropertySpecifier as StepPropertySpecifier;
			return specifier != null && specifier.IsBoundTo(lookupString, element);
		}

		/// <summary>The list item of a combo box entry.</summary>
		protected IEnumerationItem GetComboBoxEnumItem(object item)
		{
			return (IEnumerationItem)item;
		}
	}

	/// <summary>What an expression cell shows and how it checks the expression.</summary>
	public partial class ExprTextBoxCellProperties
	{
		public ExpressionEvaluationArgs EvaluationArgs { get; } = new ExpressionEvaluationArgs();
		public bool DisplayFormattedValue { get; set; }
		public string NumericFormat { get; set; }
		public ExpressionEditStyles Style { get; set; }
		public IList ComboBoxItems { get; set; } = new ArrayList();
	}

	/// <summary>A cell holding an expression box.</summary>
	public partial class ExprTextBoxPropertyPanelCellBinder : PropertyPanelCellBinder
	{
		public ExprTextBoxPropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
			: base(propertySpecifier, commandDescription)
		{
		}

		public ExprTextBoxCellProperties ExprTextBoxProperties { get; } = new ExprTextBoxCellProperties();

		protected override Control CreateCellControl(PropertyPanelControl grid)
		{
			TSExprTextBox box = new TSExprTextBox();
			IPropertySource cellSource = GetSource(grid);
			box.Multiline = false;
			box.PropertySpecifier = PropertySpecifier;
			box.PropertySource = cellSource;
			box.CommandDescription = CommandDescription;
			box.Style = ExprTextBoxProperties.Style;
			for (int i = ExprTextBoxProperties.Elements.mRightButtonCount - 1; i >= 0; i--)
			{
				PropertyPanelCellButton button = new PropertyPanelCellButton { ButtonId = (NationalInstruments.DragonNet.ElementId)(20 + i), Dock = DockStyle.Right, Width = 20 };
				button.Click += delegate
				{
					// The host makes the editor of a cell when the user works in it: this cell is now the one edited.
					RaiseControlCreated(box);
					OnButtonClick(button, null, cellSource, null, grid.PointToClient(Control.MousePosition));
				};
				new ToolTip { ShowAlways = true }.SetToolTip(button, GetButtonToolTip(button.ButtonId, cellSource));
				box.Controls.Add(button);
			}
			box.CellCheck = delegate(string text)
			{
				string message;
				Expression expression = new Expression(grid.Engine) { Text = text };
				if (GetEvaluationArgs != null)
					GetEvaluationArgs(this, new GetEvaluationArgsEventArgs(ExprTextBoxProperties.EvaluationArgs));
				TSError error = CheckExpression(cellSource, ExprTextBoxProperties.EvaluationArgs, expression, out message);
				return error == TSError.TS_Err_NoError ? null : (message ?? error.ToString());
			};
			return box;
		}

		public override void RefreshControl(Control control, PropertyPanelControl grid)
		{
			TSExprTextBox box = (TSExprTextBox)control;
			box.ComboBoxItems.Clear();
			foreach (object item in ExprTextBoxProperties.ComboBoxItems)
			{
				IEnumerationItem enumItem = GetComboBoxEnumItem(item);
				box.ComboBoxItems.Insert(box.ComboBoxItems.Count, Convert.ToString(enumItem.EnumValue), enumItem.DisplayName, null);
			}
			box.Context = grid.Context;
			IPropertySource source = GetSource(grid);
			// The cell the user is typing in keeps the text as typed.
			if (source != null && !box.ContainsFocus)
				box.ShowText(GetText(source));
			base.RefreshControl(control, grid);
		}

		/// <summary>The value, a number literal shown in the cell's numeric format where DisplayFormattedValue asks for it.</summary>
		public override string GetText(IPropertySource propertySource)
		{
			string raw = GetRawText(propertySource);
			double number;
			if (ExprTextBoxProperties.DisplayFormattedValue && double.TryParse(raw, NumberStyles.Float, CultureInfo.InvariantCulture, out number))
				return NumericFormatter.Format(number, ExprTextBoxProperties.NumericFormat);
			return raw;
		}

		/// <summary>An empty expression is an error unless the cell allows it.</summary>
		protected virtual TSError CheckExpression(IPropertySource propertySource, ExpressionEvaluationArgs evaluationArgs, Expression expression, out string errorMessage)
		{
			errorMessage = "";
			if (!evaluationArgs.AllowEmpty && expression.Text.Trim().Length == 0)
				return TSError.TS_Err_ExpressionEmpty;
			return TSError.TS_Err_NoError;
		}
	}

	/// <summary>What a combo box cell lists.</summary>
	public partial class ComboBoxCellProperties
	{
		public IList ComboBoxItems { get; set; } = new ArrayList();
		public Color InvalidValueColor { get; set; }
	}

	/// <summary>A cell holding a combo box whose items' values are stored.</summary>
	public partial class VariableComboBoxPropertyPanelCellBinder : PropertyPanelCellBinder
	{
		public VariableComboBoxPropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
			: base(propertySpecifier, commandDescription)
		{
		}

		public ComboBoxCellProperties ComboBoxProperties { get; } = new ComboBoxCellProperties();

		protected override Control CreateCellControl(PropertyPanelControl grid)
		{
			TSComboBox box = new TSComboBox();
			foreach (object item in ComboBoxProperties.ComboBoxItems)
				box.Items.Add((TSComboBoxItem)item);
			box.PropertySpecifier = PropertySpecifier;
			box.PropertySource = GetSource(grid);
			box.CommandDescription = CommandDescription;
			return box;
		}

		public override void RefreshControl(Control control, PropertyPanelControl grid)
		{
			((TSComboBox)control).RefreshControlValue();
			base.RefreshControl(control, grid);
		}
	}

	/// <summary>A cell holding a text box and buttons (ids 20 and up).</summary>
	public partial class VariableImageTextButtonPropertyPanelCellBinder : PropertyPanelCellBinder
	{
		public VariableImageTextButtonPropertyPanelCellBinder(IPropertySpecifier propertySpecifier, string commandDescription)
			: base(propertySpecifier, commandDescription)
		{
		}

		protected override Control CreateCellControl(PropertyPanelControl grid)
		{
			NationalInstruments.DragonNet.InputWindow cell = new NationalInstruments.DragonNet.InputWindow();
			IPropertySource source = GetSource(grid);
			TSTextBox text = new TSTextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.None };
			text.PropertySpecifier = PropertySpecifier;
			text.PropertySource = source;
			text.CommandDescription = CommandDescription;
			cell.Controls.Add(text);
			cell.Editor = text;
			for (int i = Elements.Buttons - 1; i >= 0; i--)
			{
				// A small font without padding: the row is too low for the button's text otherwise.
				PropertyPanelCellButton button = new PropertyPanelCellButton { ButtonId = (NationalInstruments.DragonNet.ElementId)(20 + i), Dock = DockStyle.Right, Width = 20, Text = ">",
					Padding = Padding.Empty, Font = new Font(SystemFonts.DefaultFont.FontFamily, 7f), BackColor = SystemColors.Control };
				button.Click += delegate { cell.ClickButton((global::DragonNet.ElementId)button.ButtonId); };
				ToolTip tip = new ToolTip { ShowAlways = true };
				tip.SetToolTip(button, GetButtonToolTip(button.ButtonId, source));
				button.Tag = tip;
				cell.Controls.Add(button);
			}
			cell.DefaultButtonClick = buttonId =>
			{
				foreach (Control child in cell.Controls)
					if (child is PropertyPanelCellButton && (int)((PropertyPanelCellButton)child).ButtonId == (int)buttonId)
						OnButtonClick((PropertyPanelCellButton)child, cell, source, cell.RowData, grid.PointToClient(Control.MousePosition));
			};
			return cell;
		}

		/// <summary>Shows the value; a row's data says whether each button is enabled and its tip.</summary>
		public override void RefreshControl(Control control, PropertyPanelControl grid)
		{
			NationalInstruments.DragonNet.InputWindow cell = (NationalInstruments.DragonNet.InputWindow)control;
			foreach (Control child in control.Controls)
			{
				if (child is TSTextBox && !child.ContainsFocus)
					((TSTextBox)child).RefreshControlValue();
				PropertyPanelCellButton button = child as PropertyPanelCellButton;
				if (button != null && cell.RowData != null)
				{
					global::DragonNet.ElementId buttonId = (global::DragonNet.ElementId)button.ButtonId;
					button.Enabled = cell.RowData.GetEnabled(new global::DragonNet.TIWEnabledAttributes { ColumnID = cell.ColumnId, ControlID = buttonId });
					string tip = cell.RowData.GetStringValue(new global::DragonNet.TIWValueArgs { ValueContext = global::DragonNet.ValueContext.DisplayTip, ColumnID = cell.ColumnId, ControlID = buttonId });
					if (!string.IsNullOrEmpty(tip))
						((ToolTip)button.Tag).SetToolTip(button, tip);
				}
			}
			base.RefreshControl(control, grid);
		}

		public virtual void GetImages(NationalInstruments.DragonNet.TIWImageArgs args, IPropertySource propertySource)
		{
		}

		protected virtual string GetButtonToolTip(NationalInstruments.DragonNet.ElementId buttonId, IPropertySource propertySource)
		{
			return "";
		}

		protected virtual void OnButtonClick(PropertyPanelCellButton button, NationalInstruments.DragonNet.InputWindow inputWindow, IPropertySource propertySource, NationalInstruments.DragonNet.Data rowData, Point mousePosition)
		{
		}
	}

	/// <summary>Formats a number with a C style numeric format (%f, %i, %u, %#x, %#o, %#b, %.3f, ...); "" is the default format.</summary>
	public static class NumericFormatter
	{
		public static string Format(double value, string format)
		{
			CultureInfo culture = CultureInfo.InvariantCulture;
			if (string.IsNullOrEmpty(format))
				return value.ToString("G15", culture);
			int percent = format.IndexOf('%');
			if (percent < 0)
				return value.ToString("G15", culture);
			int i = percent + 1;
			bool alternate = false;
			while (i < format.Length && "#-+ 0".IndexOf(format[i]) >= 0)
			{
				alternate |= format[i] == '#';
				i++;
			}
			while (i < format.Length && char.IsDigit(format[i]))
				i++;
			int precision = -1;
			if (i < format.Length && format[i] == '.')
			{
				int start = ++i;
				while (i < format.Length && char.IsDigit(format[i]))
					i++;
				precision = i > start ? int.Parse(format.Substring(start, i - start), culture) : 0;
			}
			char kind = i < format.Length ? char.ToLowerInvariant(format[i]) : 'g';
			string body;
			long whole = (long)Math.Round(value);
			switch (kind)
			{
				case 'f':
					body = value.ToString("F" + (precision < 0 ? 6 : precision), culture);
					break;
				case 'e':
					body = value.ToString((precision < 0 ? "0.000000" : "0." + new string('0', precision)) + "e+000", culture);
					break;
				case 'd':
				case 'i':
					body = whole.ToString(culture);
					break;
				case 'u':
					body = ((ulong)whole).ToString(culture);
					break;
				case 'x':
					body = (alternate ? "0x" : "") + whole.ToString("x", culture);
					break;
				case 'o':
					body = (alternate ? "0c" : "") + Convert.ToString(whole, 8);
					break;
				case 'b':
					body = (alternate ? "0b" : "") + Convert.ToString(whole, 2);
					break;
				default:
					body = value.ToString(precision < 0 ? "G6" : "G" + Math.Max(precision, 1), culture);
					break;
			}
			return format.Substring(0, percent) + body + format.Substring(Math.Min(i + 1, format.Length));
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public static partial class GridAccessorExtensions
	{
		/// <summary>Sets the value of the selected objects with an undo record (the selected steps' edit manager keeps it).</summary>
		public static void SetValue(this IPropertyValueAccessor accessor, object newValue, IUndoControl undoControl)
		{
			PropertyValueAccessor stepsAccessor = accessor as PropertyValueAccessor;
			if (stepsAccessor != null)
				stepsAccessor.SetValue(newValue, undoControl);
			else
				accessor.Value = newValue;
		}
	}
}
