// Stand-in for UXDivers.Grial (the UI kit is not served): scroll, animated-value and validator behaviors.
using System;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace UXDivers.Grial
{
    public class ScrollViewScrollBehavior : Behavior<ScrollView>
    {
        public static readonly BindableProperty AbsoluteScrollYProperty = Bp.Of<ScrollViewScrollBehavior, double>(nameof(AbsoluteScrollY));

        public double AbsoluteScrollY { get => (double)GetValue(AbsoluteScrollYProperty); private set => SetValue(AbsoluteScrollYProperty, value); }

        protected override void OnAttachedTo(ScrollView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.Scrolled += OnScrolled;
        }

        protected override void OnDetachingFrom(ScrollView bindable)
        {
            bindable.Scrolled -= OnScrolled;
            base.OnDetachingFrom(bindable);
        }

        private void OnScrolled(object sender, ScrolledEventArgs e) => AbsoluteScrollY = Math.Abs(e.ScrollY);
    }

    public enum EasingType
    {
        Linear,
        CubicOut,
        CubicInOut
    }

    // Sets a value of the element it is attached to from Progress (no animation is drawn).
    public abstract class AnimatedBaseBehavior : Behavior<VisualElement>
    {
        public static readonly BindableProperty ProgressProperty = Bp.Of<AnimatedBaseBehavior, double>(nameof(Progress), 0d, b => b.Update());

        public double Progress { get => (double)GetValue(ProgressProperty); set => SetValue(ProgressProperty, value); }

        protected VisualElement Target { get; private set; }

        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);
            Target = bindable;
            Update();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            Target = null;
            base.OnDetachingFrom(bindable);
        }

        protected abstract void Update();
    }

    // Maps Progress from [ProgressStart, ProgressEnd] to an eased fraction in [0, 1].
    public abstract class AnimatedIntervalBaseBehavior : AnimatedBaseBehavior
    {
        public static readonly BindableProperty ProgressStartProperty = Bp.Of<AnimatedIntervalBaseBehavior, double>(nameof(ProgressStart), 0d, b => b.Update());
        public static readonly BindableProperty ProgressEndProperty = Bp.Of<AnimatedIntervalBaseBehavior, double>(nameof(ProgressEnd), 1d, b => b.Update());
        public static readonly BindableProperty EasingProperty = Bp.Of<AnimatedIntervalBaseBehavior, EasingType>(nameof(Easing), EasingType.Linear, b => b.Update());

        public double ProgressStart { get => (double)GetValue(ProgressStartProperty); set => SetValue(ProgressStartProperty, value); }
        public double ProgressEnd { get => (double)GetValue(ProgressEndProperty); set => SetValue(ProgressEndProperty, value); }
        public EasingType Easing { get => (EasingType)GetValue(EasingProperty); set => SetValue(EasingProperty, value); }

        protected double Fraction
        {
            get
            {
                double span = ProgressEnd - ProgressStart;
                double t = span == 0 ? (Progress >= ProgressEnd ? 1 : 0) : Math.Min(1, Math.Max(0, (Progress - ProgressStart) / span));
                var easing = Easing == EasingType.CubicOut ? Xamarin.Forms.Easing.CubicOut : Easing == EasingType.CubicInOut ? Xamarin.Forms.Easing.CubicInOut : Xamarin.Forms.Easing.Linear;
                return easing.Ease(t);
            }
        }
    }

    public abstract class AnimatedDouble : AnimatedIntervalBaseBehavior
    {
        public static readonly BindableProperty StartProperty = Bp.Of<AnimatedDouble, double>(nameof(Start), 0d, b => b.Update());
        public static readonly BindableProperty EndProperty = Bp.Of<AnimatedDouble, double>(nameof(End), 1d, b => b.Update());
        public static readonly BindableProperty MultiplyValueProperty = Bp.Of<AnimatedDouble, double>(nameof(MultiplyValue), 1d, b => b.Update());

        public double Start { get => (double)GetValue(StartProperty); set => SetValue(StartProperty, value); }
        public double End { get => (double)GetValue(EndProperty); set => SetValue(EndProperty, value); }
        public double MultiplyValue { get => (double)GetValue(MultiplyValueProperty); set => SetValue(MultiplyValueProperty, value); }

        protected override void Update()
        {
            if (Target != null)
                Apply(Target, (Start + (End - Start) * Fraction) * MultiplyValue);
        }

        protected abstract void Apply(VisualElement target, double value);
    }

    public class AnimatedOpacity : AnimatedDouble
    {
        protected override void Apply(VisualElement target, double value) => target.Opacity = value;
    }

    public class AnimatedScale : AnimatedDouble
    {
        protected override void Apply(VisualElement target, double value) => target.Scale = value;
    }

    public class AnimatedTranslationY : AnimatedDouble
    {
        protected override void Apply(VisualElement target, double value) => target.TranslationY = value;
    }

    // Checks the Entry's text each time it changes; IsValid is true until the first check.
    public abstract class TextValidatorBehavior : Behavior<Entry>
    {
        public static readonly BindableProperty IsValidProperty = Bp.Of<TextValidatorBehavior, bool>(nameof(IsValid), true);

        private Entry entry;

        public bool IsValid { get => (bool)GetValue(IsValidProperty); private set => SetValue(IsValidProperty, value); }

        protected override void OnAttachedTo(Entry bindable)
        {
            base.OnAttachedTo(bindable);
            entry = bindable;
            bindable.TextChanged += OnTextChanged;
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnTextChanged;
            entry = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e) => Validate();

        protected void Validate()
        {
            if (entry != null)
                IsValid = Check(entry.Text ?? string.Empty);
        }

        protected abstract bool Check(string text);
    }

    public class EmailValidatorBehavior : TextValidatorBehavior
    {
        protected override bool Check(string text) => Regex.IsMatch(text, @"^[^@\s]+@[^@\s]+\.[^@\s]+$");
    }

    public class TextMatchValidatorBehavior : TextValidatorBehavior
    {
        public static readonly BindableProperty TextToMatchProperty = Bp.Of<TextMatchValidatorBehavior, string>(nameof(TextToMatch), null, b => b.Validate());

        public string TextToMatch { get => (string)GetValue(TextToMatchProperty); set => SetValue(TextToMatchProperty, value); }

        protected override bool Check(string text) => text == (TextToMatch ?? string.Empty);
    }
}
