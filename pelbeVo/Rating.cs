/*
 * Draws a star rating as label text, rebuilt whenever Max or Value changes.
 */
using System;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// Shows Value out of Max as filled and empty stars.
    /// </summary>
    public class Rating : Label
    {
        public static readonly BindableProperty MaxProperty =
            BindableProperty.Create(nameof(Max), typeof(double), typeof(Rating), 5d, propertyChanged: (b, o, n) => ((Rating)b).Update());

        public static readonly BindableProperty ValueProperty =
            BindableProperty.Create(nameof(Value), typeof(double), typeof(Rating), 0d, propertyChanged: (b, o, n) => ((Rating)b).Update());

        public Rating()
        {
            // The property callbacks fire only on a change, so the defaults need this call, which
            // shows five empty stars at first.
            Update();
        }

        public double Max
        {
            get => (double)GetValue(MaxProperty);
            set => SetValue(MaxProperty, value);
        }

        public double Value
        {
            get => (double)GetValue(ValueProperty);
            set => SetValue(ValueProperty, value);
        }

        void Update()
        {
            // Max is truncated and floored at zero, and Value is rounded to even and clamped. For
            // example, Max 5 and Value 3.6 give four full stars and one empty one, while Value 2.5
            // rounds to 2.
            int max = Math.Max((int)Max, 0), full = Math.Clamp((int)Math.Round(Value), 0, max);
            Text = new string('\u2605', full) + new string('\u2606', max - full);
        }
    }
}
