/*
 * Android renderer that reports carousel scrolling to the shared ExtendedCarouselView.
 * OnElementChanged stores the view, and OnScrolled sends it the scroll offset converted from
 * pixels to density-independent units. OnScrollStateChanged tells it when scrolling comes to rest
 * so it can settle its position. Scroll requests are dropped while the carousel has no current
 * item.
 */
using Android.Content;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using ExtendedCarouselView = pelbeVo.CustControls.ExtendedCarouselView;

namespace pelbeVo.Droid.Renderers
{
    public class ExtendedCarouselViewRenderer : CarouselViewRenderer
{
        /// <summary>
        /// Set in OnElementChanged; the scroll callbacks use it without a null check, so they
        /// expect the element to be an ExtendedCarouselView.
        /// </summary>
        private ExtendedCarouselView _carousel;

        public
            ExtendedCarouselViewRenderer(
                Context context)
            : base(context)
        {
        }

        public override
            void
            OnScrolled(
                int dx,
                int dy)
        {
            base.OnScrolled(dx, dy);

            var
                orientedOffsetInPixels =
                _carousel.ItemsLayout.Orientation == ItemsLayoutOrientation.Horizontal
                    ? ComputeHorizontalScrollOffset()
                    : ComputeVerticalScrollOffset();

            // Example: 720 pixels at density 2.0 gives 360, the same units as the view's Width and
            // Height.
            var orientedOffsetInDp = orientedOffsetInPixels / Xamarin.Essentials.DeviceDisplay.MainDisplayInfo.Density;

            _carousel.HandleScrollChange(orientedOffsetInDp);
        }

        public override
            void
            OnScrollStateChanged(
                int state)
        {
            base.OnScrollStateChanged(state);

            if (state == ScrollStateIdle)
            {
                    _carousel.AndroidScrollEnd();
            }
           
        }

        protected override
            void
            OnElementChanged(
                ElementChangedEventArgs<ItemsView> elementChangedEvent)
        {
            base.OnElementChanged(elementChangedEvent);

            _carousel = elementChangedEvent.NewElement as ExtendedCarouselView;
        }

        protected override
            void
            ScrollTo(
                ScrollToRequestEventArgs
                    args)
        {
            // Since HandleScrollChange doesn't handle null items (when the carousel is empty so the visible item is the placeholder)
            // prevent ScrollTo if CurrentItem is null so we don't try to handle scroll event when items are null.
            if (_carousel.CurrentItem != null)
            {
                base.ScrollTo(args);
            }
        }
    }
}
