using System;
using Xamarin.Forms;

namespace pelbeVo.CustControls
{
    /// <summary>
    /// A CarouselView that its Android renderer tells how far it has scrolled (in units) and when a
    /// scroll ends; at the end it settles on the item the scroll stopped at.
    /// </summary>
    public class ExtendedCarouselView : CarouselView
    {
        public double ScrollOffset { get; private set; }

        public void HandleScrollChange(double offset)
        {
            ScrollOffset = offset;
        }

        public void AndroidScrollEnd()
        {
            var horizontal = ItemsLayout.Orientation == ItemsLayoutOrientation.Horizontal;
            var itemSize = horizontal ? Width : Height;
            if (itemSize > 0)
            {
                Position = (int)Math.Round(ScrollOffset / itemSize);
            }
        }
    }
}
