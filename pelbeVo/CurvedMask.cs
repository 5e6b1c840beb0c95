using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The curved lower edge of a header, filled with MaskColor.
    /// </summary>
    public class CurvedMask : BoxView
    {
        public static readonly BindableProperty MaskColorProperty =
            BindableProperty.Create(nameof(MaskColor), typeof(Color), typeof(CurvedMask), Color.Default,
                propertyChanged: (bindable, oldValue, newValue) => ((CurvedMask)bindable).Color = (Color)newValue);

        public Color MaskColor
        {
            get => (Color)GetValue(MaskColorProperty);
            set => SetValue(MaskColorProperty, value);
        }
    }
}
