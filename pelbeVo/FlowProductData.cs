/*
 * Plain product data for the order flow; the nested Swatch and Review classes hold a colour option
 * and a customer review.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A product of the order flow: detail, order confirmation and checkout.
    /// </summary>
    public class FlowProductData
    {
        public string Name { get; set; }

        public string Manufacturer { get; set; }

        public string Description { get; set; }

        public string Image { get; set; }

        public double Price { get; set; }

        public bool IsNew { get; set; }

        /// <summary>
        /// Get-only and filled when the object is built, so each product offers quantities 1 to 5
        /// unless code changes the list itself.
        /// </summary>
        public List<int> Quantities { get; } = new List<int> { 1, 2, 3, 4, 5 };

        public List<Swatch> Colors { get; set; }

        public List<Review> Reviews { get; set; }

        public List<FlowProductData> RelatedProducts { get; set; }

        public class Swatch
        {
            public string Hex { get; set; }

            /// <summary>
            /// Parsed from Hex on every read; a Hex of "#FF0000", for example, gives red.
            /// </summary>
            public Color Color => Color.FromHex(Hex);
        }

        public class Review
        {
            public string Title { get; set; }

            public string Reviewer { get; set; }

            public int RatingValue { get; set; }

            public string Date { get; set; }

            public string Comment { get; set; }
        }
    }
}
