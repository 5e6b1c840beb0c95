using System.Globalization;
using System.Linq;
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// Switches the app between its left-to-right and right-to-left languages.
    /// </summary>
    public static class RtlSwapHelper
    {
        static Page _mainPage;

        public static void Initialize(Page mainPage)
        {
            _mainPage = mainPage;
            ApplyLayoutDirection();
        }

        /// <summary>
        /// Changes to the first of the app's cultures written the other way, then lays the app
        /// out in its direction.
        /// </summary>
        public static void SwapDirection()
        {
            var direction = CultureSettings.LayoutDirectionService.LayoutDirection;
            CultureSettings.CultureService.CurrentCulture = CultureSettings.Cultures
                .Select(name => new CultureInfo(name))
                .First(culture => CultureSettings.LayoutDirectionService.ReadCultureLayoutDirection(culture) != direction);
            ApplyLayoutDirection();
            SamplesCatalog.InitializeData();

            // Pages with an address per language load the one of the new language; the list pages
            // are built again, so that each reads the new language and has the swap item of its
            // direction (the static item is the one of the page built last).
            var navigation = ((FlyoutPage)_mainPage).Detail.Navigation;
            foreach (var page in navigation.NavigationStack.ToList())
            {
                (page as LanronoSteelSitePage)?.SwapDirection();
                (page as Office365Page)?.SwapDirection();
                if (page is SamplesListPage)
                {
                    navigation.InsertPageBefore(page.BindingContext is SamplesFlowViewModel flow ? new SamplesListPage(flow.FlowType) : new SamplesListPage(((SamplesCategoryViewModel)page.BindingContext).CategoryId), page);
                    navigation.RemovePage(page);
                }
            }
        }

        static void ApplyLayoutDirection()
        {
            var isRtl = CultureSettings.LayoutDirectionService.LayoutDirection == LayoutDirection.RightToLeft;
            var dictionaries = Application.Current.Resources.MergedDictionaries;
            var current = dictionaries.FirstOrDefault(dictionary => dictionary is LTRTheme || dictionary is RTLTheme);
            if (current != null)
            {
                dictionaries.Remove(current);
            }
            dictionaries.Add(isRtl ? (ResourceDictionary)new RTLTheme() : new LTRTheme());
            _mainPage.FlowDirection = isRtl ? FlowDirection.RightToLeft : FlowDirection.LeftToRight;
        }
    }
}
