// Stand-in for the host's engine, expression and UI support members that the limit test panels
// call: expression literals (ExpressionWrapper, Expression), error codes, numeric formats of
// properties, resource strings (they come back as their key), the error provider, the tool tip,
// the message box, and the expression box's check of a typed expression before it is stored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.API
{
	public enum TSError
	{
		TS_Err_NoError = 0,
		TS_Err_UnexpectedType = -17308,
		TS_Err_ExpressionEmpty = -17500,
		TS_UserError_ExpressionKeywordEnumItemInvalid = -18100,
	}

	/// <summary>An expression: literals, and what ExpressionEvaluator knows.</summary>
	public partial class Expression
	{
		public Expression(Engine engine)
		{
			Engine = engine;
		}

		public Engine Engine { get; private set; }
		public string Text { get; set; } = "";

		/// <summary>The value of a literal expression, as an unnamed property object.</summary>
		public PropertyObject Evaluate(PropertyObject context, int options)
		{
			object value = Literal.Parse(Text);
			if (value == null)
				return ExpressionEvaluator.Evaluate(Text, context);
			PropertyValueTypes type = value is string ? PropertyValueTypes.PropValType_String
				: value is bool ? PropertyValueTypes.PropValType_Boolean : PropertyValueTypes.PropValType_Number;
			return new PropertyObject("", type) { Value = value };
		}
	}

	/// <summary>Literals of the host's expression language.</summary>
	public static class Literal
	{
		/// <summary>The value of a number, string or boolean literal; null when the text is no literal.</summary>
		public static object Parse(string text)
		{
			double number;
			if (TryParseNumber(text, out number))
				return number;
			string value;
			if (TryUnescapeString(text, out value))
				return value;
			string trimmed = (text ?? "").Trim();
			if (string.Equals(trimmed, "True", StringComparison.OrdinalIgnoreCase))
				return true;
			if (string.Equals(trimmed, "False", StringComparison.OrdinalIgnoreCase))
				return false;
			return null;
		}

		/// <summary>A decimal number, or 0x (hex), 0c (octal) or 0b (binary), with an optional sign.</summary>
		public static bool TryParseNumber(string text, out double number)
		{
			number = 0;
			string s = (text ?? "").Trim();
			double sign = 1;
			if (s.StartsWith("-") || s.StartsWith("+"))
			{
				sign = s[0] == '-' ? -1 : 1;
				s = s.Substring(1).Trim();
			}
			if (s.Length > 2 && s[0] == '0' && "xXcCbB".IndexOf(s[1]) >= 0)
			{
				int radix = char.ToLowerInvariant(s[1]) == 'x' ? 16 : char.ToLowerInvariant(s[1]) == 'c' ? 8 : 2;
				try
				{
					number = sign * Convert.ToInt64(s.Substring(2), radix);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
			if (s.Length == 0 || !(char.IsDigit(s[0]) || s[0] == '.'))
				return false;
			if (!double.TryParse(s, NumberStyles.AllowDecimalPoint | NumberStyles.AllowExponent, CultureInfo.InvariantCulture, out number))
				return false;
			number *= sign;
			return true;
		}

		/// <summary>A single double-quoted string with backslash escapes.</summary>
		public static bool TryUnescapeString(string text, out string value)
		{
			value = null;
			string s = (text ?? "").Trim();
			if (s.Length < 2 || s[0] != '"' || s[s.Length - 1] != '"')
				return false;
			StringBuilder result = new StringBuilder();
			for (int i = 1; i < s.Length - 1; i++)
			{
				char c = s[i];
				if (c == '"')
					return false;
				if (c != '\\')
				{
					result.Append(c);
					continue;
				}
				if (++i >= s.Length - 1)
					return false;
				switch (s[i])
				{
					case 'n': result.Append('\n'); break;
					case 'r': result.Append('\r'); break;
					case 't': result.Append('\t'); break;
					case '\\': result.Append('\\'); break;
					case '"': result.Append('"'); break;
					default: return false;
				}
			}
			value = result.ToString();
			return true;
		}

		public static string Escape(string value)
		{
			return "\"" + (value ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\n", "\\n").Replace("\r", "\\r").Replace("\t", "\\t") + "\"";
		}
	}

	/// <summary>The engine's string utilities.</summary>
	public partial class EngineUtility
	{
		/// <summary>The string as a quoted string literal.</summary>
		public string Escape(string value, int options)
		{
			return Literal.Escape(value);
		}
	}

	public partial class Engine
	{
		readonly EngineUtility mUtility = new EngineUtility();

		public EngineUtility Utility
		{
			get { return mUtility; }
		}

		/// <summary>A resource string: the stand-in gives back its key.</summary>
		public string GetResourceString(string category, string symbol, string defaultString, out object found)
		{
			found = true;
			return symbol;
		}

		/// <summary>The symbols of a resource category: the stand-in has no resource files.</summary>
		public object[] GetResourceSymbols(string category)
		{
			return new object[0];
		}

		/// <summary>Writes numbers of an expression with the locale's decimal point.</summary>
		public string LocalizeExpression(string expression, DecimalPointLocalizationOptions options)
		{
			string point = GetLocalizedDecimalPoint(options);
			return point == "." ? expression : (expression ?? "").Replace(".", point);
		}

		/// <summary>Writes numbers of an expression with a point.</summary>
		public string DelocalizeExpression(string expression, DecimalPointLocalizationOptions options)
		{
			string point = GetLocalizedDecimalPoint(options);
			return point == "." ? expression : (expression ?? "").Replace(point, ".");
		}

		/// <summary>The host's numeric format dialog: a box to type the format in; true on OK.</summary>
		public bool DisplayEditNumericFormatDialogEx(string title, ref string numericFormat, out bool validFormat, int options, double previewValue)
		{
			using (Form form = new Form { Text = title, Width = 300, Height = 120, FormBorderStyle = FormBorderStyle.FixedDialog })
			{
				TextBox box = new TextBox { Text = numericFormat, Left = 8, Top = 8, Width = 270 };
				Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 120, Top = 40 };
				Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 200, Top = 40 };
				form.Controls.AddRange(new Control[] { box, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				bool accepted = form.ShowDialog() == DialogResult.OK;
				validFormat = accepted;
				if (accepted)
					numericFormat = box.Text;
				return accepted;
			}
		}
	}

	public partial class PropertyObject
	{
		/// <summary>The numeric format the value is shown in ("" is the default format).</summary>
		public string NumericFormat { get; set; } = "";

		/// <summary>The number at the lookup string in a numeric format (the property's own when format is empty).</summary>
		public string GetFormattedValue(string lookupString, int options, string format, bool useValueFormatIfDefined, string defaultFormat)
		{
			PropertyObject property = Lookup(lookupString);
			if (property.ValueType != PropertyValueTypes.PropValType_Number)
				return Convert.ToString(property.Value, CultureInfo.InvariantCulture);
			return NumericFormatter.Format(GetValNumber(lookupString, 0), string.IsNullOrEmpty(format) ? property.NumericFormat : format);
		}
	}

}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	/// <summary>The check of a typed expression: a handler sets an error code to refuse it.</summary>
	public partial class _ExpressionEditEvents_CheckExpressionEvent
	{
		public TSError errorCode;
	}


	public partial class AxExpressionEdit
	{

		/// <summary>The check of the grid cell that holds the box: an error message, or null.</summary>
		public Func<string, string> CellCheck { get; set; }

		/// <summary>The error of the last typed expression that was refused ("" when none).</summary>
		public string ErrorDescription { get; private set; } = "";


		public NationalInstruments.TestStand.Interop.UI.ExpressionEditStyles Style { get; set; }

		public bool Multiline
		{
			get { return mTextBox.Multiline; }
			set { mTextBox.Multiline = value; }
		}


		/// <summary>The objects the box reads and writes (the selected steps when null).</summary>
		public IPropertySource PropertySource
		{
			get { return mBinding.Source; }
			set { mBinding.Source = value; }
		}


		/// <summary>Shows a text without storing it.</summary>
		public void ShowText(string text)
		{
			mBinding.Show(() => mTextBox.Text = text);
		}

		/// <summary>Runs the checks of a typed expression; refuse is set when one reports an error.</summary>
		partial void CheckBeforeCommit(ref bool refuse)
		{
			_ExpressionEditEvents_CheckExpressionEvent e = new _ExpressionEditEvents_CheckExpressionEvent { errorCode = TSError.TS_Err_NoError };
			if (CheckExpressionEvent != null)
				CheckExpressionEvent(this, e);
			string error = e.errorCode != TSError.TS_Err_NoError ? (e.errorDescription ?? e.errorCode.ToString()) : null;
			if (error == null && CellCheck != null)
				error = CellCheck(mTextBox.Text);
			ErrorDescription = error ?? "";
			mTextBox.BackColor = error == null ? SystemColors.Window : Color.MistyRose;
			refuse = error != null;
		}
	}
}

namespace NationalInstruments.TestStand.Interop.Controls.Ax
{
	public partial class AxTSComboBox
	{
		/// <summary>Raised before the chosen value is stored; a handler can cancel it.</summary>
		public event CancelEventHandler CommittingValue;

		/// <summary>The objects the box reads and writes (the selected steps when null).</summary>
		public IPropertySource PropertySource
		{
			get { return mBinding.Source; }
			set { mBinding.Source = value; }
		}

		partial void CommittingValueCheck(ref bool cancel)
		{
			CancelEventArgs e = new CancelEventArgs();
			if (CommittingValue != null)
				CommittingValue(this, e);
			cancel = e.Cancel;
		}
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	public partial class TSTextBox
	{
		/// <summary>The objects the box reads and writes (the selected steps when null).</summary>
		public IPropertySource PropertySource
		{
			get { return mBinding.Source; }
			set { mBinding.Source = value; }
		}
	}

	public partial class StepPropertySpecifier
	{
		readonly List<PropertyObjectPartDescriptor> mPartDescriptors = new List<PropertyObjectPartDescriptor>();

		/// <summary>Further property parts the specifier reads and writes.</summary>
		public IList<PropertyObjectPartDescriptor> PropertyObjectPartDescriptors
		{
			get { return mPartDescriptors; }
		}

		/// <summary>True when the specifier reads or writes the property (its lookup strings and parts).</summary>
		public bool IsBoundTo(string lookupString, PropertyObjectElements element)
		{
			if (string.Equals(mLookupString, lookupString, StringComparison.OrdinalIgnoreCase) && element == mElement)
				return true;
			if (mDependentLookupStrings != null && element == PropertyObjectElements.PropObjElement_Value)
				foreach (string dependent in mDependentLookupStrings)
					if (string.Equals(dependent, lookupString, StringComparison.OrdinalIgnoreCase))
						return true;
			foreach (PropertyObjectPartDescriptor part in mPartDescriptors)
				if (string.Equals(part.PropertyLookupString, lookupString, StringComparison.OrdinalIgnoreCase) && part.Element == element)
					return true;
			return false;
		}
	}

	/// <summary>An expression's text with the tests the panels make on it.</summary>
	public partial class ExpressionWrapper
	{
		readonly Expression mExpression;

		public ExpressionWrapper(Engine engine) : this(engine, 0) { }

		public ExpressionWrapper(Engine engine, int options)
		{
			mExpression = new Expression(engine);
		}

		public string Text
		{
			get { return mExpression.Text; }
			set { mExpression.Text = value ?? ""; }
		}

		public Expression Expression
		{
			get { return mExpression; }
		}

		public bool IsNumericLiteral()
		{
			double number;
			return Literal.TryParseNumber(Text, out number);
		}

		public bool IsStringLiteral()
		{
			string s = Text.Trim();
			if (s.Length < 2 || s[0] != '"' || s[s.Length - 1] != '"')
				return false;
			for (int i = 1; i < s.Length - 1; i++)
			{
				if (s[i] == '\\')
					i++;
				else if (s[i] == '"')
					return false;
			}
			return true;
		}

		public bool IsStringLiteralAndCanUnescape()
		{
			string value;
			return Literal.TryUnescapeString(Text, out value);
		}
	}

	/// <summary>An error icon beside a control, with the error text as its tip.</summary>
	public partial class TSErrorProvider : ErrorProvider
	{
		public void Initialize(ITranslator translator) { }

		public void SetError(Control control, string error, bool showIcon)
		{
			SetError(control, showIcon ? error : "");
		}
	}

	/// <summary>A tool tip whose text the owner gives when the mouse rests on the control.</summary>
	public partial class TSToolTip
	{
		[Flags]
		public enum TSToolTipFlags
		{
			None = 0,
		}

		public delegate bool QueryHasToolTipDelegate(Point location, out Rectangle areaToFit, out string tipText, out TSToolTipFlags toolTipFlags);

		readonly ToolTip mToolTip;

		public TSToolTip(Control control, IContainer container, QueryHasToolTipDelegate query)
		{
			mToolTip = new ToolTip(container);
			control.MouseHover += delegate
			{
				Rectangle area;
				string text;
				TSToolTipFlags flags;
				if (query(control.PointToClient(Control.MousePosition), out area, out text, out flags))
					mToolTip.Show(text, control, area.Left, area.Bottom, 3000);
			};
		}

		public int TopTextPadding { get; set; }
		public int BottomTextPadding { get; set; }
		public int HorizTextPadding { get; set; }
	}

	/// <summary>The host's message box.</summary>
	public static partial class TSMessageBox
	{
		public static DialogResult Show(Engine engine, IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			return MessageBox.Show(owner, text, caption, buttons, icon);
		}
	}
}
