/*
 * Builds the sample list for one catalog category. The constructor copies the category's name,
 * icon and samples from SamplesCatalog.Categories and marks the list as the home page when the id
 * equals SamplesCatalog.HomeCategory.
 */
using System.Linq;
using Xamarin.Forms;

namespace pelbeVo
{
    public class SamplesCategoryViewModel : SampleListViewModelBase
    {
        public SamplesCategoryViewModel(INavigation navigation, int categoryId) : base(navigation)
        {
            CategoryId = categoryId;
            var category = SamplesCatalog.Categories[categoryId];
            Title = category.Name;
            Icon = category.Icon;
            IsHomePage = categoryId == SamplesCatalog.HomeCategory;
            Samples = category.Samples.ToList();
        }

        public int CategoryId { get; }
    }
}
