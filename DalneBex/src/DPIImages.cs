/*
 * Picks the bitmap resource for each navigation, status and dialog icon that matches the screen
 * DPI reported by DPIUtils. Every property applies the same four-step ladder and reads the DPI
 * again on each access, so a later DPI change shows the next time an image is requested. Nothing
 * is cached here; each call returns whatever the Properties.Resources accessor returns.
 */
using System.Drawing;








namespace DalneBex
{
    /// <summary>
    /// To add an icon, copy one property and supply four resources; keep the descending threshold
    /// order, because the first matching comparison wins.
    /// </summary>
    public static class DPIImages
    {
        /// <summary>
        /// The thresholds 192, 144 and 120 are 200%, 150% and 125% of the 96 DPI Windows baseline;
        /// anything below 120, including 96, falls to the smallest image.
        /// </summary>
        private static float dpi { get { return DPIUtils.DPI; } }
        /// <summary>
        /// Example: at 168 DPI the first test fails (168 &lt; 192) and the second passes (168 &gt;=
        /// 144), so the 36 variant is returned; the suffixes 24, 30, 36 and 48 step by the same
        /// factors 1, 1.25, 1.5 and 2 as the thresholds.
        /// </summary>
        public static Image First { get { if (dpi >= 192f) return Properties.Resources.nav_first_48; else if (dpi >= 144f) return Properties.Resources.nav_first_36; else if (dpi >= 120f) return Properties.Resources.nav_first_30; else return Properties.Resources.nav_first_24; } }
        public static Image Previous { get { if (dpi >= 192f) return Properties.Resources.nav_back_48; else if (dpi >= 144f) return Properties.Resources.nav_back_36; else if (dpi >= 120f) return Properties.Resources.nav_back_30; else return Properties.Resources.nav_back_24; } }
        public static Image Next { get { if (dpi >= 192f) return Properties.Resources.nav_next_48; else if (dpi >= 144f) return Properties.Resources.nav_next_36; else if (dpi >= 120f) return Properties.Resources.nav_next_30; else return Properties.Resources.nav_next_24; } }
        public static Image Last { get { if (dpi >= 192f) return Properties.Resources.nav_last_48; else if (dpi >= 144f) return Properties.Resources.nav_last_36; else if (dpi >= 120f) return Properties.Resources.nav_last_30; else return Properties.Resources.nav_last_24; } }
        /// <summary>
        /// Status icons start from the 16 suffix instead of 24 and go up to 20, 24 and 32 under the
        /// same ladder.
        /// </summary>
        public static Image Warning { get { if (dpi >= 192f) return Properties.Resources.warning_32; else if (dpi >= 144f) return Properties.Resources.warning_24; else if (dpi >= 120f) return Properties.Resources.warning_20; else return Properties.Resources.warning_16; } }
        public static Image Error { get { if (dpi >= 192f) return Properties.Resources.error_32; else if (dpi >= 144f) return Properties.Resources.error_24; else if (dpi >= 120f) return Properties.Resources.error_20; else return Properties.Resources.error_16; } }
        public static Image ErrorGray { get { if (dpi >= 192f) return Properties.Resources.error_gray_32; else if (dpi >= 144f) return Properties.Resources.error_gray_24; else if (dpi >= 120f) return Properties.Resources.error_gray_20; else return Properties.Resources.error_gray_16; } }
        public static Image Close { get { if (dpi >= 192f) return Properties.Resources.close_popup_32; else if (dpi >= 144f) return Properties.Resources.close_popup_24; else if (dpi >= 120f) return Properties.Resources.close_popup_20; else return Properties.Resources.close_popup_16; } }
        public static Image CloseHighlited { get { if (dpi >= 192f) return Properties.Resources.close_popup_hover_32; else if (dpi >= 144f) return Properties.Resources.close_popup_hover_24; else if (dpi >= 120f) return Properties.Resources.close_popup_hover_20; else return Properties.Resources.close_popup_hover_16; } }
        public static Image SelectOutlookContact { get { if (dpi >= 192f) return Properties.Resources.outlook_contact_32; else if (dpi >= 144f) return Properties.Resources.outlook_contact_24; else if (dpi >= 120f) return Properties.Resources.outlook_contact_20; else return Properties.Resources.outlook_contact_16; } }
        /// <summary>
        /// This image uses larger suffixes than the others, from 32 up to 64.
        /// </summary>
        public static Image DownloadMessage { get { if (dpi >= 192f) return Properties.Resources.download_message_64; else if (dpi >= 144f) return Properties.Resources.download_message_48; else if (dpi >= 120f) return Properties.Resources.download_message_40; else return Properties.Resources.download_message_32; } }
        /// <summary>
        /// The update indicators start at 13 and round the scaled steps: 16 at 125%, 20 at 150% and
        /// 26 at 200%.
        /// </summary>
        public static Image UpdateAvailable { get { if (dpi >= 192f) return Properties.Resources.download_update_26; else if (dpi >= 144f) return Properties.Resources.download_update_20; else if (dpi >= 120f) return Properties.Resources.download_update_16; else return Properties.Resources.download_update_13; } }
        public static Image NoUpdate { get { if (dpi >= 192f) return Properties.Resources.no_update_26; else if (dpi >= 144f) return Properties.Resources.no_update_20; else if (dpi >= 120f) return Properties.Resources.no_update_16; else return Properties.Resources.no_update_13; } }

        public static Image Congrats { get { if (dpi >= 192f) return Properties.Resources.congrat_32; else if (dpi >= 144f) return Properties.Resources.congrat_24; else if (dpi >= 120f) return Properties.Resources.congrat_20; else return Properties.Resources.congrat_16; } }
        public static Image CongratsGray { get { if (dpi >= 192f) return Properties.Resources.congrat_gray_32; else if (dpi >= 144f) return Properties.Resources.congrat_gray_24; else if (dpi >= 120f) return Properties.Resources.congrat_gray_20; else return Properties.Resources.congrat_gray_16; } }
    }
}
