// Stand-in for the host's sequence editor controls: ordinary WinForms controls bound to a
// property specifier. RefreshControlValue shows the value of the selected steps; a user's change
// writes it into each selected step through the panel's edit manager (which keeps the undo state),
// raises CommittedValue and refreshes the panel, as the host does after an edit.
using System;
using System.Windows.Forms;
using NationalInstruments.TestStand.Interop.API;

namespace NationalInstruments.TestStand.SeqEdit.Support
{
	/// <summary>What every bound control shares: its specifier and the commit of a user's change.</summary>
	public class PropertyBinding
	{
		readonly Control mControl;
		public bool Refreshing;

		public PropertyBinding(Control control)
		{
			mControl = control;
		}

		public IPropertySpecifier PropertySpecifier { get; set; }
		public string CommandDescription { get; set; }

		/// <summary>The objects the control edits, where a grid gives them; else the panel's selected steps.</summary>
		public IPropertySource Source { get; set; }

		public StepSettingsPanel Panel
		{
			get { return StepSettingsPanel.FromControl(mControl); }
		}

		/// <summary>The value the selected steps share, or null when they differ or nothing is bound.</summary>
		public object GetValue()
		{
			StepSettingsPanel panel = Panel;
			if (PropertySpecifier != null && Source != null)
				return Source.GetPropertyAccessor(PropertySpecifier).Value;
			if (PropertySpecifier == null || panel == null)
				return null;
			return panel.SelectedSteps.GetPropertyAccessor(PropertySpecifier).Value;
		}

		/// <summary>Shows a value without committing it.</summary>
		public void Show(Action show)
		{
			Refreshing = true;
			try
			{
				show();
			}
			finally
			{
				Refreshing = false;
			}
			// A read-only file disables the control; else it stays as the panel set it.
			StepSettingsPanel panel = Panel;
			if (panel != null && panel.SelectedSteps.EditManager.ReadOnly)
				mControl.Enabled = false;
		}

		/// <summary>Writes a user's change into the selected steps; true when it was written.</summary>
		public bool Commit(object newValue)
		{
			StepSettingsPanel panel = Panel;
			if (Refreshing || PropertySpecifier == null || panel == null)
				return false;
			if (Source != null)
			{
				if (!panel.SelectedSteps.EditManager.ReadOnly)
					Source.GetPropertyAccessor(PropertySpecifier).SetValue(newValue, null);
				return true;
			}
			panel.SelectedSteps.EditManager.SetValue(panel.SelectedSteps, PropertySpecifier, newValue);
			return true;
		}

		public void AfterCommit(EventHandler committedValue)
		{
			if (committedValue != null)
				committedValue(mControl, EventArgs.Empty);
			StepSettingsPanel panel = Panel;
			if (panel != null)
				panel.RefreshPanel(StepSettingsPanel.RefreshReasons.ValueCommitted);
		}
	}

	public partial class TSLabel : Label
	{
		/// <summary>
		/// Mono leaves out a line of text that a label is too short to hold whole, where the host's
		/// label shows it clipped: the label is made at least one line high.
		/// </summary>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			base.SetBoundsCore(x, y, width, Math.Max(height, FontHeight + 1), specified);
		}
	}

	public partial class TSTextBox : TextBox
	{
		readonly PropertyBinding mBinding;

		public TSTextBox()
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

		/// <summary>The text shown when the selected steps' values differ.</summary>
		public string DisplayString { get; set; }

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			object typed;
			// A number being typed ("12.") stays as it is while it holds the value shown.
			if (Numeric && value != null && TryParseNumber(Text, out typed) && typed.Equals(value))
				return;
			mBinding.Show(() => Text = value == null ? (DisplayString ?? "") : Convert.ToString(value));
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			object value = Text;
			if (Numeric && !TryParseNumber(Text, out value))
				return;
			if (mBinding.Commit(value))
				mBinding.AfterCommit(CommittedValue);
		}
	}

	/// <summary>A frame around a text box.</summary>
	public partial class TSTextBoxContainer : Panel
	{
		Control mChildControl;

		public Control ChildControl
		{
			get { return mChildControl; }
			set
			{
				mChildControl = value;
				if (value != null)
				{
					value.Dock = DockStyle.Fill;
					Controls.Add(value);
				}
			}
		}
	}

	public partial class TSCheckBox : CheckBox
	{
		readonly PropertyBinding mBinding;

		public TSCheckBox()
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

		public void RefreshControlValue()
		{
			object value = mBinding.GetValue();
			mBinding.Show(() =>
			{
				if (value == null)
					CheckState = CheckState.Indeterminate;
				else
					Checked = Convert.ToBoolean(value);
			});
		}

		protected override void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			if (mBinding.Commit(Checked))
				mBinding.AfterCommit(CommittedValue);
		}
	}
}
