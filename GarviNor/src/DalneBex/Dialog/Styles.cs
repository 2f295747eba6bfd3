/*
 * Holds the fonts and colors shared by the dialog controls as public static fields, grouped into
 * general, button, text box, result and tooltip values. Several entries are set from earlier ones:
 * the disabled button colors come from the general disabled colors, and the tooltip font and
 * colors come from the defaults.
 */
using System.Drawing;

namespace DalneBex.Dialog
{
    public static class Styles
    {

        /// <summary>
        /// These fields are not readonly, so any code can replace a value. Code that reads the
        /// field afterwards sees the new value, but entries already set from it keep the old one.
        /// </summary>
        public static Font DefaultFont = new Font("Segoe UI", 9.0f, FontStyle.Regular);
        public static Color DefaultBackgroundColor = Color.FromArgb(250, 250, 250);
        public static Color DisabledBackgroundColor = Color.FromArgb(240, 240, 240);
        public static Color DisabledBorderColor = Color.FromArgb(212, 212, 212);
        public static Color DefaultBorderColor = Color.FromArgb(154, 156, 161);
        public static Color DefaultFontColor = Color.FromArgb(68, 68, 68);
        public static Color DisabledFontColor = Color.FromArgb(173, 173, 173);
        public static Color PlaceholderFontColor = Color.FromArgb(186, 186, 186);
        public static Color ErrorFontColor = Color.FromArgb(231, 76, 60);
        public static Color DisabledCheckBoxFontColor = Color.FromArgb(152, 152, 152);
        public static Color HighliteMenuColor = Color.FromArgb(237, 237, 237);

        //button
        public static Color ButtonBorderColorDisabled = DisabledBorderColor;
        /// <summary>
        /// Static initializers run in textual order, so the general colors these entries copy must
        /// stay declared above them. A source moved below would be read as its default value,
        /// Color.Empty.
        /// </summary>
        public static Color ButtonFontColorDisabled = DisabledFontColor;

        public static Color ButtonBackgroundColorDefault = Color.FromArgb(250, 250, 250);
        public static Color ButtonHighlitedColorDefault = Color.White;
        public static Color ButtonBorderColorDefault = Color.FromArgb(158, 158, 158);
        public static Color ButtonFontColorDefault = DefaultFontColor;

        public static Color ButtonBackgroundColorRed = Color.FromArgb(226, 24, 54);
        public static Color ButtonHighlitedColorRed = Color.FromArgb(245, 50, 79);
        public static Color ButtonFontColorRed = Color.White;

        public static Color ButtonBackgroundColorSelected = Color.FromArgb(68, 68, 68);
        public static Color ButtonFontColorSelected = Color.White;
        public static Color ButtonHighlitedColorImage = Color.FromArgb(237, 237, 237);

        public static Color TextBoxBorderColorWarning = Color.FromArgb(255, 191, 39);
        public static Color TextBoxBorderColorError = Color.FromArgb(231, 76, 60);


        //result
        public static Color DifferenceBackColorEntered = Color.FromArgb(255, 213, 215);
        public static Color DifferenceBackColorValid = Color.FromArgb(255, 247, 160);

        //tooltip
        public static Font TooltipFont = DefaultFont;
        /// <summary>
        /// TooltipFont holds the same Font instance as DefaultFont, so disposing either one
        /// disposes the font that both use.
        /// </summary>
        public static Color TootipBackgroundColor = Color.FromArgb(255, 255, 255);
        public static Color TootipFontColor = DefaultFontColor;
        public static Color TootipBorderColor = DefaultBorderColor;

    }
}
