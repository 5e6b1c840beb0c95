// Stand-in for Xamarin.Forms.Platform.Android (Forms' Android platform is the host): the CarouselView renderer's members that pelbeVo.Droid's renderer uses; nothing is drawn, so nothing scrolls.
using System;
using Android.Content;

namespace Xamarin.Forms.Platform.Android
{
    public class ElementChangedEventArgs<TElement> : EventArgs where TElement : Element
    {
        public TElement NewElement { get; }
    }

    public class CarouselViewRenderer
    {
        public const int ScrollStateIdle = 0;

        public CarouselViewRenderer(Context context)
        {
        }

        public virtual void OnScrolled(int dx, int dy)
        {
        }

        public virtual void OnScrollStateChanged(int state)
        {
        }

        protected virtual void OnElementChanged(ElementChangedEventArgs<ItemsView> elementChangedEvent)
        {
        }

        protected virtual void ScrollTo(ScrollToRequestEventArgs args)
        {
        }

        public int ComputeHorizontalScrollOffset() => 0;

        public int ComputeVerticalScrollOffset() => 0;
    }
}
