namespace pelbeVo
{
    /// <summary>
    /// Glyphs of the icon font (IconsFontFamily) that the layout direction themes pick by name.
    /// </summary>
    public static class GrialIconsFont
    {
        public const string ChevronLeft = "\uE900";
        public const string ChevronRight = "\uE901";
        public const string ShapeArrowLeft = "\uE902";
        public const string ShapeArrowRight = "\uE903";
        public const string Home = "\uE904";
        public const string Briefcase = "\uE905";
        public const string Bell = "\uE906";
        public const string Link = "\uE907";
        public const string Close = "\uE908";
    }
}
