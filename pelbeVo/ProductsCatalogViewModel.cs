using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The products of a product list page; the page's name selects its data (null: the catalog).
    /// </summary>
    public class ProductsCatalogViewModel
    {
        public ProductsCatalogViewModel(string page)
        {
            SampleData.Load(this, page);
        }

        public List<ProductData> List { get; set; }
    }
}
