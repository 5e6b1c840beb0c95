using System.Collections.Generic;

namespace pelbeVo
{
    /// <summary>
    /// The shop's home: a banner and the products of each category.
    /// </summary>
    public class EcommerceMainViewModel
    {
        public EcommerceMainViewModel()
        {
            SampleData.Load(this);
        }

        public string Banner { get; set; }

        public List<Category> Categories { get; set; }

        public class Category
        {
            public string Name { get; set; }

            public List<ProductData> Content { get; set; }
        }
    }
}
