// Stand-in for Xamanimation (the package is not served): nothing is drawn, so an animation sets its target's end values at once.
using System.Collections.Generic;
using Xamarin.Forms;

namespace Xamanimation
{
    public abstract class AnimationBase : BindableObject
    {
        public static readonly BindableProperty DurationProperty =
            BindableProperty.Create(nameof(Duration), typeof(string), typeof(AnimationBase));

        public string Duration
        {
            get => (string)GetValue(DurationProperty);
            set => SetValue(DurationProperty, value);
        }

        public VisualElement Target { get; set; }

        internal void Begin() => Apply();

        // Gives the target the values the animation ends with.
        protected abstract void Apply();
    }

    [ContentProperty(nameof(Animations))]
    public class StoryBoard : AnimationBase
    {
        public List<AnimationBase> Animations { get; } = new List<AnimationBase>();

        protected override void Apply()
        {
            foreach (var animation in Animations)
                animation.Begin();
        }
    }

    public class BeginAnimation : TriggerAction<VisualElement>
    {
        public AnimationBase Animation { get; set; }

        protected override void Invoke(VisualElement sender) => Animation?.Begin();
    }

    public class FadeInAnimation : AnimationBase
    {
        protected override void Apply() => Target.Opacity = 1;
    }

    public class FadeToAnimation : AnimationBase
    {
        public double Opacity { get; set; }

        protected override void Apply() => Target.Opacity = Opacity;
    }

    public class ScaleToAnimation : AnimationBase
    {
        public double Scale { get; set; }

        protected override void Apply() => Target.Scale = Scale;
    }

    public class RotateToAnimation : AnimationBase
    {
        public double Rotation { get; set; }

        protected override void Apply() => Target.Rotation = Rotation;
    }

    public class TranslateToAnimation : AnimationBase
    {
        public double TranslateY { get; set; }

        protected override void Apply() => Target.TranslationY = TranslateY;
    }

    // Swings the target in about its vertical axis: it ends facing front, fully shown.
    public class TurnstileInAnimation : AnimationBase
    {
        protected override void Apply()
        {
            Target.RotationY = 0;
            Target.Opacity = 1;
        }
    }

    // A beat swells the target and settles it back, so it ends as it began.
    public class HeartAnimation : AnimationBase
    {
        protected override void Apply()
        {
        }
    }
}
