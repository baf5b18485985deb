/*
 * A reusable control for editing a timeout: an enable checkbox, an expression box for the timeout
 * value, and a checkbox that makes a timeout raise a run-time error. Initialize binds each of the
 * three controls to a property specifier and limits the expression box to numbers. RefreshContents
 * then sets the expression context, reloads all three values, and enables the label, expression
 * box and error checkbox only while the enable checkbox is checked. When the enable checkbox
 * commits a new value, the same enable logic runs again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NationalInstruments.TestStand.SeqEdit.Support;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;

namespace NationalInstruments.TestStand.StepTypeControls
{
	/// <summary>
	/// Summary description for TimeoutControl.
	/// </summary>
	public class TimeoutControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The group box holds the label, expression box and error checkbox. The enable checkbox is
		/// added to the control itself and placed over the group box's top edge.
		/// </summary>
		private TSGroupBox mTimeoutGroupBox;
		private TSLabel mTimeoutLabel;
		private TSCheckBox mTimeoutEnabledCheckBox;
		private TSCheckBox mTimeoutErrorCheckBox;
		private TSExprTextBox mTimeoutExprEdit;

		/// <summary>
		/// Nothing in this class assigns this, so Dispose never disposes it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public TimeoutControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeoutControl));
            this.mTimeoutGroupBox = new NationalInstruments.TestStand.SeqEdit.Support.TSGroupBox();
            this.mTimeoutExprEdit = new NationalInstruments.TestStand.SeqEdit.Support.TSExprTextBox();
            this.mTimeoutErrorCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mTimeoutLabel = new NationalInstruments.TestStand.SeqEdit.Support.TSLabel();
            this.mTimeoutEnabledCheckBox = new NationalInstruments.TestStand.SeqEdit.Support.TSCheckBox();
            this.mTimeoutGroupBox.SuspendLayout();
            this.mTimeoutExprEdit.BeginInit();
            this.SuspendLayout();
            //
            // mTimeoutGroupBox
            //
            this.mTimeoutGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutGroupBox.Controls.Add(this.mTimeoutExprEdit);
            this.mTimeoutGroupBox.Controls.Add(this.mTimeoutErrorCheckBox);
            this.mTimeoutGroupBox.Controls.Add(this.mTimeoutLabel);
            this.mTimeoutGroupBox.Location = new System.Drawing.Point(3, 3);
            this.mTimeoutGroupBox.Name = "mTimeoutGroupBox";
            this.mTimeoutGroupBox.Size = new System.Drawing.Size(572, 63);
            this.mTimeoutGroupBox.TabIndex = 0;
            this.mTimeoutGroupBox.TabStop = false;
            //
            // mTimeoutExprEdit
            //
            this.mTimeoutExprEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutExprEdit.CommandDescription = "EDIT_TIMEOUT_EXPR";
            this.mTimeoutExprEdit.DisplayString = "";
            this.mTimeoutExprEdit.Location = new System.Drawing.Point(324, 19);
            this.mTimeoutExprEdit.Name = "mTimeoutExprEdit";
            this.mTimeoutExprEdit.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("mTimeoutExprEdit.OcxState")));
            this.mTimeoutExprEdit.Size = new System.Drawing.Size(242, 19);
            this.mTimeoutExprEdit.TabIndex = 2;
            //
            // mTimeoutErrorCheckBox
            //
            this.mTimeoutErrorCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Left));
            this.mTimeoutErrorCheckBox.CommandDescription = "ENABLE_TIMEOUT_RTE";
            this.mTimeoutErrorCheckBox.Enabled = false;
            this.mTimeoutErrorCheckBox.Location = new System.Drawing.Point(324, 42);
            this.mTimeoutErrorCheckBox.Name = "mTimeoutErrorCheckBox";
            this.mTimeoutErrorCheckBox.Size = new System.Drawing.Size(152, 17);
            this.mTimeoutErrorCheckBox.TabIndex = 3;
            this.mTimeoutErrorCheckBox.Text = "TIMEOUT_CAUSES_RTE";
            this.mTimeoutErrorCheckBox.UseVisualStyleBackColor = true;
            //
            // mTimeoutLabel
            //
            this.mTimeoutLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.mTimeoutLabel.AutoSize = false;
            this.mTimeoutLabel.Enabled = false;
            this.mTimeoutLabel.Location = new System.Drawing.Point(6, 20);
            this.mTimeoutLabel.Name = "mTimeoutLabel";
            this.mTimeoutLabel.Size = new System.Drawing.Size(312, 40);
            this.mTimeoutLabel.TabIndex = 1;
            this.mTimeoutLabel.Text = "TIMEOUT_EXPR";
            //
            // mTimeoutEnabledCheckBox
            //
            this.mTimeoutEnabledCheckBox.CommandDescription = "ENABLE_TIMEOUT";
            this.mTimeoutEnabledCheckBox.Location = new System.Drawing.Point(13, 4);
            this.mTimeoutEnabledCheckBox.Name = "mTimeoutEnabledCheckBox";
            this.mTimeoutEnabledCheckBox.Size = new System.Drawing.Size(131, 17);
            this.mTimeoutEnabledCheckBox.TabIndex = 0;
            this.mTimeoutEnabledCheckBox.Text = "TIMEOUT_ENABLED";
            this.mTimeoutEnabledCheckBox.UseVisualStyleBackColor = false;
            this.mTimeoutEnabledCheckBox.CommittedValue += new System.EventHandler(this.mTimeoutEnabledCheckBox_CommittedValue);
            //
            // TimeoutControl
            //
            this.Controls.Add(this.mTimeoutEnabledCheckBox);
            this.Controls.Add(this.mTimeoutGroupBox);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(400, 72);
            this.Name = "TimeoutControl";
            this.Size = new System.Drawing.Size(578, 72);
            this.mTimeoutGroupBox.ResumeLayout(false);
            this.mTimeoutGroupBox.PerformLayout();
            this.mTimeoutExprEdit.EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// These three getters expose the inner controls so the host panel can reach them directly.
		/// </summary>
		public TSExprTextBox TimeoutExprEdit
		{
			get{ return mTimeoutExprEdit; }
		}

		public TSCheckBox TimeoutErrorCheckBox
		{
			get{ return mTimeoutErrorCheckBox; }
		}

		public TSCheckBox TimeoutEnabledCheckBox
		{
			get{ return mTimeoutEnabledCheckBox; }
		}

		public void Initialize(
			IPropertySpecifier timeoutEnabledPropertySpecifier,
			IPropertySpecifier timeoutExpressionPropertySpecifier,
			IPropertySpecifier timeoutErrorPropertySpecifier)
		{
			// Set up all the dynamic properties:
			mTimeoutEnabledCheckBox.PropertySpecifier = timeoutEnabledPropertySpecifier;
			// Each specifier is stored exactly as passed.
			mTimeoutExprEdit.PropertySpecifier = timeoutExpressionPropertySpecifier;
			mTimeoutErrorCheckBox.PropertySpecifier = timeoutErrorPropertySpecifier;

			//set the required types
			mTimeoutExprEdit.RequiredTypes = (int) eValueType.Number;
			// Together with the line above, this makes the expression box accept only number-typed
			// expressions and check them in the syntax error-check mode.
			mTimeoutExprEdit.ErrorCheck = ErrorCheck.ErrorCheckSyntax;
		}
		
		private void UpdateEnable()
		{
			// enable / disable the timeout controls
			bool enabled = mTimeoutEnabledCheckBox.CheckState == CheckState.Checked;
			// Only CheckState.Checked enables the three controls; both Unchecked and Indeterminate
			// disable them.
			mTimeoutExprEdit.Enabled = enabled;
			mTimeoutLabel.Enabled = enabled;
			mTimeoutErrorCheckBox.Enabled = enabled;
		}

		public void RefreshContents(PropertyObject context)
		{
			// set the context
			mTimeoutExprEdit.Context = context;

			// refresh dynamic properties
			mTimeoutErrorCheckBox.RefreshControlValue();
			// The expression box gets its context before it reloads its value.
			mTimeoutExprEdit.RefreshControlValue();
			mTimeoutEnabledCheckBox.RefreshControlValue();

			// This runs after the enable checkbox has reloaded, so enablement follows the stored
			// value. Before the first refresh, the designer leaves the label and error checkbox
			// disabled but the expression box enabled; this call brings all three into line.
			UpdateEnable();
		}

		/// <summary>
		/// This handler is wired to CommittedValue in InitializeComponent, so enablement is updated
		/// after the user commits a change.
		/// </summary>
		private void mTimeoutEnabledCheckBox_CommittedValue(object sender, System.EventArgs e)
		{
			// update the check if the timeout enabled state changed
			UpdateEnable();
		}
	}
}
