// Stand-in for the host's ActiveX-based controls (expression edit, combo box) and the plain
// sequence editor controls built on them: ordinary WinForms controls, bound to a property
// specifier as described in Controls.cs. OcxState is accepted and ignored.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.SeqEdit.Support;

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	public delegate void _ExpressionEditEvents_ButtonClickEventHandler(object sender, _ExpressionEditEvents_ButtonClickEvent e);

	public partial class _ExpressionEditEvents_ButtonClickEvent : EventArgs
	{
		public _ExpressionEditEvents_ButtonClickEvent(object button)
		{
			this.button = button;
		}

		public object button;
	}

	/// <summary>The host's expression edit control: a text box holding an expression.</summary>
	public partial class AxExpressionEdit : UserControl, ISupportInitialize
	{
		protected readonly PropertyBinding mBinding;
		protected readonly TextBox mTextBox = new TextBox();

		public AxExpressionEdit()
		{
			mBinding = new PropertyBinding(this);
			mTextBox.Multiline = true;
			mTextBox.Dock = DockStyle.Fill;
			mTextBox.TextChanged += delegate
			{
				if (Change != null)
					Change(this, EventArgs.Empty);
				// What a user types is stored when he leaves the box, as the host's box does (so a
				// half-typed expression is never stored); text set by code is stored at once.
				if (mTextBox.Focused && !mBinding.Refreshing)
					mTyped = true;
				else
					CommitText();
			};
			mTextBox.Leave += delegate
			{
				if (mTyped)
					CommitText();
			};
			Controls.Add(mTextBox);
			// The drop-down button shows while the box has a list to drop down.
			mListButton.Click += delegate { ShowList(); };
			Controls.Add(mListButton);
			mComboBoxItems.Changed = UpdateListButton;
		}

		bool mTyped;
		Form mForm;

		/// <summary>The host stores what the user typed when its window closes with the box still in use.</summary>
		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (mForm == null && (mForm = FindForm()) != null)
				mForm.FormClosing += delegate
				{
					if (mTyped)
						CommitText();
				};
		}

		void CommitText()
		{
			mTyped = false;
			bool refuse = false;
			if (!mBinding.Refreshing)
				CheckBeforeCommit(ref refuse);
			if (!refuse && mBinding.Commit(mTextBox.Text))
				mBinding.AfterCommit(CommittedValue);
		}

		readonly Button mListButton = new Button { Dock = DockStyle.Right, Width = 20, Text = "v", Visible = false };

		void UpdateListButton()
		{
			mListButton.Visible = mComboBoxItems.Count > 0 || mDropDown != null;
		}

		/// <summary>Drops down the list: picking an entry puts its expression in the box, as if typed.</summary>
		void ShowList()
		{
			PerformDropDown();
			ContextMenuStrip menu = new ContextMenuStrip();
			foreach (ExpressionEditComboBoxItem item in mComboBoxItems)
			{
				string value = item.Value;
				menu.Items.Add(new ToolStripMenuItem(value, null, delegate { SetControlValue(value); }) { ToolTipText = item.Description });
			}
			menu.Show(mListButton, new System.Drawing.Point(0, mListButton.Height));
		}

		public event EventHandler CommittedValue;
		public event EventHandler Change;
		public event _ExpressionEditEvents_ButtonClickEventHandler ButtonClick;

		public IPropertySpecifier PropertySpecifier
		{
			get { return mBinding.PropertySpecifier; }
			set { mBinding.PropertySpecifier = value; }
		}

		public string CommandDescription
		{
			get { return mBinding.CommandDescription; }
			set { mBinding.CommandDescription = value; }
		}

		/// <summary>The context the expression is evaluated and checked in.</summary>
		public PropertyObject Context { get; set; }

		/// <summary>The types the expression may evaluate to.</summary>
		public int RequiredTypes { get; set; }

		/// <summary>The label that names this box.</summary>
		public Control Label { get; set; }

		/// <summary>The text shown when the selected steps' values differ.</summary>
		public string DisplayString { get; set; }

		public bool HighlightNonDefaultValues { get; set; }

		/// <summary>The host's control state: accepted and ignored.</summary>
		public AxHost.State OcxState { get; set; }

		[Browsable(true)]
		public override string Text
		{
			get { return mTextBox.Text; }
			set { mTextBox.Text = value; }
		}

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() => mTextBox.Text = value == null ? (DisplayString ?? "") : Convert.ToString(value));
		}

		/// <summary>Shows a value and commits it, as if the user had typed it.</summary>
		public void SetControlValue(object value)
		{
			mTextBox.Text = Convert.ToString(value);
		}

		readonly ExpressionEditComboBoxItems mComboBoxItems = new ExpressionEditComboBoxItems();

		/// <summary>The values the box's drop-down offers.</summary>
		public ExpressionEditComboBoxItems ComboBoxItems
		{
			get { return mComboBoxItems; }
		}

		EventHandler mDropDown;

		/// <summary>Raised when the user opens the box's drop-down.</summary>
		public event EventHandler DropDown
		{
			add { mDropDown += value; UpdateListButton(); }
			remove { mDropDown -= value; UpdateListButton(); }
		}

		/// <summary>What the host does when the user opens the box's drop-down.</summary>
		public void PerformDropDown()
		{
			if (mDropDown != null)
				mDropDown(this, EventArgs.Empty);
		}

		/// <summary>Item descriptions are resource keys: the stand-in keeps them as they are.</summary>
		public void Localize(string category) { }

		/// <summary>What the host does when the user clicks one of the box's buttons.</summary>
		public void PerformButtonClick(object button)
		{
			if (ButtonClick != null)
				ButtonClick(this, new _ExpressionEditEvents_ButtonClickEvent(button));
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>The checks of a typed expression before it is stored (the grid's stand-in adds them).</summary>
		partial void CheckBeforeCommit(ref bool refuse);
	}
}

