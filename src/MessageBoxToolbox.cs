/*
 * Shared helpers for the font and color options of message popup steps, all keyed by a lookup base
 * string to which suffixes such as .Size or .Name are appended. Colors are stored as numbers with
 * red in the low byte, and IntToColor and ColorToInt convert between that form and Color.
 * BuildFontDialog seeds a FontDialog from one step, and SetFontSelection writes the chosen font
 * back and clears Conform. ConformSteps resets the same properties to their defaults and sets
 * Conform. DisplayContextMenu rebuilds and shows one static menu.
 */
using System;
using NationalInstruments.TestStand.Interop.API;
using NationalInstruments.TestStand.Interop.UI;
using NationalInstruments.TestStand.SeqEdit.Support;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

namespace NationalInstruments.TestStand.StepTypeControls
{
    public static class MessageBoxToolbox
    {
        #region Static Internal Methods

        /// <summary>
        /// Converts an int to a color
        /// </summary>
        /// <param name="color"> color as a number</param>
        /// <returns>color</returns>
        public static Color IntToColor(int color)
        {
            // Each of the three bytes is masked with 0xff; Color.FromArgb(255).ToArgb() is also
            // 255, so the extra mask changes nothing. The low byte becomes red, the next green and
            // the third blue, and the outer call forces alpha to 255. Example: 0x0000FF gives
            // opaque red and 0xFF0000 gives opaque blue.
            return Color.FromArgb(255, Color.FromArgb(
                                            (Color.FromArgb(255).ToArgb() & (color >> 0) & 0xff),
                                            (Color.FromArgb(255).ToArgb() & (color >> 8) & 0xff),
                                            (Color.FromArgb(255).ToArgb() & ((color >> 16) & 0xff))));
        }


        /// <summary>
        /// Coverts a color to an int
        /// </summary>
        /// <param name="color">color</param>
        /// <returns>color as a number</returns>
        public static int ColorToInt(Color color)
        {
            // ToArgb packs as 0xAARRGGBB; masking drops alpha, then the red and blue bytes are
            // swapped so red lands in the low byte, the inverse of IntToColor. Example: opaque red
            // 0xFFFF0000 becomes 0xFF0000, then 0x0000FF, which is 255.
            int rgb = (color.ToArgb() & 0x00ffffff);
            rgb = ((rgb & 0xff) << 16) | (rgb & 0xff00) | ((rgb & 0xff0000) >> 16);
            return rgb;
        }


        /// <summary>
        /// Builds the font dialog
        /// </summary>
        /// <param name="step">step to edit</param>
        /// <param name="lookupStringBase">The base lookup string for the section to edit</param>
        /// <param name="systemColor">System color</param>
        /// <param name="systemFont">System font</param>
        /// <returns>FontDialog</returns>
        public static FontDialog BuildFontDialog(PropertyObject step, string lookupStringBase, Color systemColor, Font systemFont)
        {
            FontDialog fontPopup = new FontDialog();
            fontPopup.ShowColor = true;

            // A conforming step shows the caller's system color and font, whatever is stored in
            // its other font properties.
            if (step.GetValBoolean(lookupStringBase + ".Conform", 0))
            {
                fontPopup.Color = systemColor;
                fontPopup.Font = systemFont;
            }
            else
            {
                Font currentFont;
                string fontName = step.GetValString(lookupStringBase + ".Name", 0);
                // An empty name means no font has been stored, so the system font and color are
                // used instead.
                if (fontName != "")
                {
                    FontStyle fontStyle = FontStyle.Regular;
                    if (step.GetValBoolean(lookupStringBase + ".Bold", 0))
                        fontStyle |= FontStyle.Bold;

                    if (step.GetValBoolean(lookupStringBase + ".Italics", 0))
                        fontStyle |= FontStyle.Italic;

                    if (step.GetValBoolean(lookupStringBase + ".Strikethru", 0))
                        fontStyle |= FontStyle.Strikeout;

                    if (step.GetValBoolean(lookupStringBase + ".Underline", 0))
                        fontStyle |= FontStyle.Underline;

                    float fontSize = (float)step.GetValNumber(lookupStringBase + ".Size", 0);
                    // A stored size below 1, such as a number default of 0, is raised to 1 because
                    // Font needs a positive size.
                    if (fontSize < 1)
                        fontSize = 1;

                    currentFont = new Font(fontName, fontSize, fontStyle);

                    int fontColor = (int)step.GetValNumber(lookupStringBase + ".FontColor", 0);
                    fontPopup.Color = MessageBoxToolbox.IntToColor(fontColor);

                }
                else
                {
                    currentFont = systemFont;
                    fontPopup.Color = systemColor;
                }

                // Setting the color seems to override the Font. So the order is important.
                fontPopup.Font = currentFont;
            }

            return fontPopup;
        }


