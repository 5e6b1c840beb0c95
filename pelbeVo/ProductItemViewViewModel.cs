using System.Linq;

namespace pelbeVo
{
    /// <summary>
    /// One product of a product list, found by its id in the list of the page named (null: the
    /// catalog); without an id, the list's first product.
    /// </summary>
    public class ProductItemViewViewModel : ObservableObject
    {
        bool _isFavorite;

        public ProductItemViewViewModel(int? productId, string page)
        {
            var list = new ProductsCatalogViewModel(page).List;
            Product = list.FirstOrDefault(p => p.Id == productId) ?? list[0];
        }

        public ProductData Product { get; }

        public bool IsFavorite
        {
            get => _isFavorite;
            set => SetProperty(ref _isFavorite, value);
        }
    }
}
