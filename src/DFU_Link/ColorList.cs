/*
 * Holds one shared set of colours as static fields, created once when the class is first used and
 * read by any form that needs them. The fields are not readonly, so assigning one changes it for
 * every later reader in the program.
 */
using System.IO.Ports;
using System.Windows.Forms;
using System.Drawing;

namespace DFU_Link
{
    class ColorList
    {
        /// <summary>
        /// FromArgb with three values builds a fully opaque colour from red, green and blue, each
        /// from 0 to 255.
        /// </summary>
        public static System.Drawing.Color ColorOpend = Color.FromArgb(17, 122, 101);
        public static System.Drawing.Color Led_Default = Color.FromArgb(224, 224, 224);
        public static System.Drawing.Color Led_Red = Color.Red;
        public static System.Drawing.Color Led_Orange = Color.FromArgb(255, 165, 0);
        public static System.Drawing.Color Led_Loading = Color.FromArgb(106, 182, 198);
        public static System.Drawing.Color Led_Blue = Color.FromArgb(51, 153, 255);
        public static System.Drawing.Color Led_Green = Color.FromArgb(153, 255, 54);
        public static System.Drawing.Color Led_Blink = Color.FromArgb(169, 169, 169);

        public static System.Drawing.Color Download = Color.FromArgb(254, 133, 25);
        /// <summary>
        /// Default, Zallavan and C0 hold the same RGB value 26, 65, 117, but they are separate
        /// fields, so changing one leaves the others as they are.
        /// </summary>
        public static System.Drawing.Color Default = Color.FromArgb(26, 65, 117);
        public static System.Drawing.Color TitleBarColorTop = Color.FromArgb(12, 126, 192);

        public static System.Drawing.Color Required = Color.FromArgb(0, 135, 223);
        /// <summary>
        /// RequiredSomeRed and Delete are equal. Likewise IsExists matches C2, and Busy matches C7
        /// and C8.
        /// </summary>
        public static System.Drawing.Color RequiredSomeRed = Color.FromArgb(236, 112, 99);
        public static System.Drawing.Color Delete = Color.FromArgb(236, 112, 99);

        public static System.Drawing.Color IsExists = Color.FromArgb(238, 66, 14);
        public static System.Drawing.Color Zallavan = Color.FromArgb(26, 65, 117);
        public static System.Drawing.Color Busy = Color.FromArgb(78, 46, 134);

        public static System.Drawing.Color Loading = Color.FromArgb(26, 100, 192);

        public static System.Drawing.Color C0 = Color.FromArgb(26, 65, 117);
        public static System.Drawing.Color C1 = Color.FromArgb(147, 41, 41);
        public static System.Drawing.Color C2 = Color.FromArgb(238, 66, 14);
        public static System.Drawing.Color C3 = Color.FromArgb(254, 181, 25);
        public static System.Drawing.Color C4 = Color.FromArgb(126, 190, 58);
        public static System.Drawing.Color C5 = Color.FromArgb(2, 138, 122);
        public static System.Drawing.Color C6 = Color.FromArgb(2, 90, 156);
        public static System.Drawing.Color C7 = Color.FromArgb(78, 46, 134);
        public static System.Drawing.Color C8 = Color.FromArgb(78, 46, 134);

        public static System.Drawing.Color Online = Color.FromArgb(0, 128, 128);
        public static System.Drawing.Color OnlineKeyOn = Color.FromArgb(254, 231, 222);
        /// <summary>
        /// Transparent has alpha 0, so a control that uses it shows whatever is behind it.
        /// </summary>
        public static System.Drawing.Color OnlineKeyOff = Color.Transparent;

        public static Color GLB_CLASS_ALL = Color.WhiteSmoke;

        /// <summary>
        /// The four-value form puts alpha first. An alpha of 50 out of 255 is about 20% opacity, so
        /// these class colours tint what lies beneath instead of covering it. For example, this red
        /// drawn over white blends to roughly 255, 214, 214, a pale pink.
        /// </summary>
        public static Color GLB_CLASSE_ALARMES = Color.FromArgb(50, 255, 46, 46); // Red

        public static Color GLB_CLASSE_ANULADES = Color.FromArgb(50, 178, 9, 255);

        public static Color GLB_CLASSE_AVERIES = Color.FromArgb(50, 250, 235, 0);

        public static Color GLB_CLASSE_EN_PROVES = Color.FromArgb(50, 55, 154, 255);

        public static Color GLB_CLASSE_DISPAROS = Color.FromArgb(50, 250, 135, 0); // Orange
    }
}