        /// <summary>
        /// Sets the Font selection in the specified steps.
        /// </summary>
        /// <param name="selectedSteps">The selected steps to change.</param>
        /// <param name="fontDialog">The font dialog.</param>
        public static void SetFontSelection(string lookupStringBase, FontDialog fontDialog, StepCollection selectedSteps)
        {
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Size").SetValue(fontDialog.Font.Size);
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".FontColor").SetValue(MessageBoxToolbox.ColorToInt(fontDialog.Color));
            // Each style flag is stored as a bool by masking Font.Style with that flag. For
            // example, with Bold|Italic the Bold and Italics tests are true and the other two are
            // false.
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Bold").SetValue(((int)FontStyle.Bold == ((int)FontStyle.Bold & (int)fontDialog.Font.Style)));
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Underline").SetValue(((int)FontStyle.Underline == ((int)FontStyle.Underline & (int)fontDialog.Font.Style)));
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Strikethru").SetValue(((int)FontStyle.Strikeout == ((int)FontStyle.Strikeout & (int)fontDialog.Font.Style)));
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Italics").SetValue(((int)FontStyle.Italic == ((int)FontStyle.Italic & (int)fontDialog.Font.Style)));
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Name").SetValue(fontDialog.Font.Name);
            // Conform is cleared so that BuildFontDialog later reads these stored values instead
            // of the system font.
            selectedSteps.GetPropertyAccessor(lookupStringBase + ".Conform").SetValue(false);

            // The back color goes through BackColorSpecifier, whose SetValue replaces only a -1
            // placeholder with the control color, so a color already stored for a step is kept.
            BackColorSpecifier backColorSpecifier = new BackColorSpecifier(lookupStringBase);
            selectedSteps.GetPropertyAccessor(backColorSpecifier).SetValue(MessageBoxToolbox.ColorToInt(SystemColors.Control));
        }

        public static void ConformSteps(StepCollection selectedSteps, string lookupStringBase)
        {
            // Each property is reset to the DefaultValue reported by its own accessor. Conform is
            // set last, to true, so BuildFontDialog and the context menu treat the steps as
            // conforming.
            IPropertyValueAccessor accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Size");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".Size").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".FontColor");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".FontColor").DefaultValue);

            // Here BackColor is reached by its plain path, not through BackColorSpecifier.
            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".BackColor");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".BackColor").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Bold");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".Bold").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Underline");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".Underline").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Strikethru");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".Strikethru").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Italics");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".Italics").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Name");
            accessor.SetValue(selectedSteps.GetPropertyAccessor(lookupStringBase + ".Name").DefaultValue);

            accessor = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Conform");
            accessor.SetValue(true);
        }

        static void BuildContextMenu(StepCollection selectedSteps, string lookupStringBase, ITranslator translator, EventHandler[] events)
        {
            // A null value is treated as not all conformed, so the conform item stays enabled
            // unless the accessor reports true.
            object val = selectedSteps.GetPropertyAccessor(lookupStringBase + ".Conform").Value;
            bool allConformed = (val != null && (bool)val);
            bool conformState;

            conformState = (allConformed) ? false : true;

            // The menu is static and rebuilt on each call, so clearing it first keeps items from
            // piling up.
            m_contextMenu.Items.Clear();

            // Create menu items
            ToolStripMenuItem item = new ToolStripMenuItem(translator.Translate("FONT"));

            // The handlers array must hold at least three entries, in this order: font, background
            // color, then conform to system.
            item.Click += events[0];
            m_contextMenu.Items.Add(item);

            item = new ToolStripMenuItem(translator.Translate("BACKGROUND_COLOR"));
            item.Click += events[1];
            m_contextMenu.Items.Add(item);

            m_contextMenu.Items.Add(new ToolStripSeparator());

            item = new ToolStripMenuItem(translator.Translate("CONFORM_TO_SYSTEM"));
            item.Enabled = conformState;

            item.Click += events[2];
            m_contextMenu.Items.Add(item);
        }

        /// <summary>
        /// Displays a context menu
        /// </summary>
        /// <param name="buttonHandle">Specifies the button handle the menu will display under.</param>
        /// <param name="eventHandlers">The event handlers for the menu items.</param>
        static public void DisplayContextMenu(HandleRef buttonHandle, EventHandler[] eventHandlers, StepCollection selectedSteps, string lookupStringBase, ITranslator translator)
        {
            // GetWindowRect yields the button's rectangle in screen coordinates, the space
            // ContextMenuStrip.Show(Point) expects, so the menu opens at the point rect.Center
            // gives.
            Win32Interop.RECT rect = new Win32Interop.RECT();
            Win32Interop.WindowsFunction.GetWindowRect(buttonHandle, out rect);
            Point buttonCenter = rect.Center;

            BuildContextMenu(selectedSteps, lookupStringBase, translator, eventHandlers);
            m_contextMenu.Show(buttonCenter);
        }

        /// <summary>
        /// Obtains the Font lookup strings.
        /// </summary>
        /// <returns>The Font lookup string array.</returns>
        static public string[] FontLookupStrings
        {
            get
            {
                // A new array is returned on each read, with the suffixes in the same order
                // ConformSteps resets them.
                return new string[] {"Size", "FontColor", "BackColor","Bold", "Underline", "Strikethru", "Italics", "Name", "Conform"};
            }
        }

        static public void CleanUp()
        {
            // Disposes the one static menu that every DisplayContextMenu call reuses; it is not
            // recreated afterwards.
            m_contextMenu.Items.Clear();
            m_contextMenu.Dispose();
        }

        #endregion

        #region Static Private Fields

        /// <summary>
        /// Created once when the class initializes and shared by every menu display.
        /// </summary>
        static private ContextMenuStrip m_contextMenu = new ContextMenuStrip();
        #endregion

    }
}
