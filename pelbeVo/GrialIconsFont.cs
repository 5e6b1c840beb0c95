/*
 * Maps icon names to single characters of the icon font, so a view shows an icon by setting its
 * text to one of these constants in that font family.
 */
namespace pelbeVo
{
    /// <summary>
    /// Glyphs of the icon font (IconsFontFamily) that the layout direction themes pick by name.
    /// </summary>
    public static class GrialIconsFont
    {
        /// <summary>
        /// Each value is one code point in Unicode's Private Use Area, which has no standard glyph,
        /// so it shows the icon only in a font that defines it.
        /// </summary>
        public const string ChevronLeft = "\uE900";
        public const string ChevronRight = "\uE901";
        public const string ShapeArrowLeft = "\uE902";
        public const string ShapeArrowRight = "\uE903";
        public const string Home = "\uE904";
        public const string Briefcase = "\uE905";
        public const string Bell = "\uE906";
        public const string Link = "\uE907";
        public const string Close = "\uE908";
        /// <summary>
        /// Values need not follow one another; each must match the font file.
        /// </summary>
        public const string Article = "\uE910";
        public const string List = "\uE911";
        public const string Dashboard = "\uE912";
        public const string Cart = "\uE913";
        public const string Movie = "\uE914";
        public const string Chat = "\uE915";
        public const string Walkthrough = "\uE916";
        public const string Account = "\uE917";
        public const string Form = "\uE918";
        public const string Tab = "\uE919";
        public const string Dialog = "\uE91A";
        public const string More = "\uE91B";
        public const string Book = "\uE91C";
        public const string Info = "\uE91D";
        public const string Picture = "\uE91E";
        public const string Send = "\uE91F";
    }
}
