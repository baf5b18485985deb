/*
 * Drives two extra buttons in a property panel cell: the first indirect button opens the units
 * prefix menu and element 21 opens the units menu. Both menus belong to the NumLimitUserControl
 * given to the constructor and are shown over its limits property panel. GetImages,
 * GetButtonToolTip and OnButtonClick each handle only these two buttons and pass every other
 * element to the base binder.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel.Design;

using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.Interop.UI.Ax;

using NationalInstruments.TestStand.SeqEdit.Support;
using NationalInstruments.TestStand.SeqEdit.API;
using NationalInstruments.TestStand.TSUtils;


namespace NationalInstruments.TestStand.StepTypeControls
{
	//******************************************************************
	// UnitsCellBinder
	//******************************************************************
	//! [Lim-Meas-Multi-Cell-Binder]
	internal class UnitsCellBinder : VariableImageTextButtonPropertyPanelCellBinder
	{
		// Constructor.
		public UnitsCellBinder(IPropertySpecifier propertySpecifier, string commandDescription, NumLimitUserControl panel)
			: base(propertySpecifier, commandDescription)
		{
			// Held for the binder's lifetime. OnButtonClick reads the panel's menus and
			// LimitsPropPanelControl only when one of the two buttons is clicked.
			mPanel = panel;
		}

		#region Overrides

		public override void GetImages(NationalInstruments.DragonNet.TIWImageArgs args, IPropertySource propertySource)
		{
			// Both buttons get the same right-chevron image from the shared image list.
			if( (IsUnitsPrefixButton(args.ctlId) || IsUnitsButton(args.ctlId)) )
			{
				args.ImageList = TSImages.ImageList;
				// IndexOfKey returns -1 if that icon key is not in the list.
				args.ImageIndices.Add(TSImages.ImageList.Images.IndexOfKey("NI_SequenceEditor\\StepSettings\\RightChevron.ico"));
			}
			else
				base.GetImages(args, propertySource);
		}

		protected override string GetButtonToolTip(NationalInstruments.DragonNet.ElementId buttonId, IPropertySource propertySource)
		{
			// Both tooltips are read from the NI_MULTINUMERIC_STEP_TYPE resource category,
			// whichever step type this binder serves.
			if( IsUnitsPrefixButton(buttonId) )
				return PropertyPanelControl.Translator.Translate("UNITS_PREFIX_TOOLTIP", "NI_MULTINUMERIC_STEP_TYPE");
			else if( IsUnitsButton(buttonId) )
				return PropertyPanelControl.Translator.Translate("UNITS_TOOLTIP", "NI_MULTINUMERIC_STEP_TYPE");
			else
				return base.GetButtonToolTip(buttonId, propertySource);
		}

		protected override void OnButtonClick(PropertyPanelCellButton button, NationalInstruments.DragonNet.InputWindow inputWindow, IPropertySource propertySource, NationalInstruments.DragonNet.Data rowData, Point mousePosition)
		{
			// ContextMenuStrip.Show(Control, Point) reads the point in that control's client
			// coordinates, so mousePosition must be relative to LimitsPropPanelControl.
			if( IsUnitsPrefixButton(button.ButtonId) )
				mPanel.ScaleContextMenu.Show(mPanel.LimitsPropPanelControl, mousePosition);
			else if( IsUnitsButton(button.ButtonId) )
				mPanel.UnitsContextMenu.Show(mPanel.LimitsPropPanelControl, mousePosition);
			else
				base.OnButtonClick(button, inputWindow, propertySource, rowData, mousePosition);
		}

		#endregion

		#region Private Members

		static private bool IsUnitsPrefixButton(NationalInstruments.DragonNet.ElementId elementId)
		{
			// The units prefix button is identified by matching the first indirect button id
			// exactly.
			return elementId == NationalInstruments.DragonNet.ElementId.FirstIndirectButton;
		}

		static private bool IsUnitsButton(NationalInstruments.DragonNet.ElementId elementId)
		{
			return elementId == (NationalInstruments.DragonNet.ElementId)21;
		}

		private NumLimitUserControl mPanel;

		#endregion

	}


	//! [Lim-Meas-Multi-Cell-Binder]
}
