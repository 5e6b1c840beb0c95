// Stand-in for UXDivers.Grial (the UI kit is not served): value converters and BoolMemberTemplateSelector.
using System;
using System.Globalization;
using Xamarin.Forms;

namespace UXDivers.Grial
{
    // Compares the bound number (with Threshold where the test uses one) and gives TrueValue or FalseValue.
    public abstract class NumberTestConverter<T> : IValueConverter
    {
        public T TrueValue { get; set; }
        public T FalseValue { get; set; }
        public double Threshold { get; set; }

        protected abstract bool Test(double value);

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Test(System.Convert.ToDouble(value, CultureInfo.InvariantCulture)) ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class GreaterThanConverter<T> : NumberTestConverter<T>
    {
        protected override bool Test(double value) => value > Threshold;
    }

    public class GreaterThanOrEqualConverter<T> : NumberTestConverter<T>
    {
        protected override bool Test(double value) => value >= Threshold;
    }

    public class GreaterThanZeroConverter<T> : NumberTestConverter<T>
    {
        protected override bool Test(double value) => value > 0;
    }

    public class LessThanZeroConverter<T> : NumberTestConverter<T>
    {
        protected override bool Test(double value) => value < 0;
    }

    public class GreaterThanOrEqualConverter : GreaterThanOrEqualConverter<bool>
    {
        public GreaterThanOrEqualConverter()
        {
            TrueValue = true;
        }
    }

    public class LessThanConverter : NumberTestConverter<bool>
    {
        public LessThanConverter()
        {
            TrueValue = true;
        }

        protected override bool Test(double value) => value < Threshold;
    }

    public class BooleanToObjectConverter<T> : IValueConverter
    {
        public T TrueValue { get; set; }
        public T FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b && b ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    public class ToUpperConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().ToUpper(culture ?? CultureInfo.CurrentCulture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    // Picks TrueDataTemplate or FalseDataTemplate by the bool property MemberName of the item.
    public class BoolMemberTemplateSelector : DataTemplateSelector
    {
        public string MemberName { get; set; }
        public DataTemplate TrueDataTemplate { get; set; }
        public DataTemplate FalseDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return item?.GetType().GetProperty(MemberName)?.GetValue(item) is bool value && value ? TrueDataTemplate : FalseDataTemplate;
        }
    }
}
