using Xamanimation;

namespace pelbeVo
{
    /// <summary>
    /// Puts its Target back at once to the given opacity, scale, translation and rotation.
    /// </summary>
    public class Reset : AnimationBase
    {
        public double Opacity { get; set; } = 1;

        public double Scale { get; set; } = 1;

        public double TranslateX { get; set; }

        public double TranslateY { get; set; }

        public double Rotation { get; set; }

        protected override void Apply()
        {
            Target.Opacity = Opacity;
            Target.Scale = Scale;
            Target.TranslationX = TranslateX;
            Target.TranslationY = TranslateY;
            Target.Rotation = Rotation;
        }
    }
}
