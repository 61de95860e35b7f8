/*
 * Supplies the player's button and tab images by name. Resources holds 24-pixel square button
 * images, most in normal and hover pairs, and MyPicture holds 20-pixel square tab icons. Every
 * getter builds a new Bitmap on each read, so two reads never return the same object and each
 * caller owns the Bitmap it gets.
 */
using System.Drawing;

namespace MiviVio.Properties
{
    /// <summary>
    /// Images of the player's buttons. The pictures themselves are missing, so each is a blank,
    /// transparent placeholder of the button's size.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// new Bitmap(width, height) makes a 32-bit ARGB image with every pixel zero, which draws
        /// as nothing. A reference comparison between two reads is always false, so code that
        /// checks which image a button shows cannot rely on it.
        /// </summary>
        internal static Bitmap play { get { return new Bitmap(24, 24); } }
        internal static Bitmap playhover { get { return new Bitmap(24, 24); } }
        internal static Bitmap zan { get { return new Bitmap(24, 24); } }
        internal static Bitmap zanhover { get { return new Bitmap(24, 24); } }
        internal static Bitmap sound { get { return new Bitmap(24, 24); } }
        internal static Bitmap sound_2 { get { return new Bitmap(24, 24); } }
        internal static Bitmap soundhover { get { return new Bitmap(24, 24); } }
        internal static Bitmap sound_2hover { get { return new Bitmap(24, 24); } }
        internal static Bitmap suiji { get { return new Bitmap(24, 24); } }
        internal static Bitmap suijihover { get { return new Bitmap(24, 24); } }
        internal static Bitmap xunhuan { get { return new Bitmap(24, 24); } }
        internal static Bitmap xunhuanhover { get { return new Bitmap(24, 24); } }
        internal static Bitmap shunxu { get { return new Bitmap(24, 24); } }
        internal static Bitmap shunxunhover { get { return new Bitmap(24, 24); } }
    }

    /// <summary>Icons of the tab items; blank placeholders, as the pictures are missing.</summary>
    internal static class MyPicture
    {
        /// <summary>
        /// These are 20 by 20, smaller than the 24-by-24 button images above. Each read allocates
        /// another GDI+ image, so swapping a tab's icon on every hover creates a new object each
        /// time.
        /// </summary>
        internal static Bitmap IconFmNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconPlayNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconJxNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconMusicNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconSettingNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconDownManagerNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconSkinSettingNormal { get { return new Bitmap(20, 20); } }
        internal static Bitmap IconDownSettingNormal { get { return new Bitmap(20, 20); } }
    }
}
