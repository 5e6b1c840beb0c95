// Stand-in for Lottie.Forms (the package is not served): the animation file is a blank placeholder, so Play() ends at once.
using System;
using Xamarin.Forms;

namespace Lottie.Forms
{
    public class AnimationView : View
    {
        public bool AutoPlay { get; set; }

        public string Animation { get; set; }

        public double Speed { get; set; }

        public string ImageAssetsFolder { get; set; }

        public event EventHandler OnFinish;

        public void Play() => Device.BeginInvokeOnMainThread(() => OnFinish?.Invoke(this, EventArgs.Empty));
    }
}