namespace NationalInstruments.TestStand.Interop.UI.Ax
{
	/// <summary>An entry of an expression box's drop-down: the expression it puts in the box and its description.</summary>
	public partial class ExpressionEditComboBoxItem
	{
		public string Value { get; set; }
		public string Description { get; set; }
	}

	public partial class ExpressionEditComboBoxItems : IEnumerable
	{
		readonly List<ExpressionEditComboBoxItem> mItems = new List<ExpressionEditComboBoxItem>();

		public int Count
		{
			get { return mItems.Count; }
		}

		public ExpressionEditComboBoxItem this[int index]
		{
			get { return mItems[index]; }
		}

		/// <summary>Called when the entries change (the box shows or hides its drop-down button).</summary>
		internal Action Changed;

		public void Insert(int index, string value, string description)
		{
			mItems.Insert(index, new ExpressionEditComboBoxItem { Value = value, Description = description });
			if (Changed != null)
				Changed();
		}

		public void Insert(int index, string value, string description, object image)
		{
			Insert(index, value, description);
		}

		public void Clear()
		{
			mItems.Clear();
			if (Changed != null)
				Changed();
		}

		public IEnumerator GetEnumerator()
		{
			return mItems.GetEnumerator();
		}
	}
}

namespace NationalInstruments.TestStand.Interop.Controls.Ax
{
	public delegate void _TSComboBoxEvents_ChangedEventHandler(object sender, _TSComboBoxEvents_ChangedEvent e);

	public partial class _TSComboBoxEvents_ChangedEvent : EventArgs
	{
	}

	/// <summary>The host's combo box: items with a text and a value; the value is what is stored.</summary>
	public partial class AxTSComboBox : UserControl, ISupportInitialize
	{
		protected readonly PropertyBinding mBinding;
		protected readonly ComboBox mComboBox = new ComboBox();
		readonly TSComboBoxItems mItems;

		public AxTSComboBox()
		{
			mBinding = new PropertyBinding(this);
			mItems = new TSComboBoxItems(mComboBox);
			mComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			mComboBox.Dock = DockStyle.Fill;
			mComboBox.SelectedIndexChanged += delegate
			{
				if (!mBinding.Refreshing && SelectedItem != null && !SelectedItem.Enabled)
				{
					// A heading is not chosen: the choice goes on to the first item after it.
					int next = mComboBox.SelectedIndex + 1;
					while (next < mItems.Count && !mItems[next].Enabled)
						next++;
					if (next < mItems.Count)
						mComboBox.SelectedIndex = next;
					else
						RefreshControlValue();
					return;
				}
				// The control tells of every change of its selection, also one that shows the
				// steps' value; only a user's change is stored.
				if (Changed != null)
					Changed(this, new _TSComboBoxEvents_ChangedEvent());
				if (mBinding.Refreshing)
					return;
				bool cancel = false;
				if (mComboBox.SelectedIndex >= 0)
					CommittingValueCheck(ref cancel);
				if (cancel)
				{
					RefreshControlValue();
					return;
				}
				if (mComboBox.SelectedIndex >= 0 && mBinding.Commit(SelectedItemValue))
					mBinding.AfterCommit(CommittedValue);
			};
			Controls.Add(mComboBox);
			Height = mComboBox.Height;
		}

		public event EventHandler CommittedValue;
		public event _TSComboBoxEvents_ChangedEventHandler Changed;

		public TSComboBoxItems Items
		{
			get { return mItems; }
		}

		public IPropertySpecifier PropertySpecifier
		{
			get { return mBinding.PropertySpecifier; }
			set { mBinding.PropertySpecifier = value; }
		}

		public string CommandDescription
		{
			get { return mBinding.CommandDescription; }
			set { mBinding.CommandDescription = value; }
		}

		public Control Label { get; set; }

