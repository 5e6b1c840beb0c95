// Stand-in for UXDivers.Grial (the UI kit is not served): attached properties (stored values only) and gradients.
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace UXDivers.Grial
{
    [Flags]
    public enum IOSSafeArea
    {
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8,
        All = Top | Bottom | Left | Right
    }

    // A Get method is kept only where XamlC needs one (a value set on an element of a compiled page).
    public static class Effects
    {
        public static readonly BindableProperty ApplyIOSSafeAreaAsPaddingProperty = Bp.Attached<IOSSafeArea>(typeof(Effects), "ApplyIOSSafeAreaAsPadding");
        public static readonly BindableProperty IgnoreIOSSafeAreaOnScrollViewProperty = Bp.Attached<IOSSafeArea>(typeof(Effects), "IgnoreIOSSafeAreaOnScrollView");
        public static readonly BindableProperty IOSSafeAreaBottomSizeProperty = Bp.Attached<double?>(typeof(Effects), "IOSSafeAreaBottomSize");
        public static readonly BindableProperty CornerRadiusProperty = Bp.Attached<double>(typeof(Effects), "CornerRadius");
        public static readonly BindableProperty BackgroundGradientProperty = Bp.Attached<Gradient>(typeof(Effects), "BackgroundGradient");

        public static IOSSafeArea GetApplyIOSSafeAreaAsPadding(BindableObject view) => (IOSSafeArea)view.GetValue(ApplyIOSSafeAreaAsPaddingProperty);
        public static IOSSafeArea GetIgnoreIOSSafeAreaOnScrollView(BindableObject view) => (IOSSafeArea)view.GetValue(IgnoreIOSSafeAreaOnScrollViewProperty);
        public static double? GetIOSSafeAreaBottomSize(BindableObject view) => (double?)view.GetValue(IOSSafeAreaBottomSizeProperty);
        public static double GetCornerRadius(BindableObject view) => (double)view.GetValue(CornerRadiusProperty);
        public static Gradient GetBackgroundGradient(BindableObject view) => (Gradient)view.GetValue(BackgroundGradientProperty);
    }

    public enum BorderStyle
    {
        None,
        RoundRect,
        // DarkTheme.xaml names this one; the other themes say RoundRect.
        Rounded
    }

    public static class EntryProperties
    {
        public static readonly BindableProperty BorderStyleProperty = Bp.Attached<BorderStyle>(typeof(EntryProperties), "BorderStyle");
        public static readonly BindableProperty BorderCornerRadiusProperty = Bp.Attached<float>(typeof(EntryProperties), "BorderCornerRadius");
        public static readonly BindableProperty HorizontalPaddingProperty = Bp.Attached<float>(typeof(EntryProperties), "HorizontalPadding");
        public static readonly BindableProperty BorderColorProperty = Bp.Attached<Color>(typeof(EntryProperties), "BorderColor");
        public static readonly BindableProperty PlaceholderColorProperty = Bp.Attached<Color>(typeof(EntryProperties), "PlaceholderColor");

        public static BorderStyle GetBorderStyle(BindableObject view) => (BorderStyle)view.GetValue(BorderStyleProperty);
        public static float GetBorderCornerRadius(BindableObject view) => (float)view.GetValue(BorderCornerRadiusProperty);
        public static Color GetBorderColor(BindableObject view) => (Color)view.GetValue(BorderColorProperty);
    }

    public static class EditorProperties
    {
        public static readonly BindableProperty BorderStyleProperty = Bp.Attached<BorderStyle>(typeof(EditorProperties), "BorderStyle");
        public static readonly BindableProperty BorderCornerRadiusProperty = Bp.Attached<float>(typeof(EditorProperties), "BorderCornerRadius");
        public static readonly BindableProperty HorizontalPaddingProperty = Bp.Attached<float>(typeof(EditorProperties), "HorizontalPadding");
        public static readonly BindableProperty HorizontalTextAlignmentProperty = Bp.Attached<TextAlignment>(typeof(EditorProperties), "HorizontalTextAlignment");
        public static readonly BindableProperty BorderColorProperty = Bp.Attached<Color>(typeof(EditorProperties), "BorderColor");
        public static readonly BindableProperty PlaceholderProperty = Bp.Attached<string>(typeof(EditorProperties), "Placeholder");

        public static BorderStyle GetBorderStyle(BindableObject view) => (BorderStyle)view.GetValue(BorderStyleProperty);
        public static float GetHorizontalPadding(BindableObject view) => (float)view.GetValue(HorizontalPaddingProperty);
        public static TextAlignment GetHorizontalTextAlignment(BindableObject view) => (TextAlignment)view.GetValue(HorizontalTextAlignmentProperty);
    }

    public static class PickerProperties
    {
        public static readonly BindableProperty BorderStyleProperty = Bp.Attached<BorderStyle>(typeof(PickerProperties), "BorderStyle");
        public static readonly BindableProperty BorderCornerRadiusProperty = Bp.Attached<float>(typeof(PickerProperties), "BorderCornerRadius");
        public static readonly BindableProperty HorizontalPaddingProperty = Bp.Attached<float>(typeof(PickerProperties), "HorizontalPadding");
        public static readonly BindableProperty HorizontalTextAlignmentProperty = Bp.Attached<TextAlignment>(typeof(PickerProperties), "HorizontalTextAlignment");

        public static BorderStyle GetBorderStyle(BindableObject view) => (BorderStyle)view.GetValue(BorderStyleProperty);
        public static TextAlignment GetHorizontalTextAlignment(BindableObject view) => (TextAlignment)view.GetValue(HorizontalTextAlignmentProperty);
    }

    public enum RtlMirrorBehavior
    {
        None,
        Mirror
    }

    public static class Rtl
    {
        public static readonly BindableProperty MirrorProperty = Bp.Attached<bool>(typeof(Rtl), "Mirror");
        public static readonly BindableProperty MirrorBehaviorProperty = Bp.Attached<RtlMirrorBehavior>(typeof(Rtl), "MirrorBehavior");
    }

    public static class GrialNavigationPage
    {
        public static readonly BindableProperty IsBarTransparentProperty = Bp.Attached<bool>(typeof(GrialNavigationPage), "IsBarTransparent");
        public static readonly BindableProperty BarBackgroundHeightProperty = Bp.Attached<double>(typeof(GrialNavigationPage), "BarBackgroundHeight");

        public static bool GetIsBarTransparent(BindableObject page) => (bool)page.GetValue(IsBarTransparentProperty);
        public static double GetBarBackgroundHeight(BindableObject page) => (double)page.GetValue(BarBackgroundHeightProperty);
    }

    [ContentProperty(nameof(Colors))]
    public abstract class Gradient
    {
        public IList<GradientColor> Colors { get; } = new List<GradientColor>();
    }

    public class LinearGradient : Gradient
    {
        public double Angle { get; set; }
    }

    public enum RadiusType
    {
        Absolute
    }

    public class RadialGradient : Gradient
    {
        public double Radius { get; set; }
        public RadiusType RadiusType { get; set; }
        public double CenterX { get; set; }
        public double CenterY { get; set; }
    }

    public class GradientColor
    {
        public Color Color { get; set; }
        public double Opacity { get; set; } = 1;
        public double Position { get; set; }
    }
}
