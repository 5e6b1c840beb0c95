/*
 * Builds the Xamarin.Forms item templates for the product detail page: reviews come wrapped in a
 * ViewCell, while product cards are bare views.
 */
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class ProductDetailPage : ContentPage
    {
        DataTemplate LoadReviewItemTemplate()
        {
            // The factory lambda runs per created item, so each item gets its own view instance.
            return new DataTemplate(() => new ViewCell
            {
                View = new ReviewItemTemplate()
            });
        }

        DataTemplate LoadProductCardItemTemplate()
        {
            return new DataTemplate(() => new ProductCardItemTemplate());
        }
    }
}