		/// <summary>The host's control state: accepted and ignored.</summary>
		public AxHost.State OcxState { get; set; }

		public TSComboBoxItem SelectedItem
		{
			get { return mComboBox.SelectedItem as TSComboBoxItem; }
		}

		public object SelectedItemValue
		{
			get { return SelectedItem == null ? null : SelectedItem.Value; }
		}

		public object SelectedValue
		{
			get { return SelectedItemValue; }
		}

		public int SelectedIndex
		{
			get { return mComboBox.SelectedIndex; }
			set { mComboBox.SelectedIndex = value; }
		}

		/// <summary>Item texts are resource keys: the stand-in keeps them as they are.</summary>
		public void Localize(string category) { }

		/// <summary>Selects the item whose value the selected steps share.</summary>
		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() => mComboBox.SelectedIndex = mItems.IndexOfValue(value));
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>The check before a chosen value is stored (the grid's stand-in adds it).</summary>
		partial void CommittingValueCheck(ref bool cancel);
	}
}

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>An item of a combo box: its text and the value it stands for.</summary>
	public partial class TSComboBoxItem
	{
		public TSComboBoxItem() { }

		public TSComboBoxItem(string text, object value)
		{
			Text = text;
			Value = value;
		}

		public string Text { get; set; }
		public object Value { get; set; }
		public bool Enabled { get; set; } = true;

		public override string ToString()
		{
			return Text;
		}
	}

	public partial class TSComboBoxItems : IEnumerable
	{
		readonly ComboBox mComboBox;

		public TSComboBoxItems(ComboBox comboBox)
		{
			mComboBox = comboBox;
		}

		public int Count
		{
			get { return mComboBox.Items.Count; }
		}

		public TSComboBoxItem this[int index]
		{
			get { return (TSComboBoxItem)mComboBox.Items[index]; }
		}

		/// <summary>Inserts an item at index (-1: at the end).</summary>
		public TSComboBoxItem Insert(int index, string text, int imageIndex, object value)
		{
			TSComboBoxItem item = new TSComboBoxItem(text, value);
			if (index < 0)
				mComboBox.Items.Add(item);
			else
				mComboBox.Items.Insert(index, item);
			return item;
		}

		public void Add(TSComboBoxItem item)
		{
			mComboBox.Items.Add(item);
		}

		public void Clear()
		{
			mComboBox.Items.Clear();
		}

		public int IndexOfValue(object value)
		{
			for (int i = 0; i < Count; i++)
				if (object.Equals(this[i].Value, value) || (value != null && this[i].Value != null && IsNumber(value) && IsNumber(this[i].Value)
					&& Convert.ToDouble(value) == Convert.ToDouble(this[i].Value)))
					return i;
			return -1;
		}

		static bool IsNumber(object value)
		{
			return value is double || value is int || value is float || value is long || value is short || value is Enum;
		}

		public IEnumerator GetEnumerator()
		{
			return mComboBox.Items.GetEnumerator();
		}
	}

	public partial class TSExprTextBox : NationalInstruments.TestStand.Interop.UI.Ax.AxExpressionEdit
	{
	}

	public partial class TSComboBox : NationalInstruments.TestStand.Interop.Controls.Ax.AxTSComboBox
	{
	}

	/// <summary>A radio button bound to a boolean setting (negated where NegateValue says so).</summary>
	public partial class TSRadioButton : RadioButton
	{
		readonly PropertyBinding mBinding;

		public TSRadioButton()
		{
			mBinding = new PropertyBinding(this);
		}

		public event EventHandler CommittedValue;

		public IPropertySpecifier PropertySpecifier
		{
			get { return mBinding.PropertySpecifier; }
			set { mBinding.PropertySpecifier = value; }
		}

		public string CommandDescription
		{
			get { return mBinding.CommandDescription; }
			set { mBinding.CommandDescription = value; }
		}

		public bool NegateValue { get; set; }
		public bool HighlightNonDefaultValues { get; set; }

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() => Checked = value != null && Convert.ToBoolean(value) != NegateValue);
		}

		/// <summary>The button the user checks commits its value; a sibling unchecked on the way commits nothing.</summary>
		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (Checked && mBinding.Commit(Checked != NegateValue))
				mBinding.AfterCommit(CommittedValue);
		}
	}

	public partial class TSGroupBox : GroupBox
	{
	}

	public partial class TSPanel : Panel
	{
	}

	public partial class TSButton : Button
	{
		static readonly ToolTip sToolTip = new ToolTip { ShowAlways = true };
		string mToolTipText;

		public string CommandDescription { get; set; }

		/// <summary>The tip shown when the mouse rests on the button.</summary>
		public string ToolTipText
		{
			get { return mToolTipText; }
			set
			{
				mToolTipText = value;
				sToolTip.SetToolTip(this, value);
			}
		}
	}
}
