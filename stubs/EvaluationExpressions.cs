// Stand-in for the host's engine API: the evaluation of expressions and the sequence and sequence
// file members the steps' post-step and panels call. The evaluator knows only what the project's jobs
// evaluate: string, number and boolean literals, property paths from a context (Locals.,
// Step., Parameters., FileGlobals., StationGlobals., RunState.), "+" and ResStr (which gives back
// its key, as every resource string of the stand-in does).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace NationalInstruments.TestStand.Interop.API
{
	public partial class Engine
	{
		public Expression NewExpression()
		{
			return new Expression(this);
		}
	}

	/// <summary>
	/// Evaluates an expression text against a context: a property path gives that property itself,
	/// so a caller can write into it; anything else gives a new property holding the value.
	/// </summary>
	public static class ExpressionEvaluator
	{
		public static PropertyObject Evaluate(string text, PropertyObject context)
		{
			ExpressionParser parser = new ExpressionParser(text ?? "", context);
			PropertyObject result = parser.ParseSum();
			parser.ExpectEnd();
			return result;
		}
	}

	class ExpressionParser
	{
		static readonly string[] sContextRoots = { "Locals", "Step", "Parameters", "FileGlobals", "StationGlobals", "RunState" };
		readonly string mText;
		readonly PropertyObject mContext;
		int mPosition;

		public ExpressionParser(string text, PropertyObject context)
		{
			mText = text;
			mContext = context;
		}

		Exception Error(string message)
		{
			return new PropertyObjectException("Expression '" + mText + "': " + message + " at " + (mPosition + 1) + ".");
		}

		void SkipSpaces()
		{
			while (mPosition < mText.Length && char.IsWhiteSpace(mText[mPosition]))
				mPosition++;
		}

		bool Take(char c)
		{
			SkipSpaces();
			if (mPosition < mText.Length && mText[mPosition] == c)
			{
				mPosition++;
				return true;
			}
			return false;
		}

		public void ExpectEnd()
		{
			SkipSpaces();
			if (mPosition < mText.Length)
				throw Error("unexpected '" + mText[mPosition] + "'");
		}

		/// <summary>term { "+" term }: strings are joined, numbers added.</summary>
		public PropertyObject ParseSum()
		{
			PropertyObject left = ParseTerm();
			while (Take('+'))
			{
				PropertyObject right = ParseTerm();
				if (left.ValueType == PropertyValueTypes.PropValType_String && right.ValueType == PropertyValueTypes.PropValType_String)
					left = Value(PropertyValueTypes.PropValType_String, Convert.ToString(left.Value) + Convert.ToString(right.Value));
				else if (left.ValueType == PropertyValueTypes.PropValType_Number && right.ValueType == PropertyValueTypes.PropValType_Number)
					left = Value(PropertyValueTypes.PropValType_Number, Convert.ToDouble(left.Value) + Convert.ToDouble(right.Value));
				else
					throw Error("'+' needs two strings or two numbers");
			}
			return left;
		}

		static PropertyObject Value(PropertyValueTypes type, object value)
		{
			return new PropertyObject("", type) { Value = value };
		}

		PropertyObject ParseTerm()
		{
			SkipSpaces();
			if (mPosition >= mText.Length)
				throw Error("missing value");
			char c = mText[mPosition];
			if (c == '"')
				return Value(PropertyValueTypes.PropValType_String, ParseString());
			if (char.IsDigit(c) || c == '.')
				return Value(PropertyValueTypes.PropValType_Number, ParseNumber());
			if (char.IsLetter(c) || c == '_')
				return ParseName();
			throw Error("unexpected '" + c + "'");
		}

		/// <summary>A string literal; backslash escapes as in the host's expressions.</summary>
		string ParseString()
		{
			StringBuilder text = new StringBuilder();
			mPosition++;
			while (true)
			{
				if (mPosition >= mText.Length)
					throw Error("unterminated string");
				char c = mText[mPosition++];
				if (c == '"')
					return text.ToString();
				if (c == '\\' && mPosition < mText.Length)
				{
					char escaped = mText[mPosition++];
					text.Append(escaped == 'n' ? '\n' : escaped == 't' ? '\t' : escaped == 'r' ? '\r' : escaped);
				}
				else
					text.Append(c);
			}
		}

		double ParseNumber()
		{
			int start = mPosition;
			while (mPosition < mText.Length && (char.IsDigit(mText[mPosition]) || mText[mPosition] == '.'))
				mPosition++;
			return double.Parse(mText.Substring(start, mPosition - start), CultureInfo.InvariantCulture);
		}

		string ParseIdentifier()
		{
			int start = mPosition;
			while (mPosition < mText.Length && (char.IsLetterOrDigit(mText[mPosition]) || mText[mPosition] == '_'))
				mPosition++;
			return mText.Substring(start, mPosition - start);
		}

		PropertyObject ParseName()
		{
			string name = ParseIdentifier();
			if (string.Equals(name, "True", StringComparison.OrdinalIgnoreCase) || string.Equals(name, "False", StringComparison.OrdinalIgnoreCase))
				return Value(PropertyValueTypes.PropValType_Boolean, string.Equals(name, "True", StringComparison.OrdinalIgnoreCase));
			if (name == "ResStr")
				return ParseResStr();
			if (Array.IndexOf(sContextRoots, name) < 0)
				throw Error("unknown name '" + name + "'");
			// The rest of the path: .Name and [index] parts.
			int start = mPosition;
			while (mPosition < mText.Length && (mText[mPosition] == '.' || mText[mPosition] == '['))
			{
				if (mText[mPosition] == '.')
				{
					mPosition++;
					ParseIdentifier();
				}
				else
				{
					int end = mText.IndexOf(']', mPosition);
					if (end < 0)
						throw Error("missing ']'");
					mPosition = end + 1;
				}
			}
			if (mContext == null)
				throw Error("no context for '" + name + "'");
			PropertyObject root = RootOf(name);
			return root.Lookup(mText.Substring(start, mPosition - start).TrimStart('.'));
		}

		PropertyObject RootOf(string name)
		{
			SequenceContext context = mContext as SequenceContext;
			if (name == "Step" && context != null)
				return context.Step;
			return mContext.Lookup(name);
		}

		/// <summary>ResStr("category", "key"): a resource string, which the stand-in gives back as its key.</summary>
		PropertyObject ParseResStr()
		{
			List<PropertyObject> arguments = new List<PropertyObject>();
			if (!Take('('))
				throw Error("missing '('");
			do
				arguments.Add(ParseSum());
			while (Take(','));
			if (!Take(')'))
				throw Error("missing ')'");
			if (arguments.Count < 2)
				throw Error("ResStr needs a category and a key");
			return Value(PropertyValueTypes.PropValType_String, Convert.ToString(arguments[1].Value));
		}
	}

	public partial class Sequence
	{
		public void DeleteStep(int index, StepGroups group)
		{
			Group(group).RemoveAt(index);
		}
	}

	public partial class SequenceFile
	{
		/// <summary>Marks the file changed: the stand-in's files are never saved.</summary>
		public void IncChangeCount()
		{
		}
	}
}
