using System.Collections.Generic;
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    public enum FlowType
    {
        NoticeBoard
    }

    public class SampleCategory
    {
        public SampleCategory(string nameKey, string icon, List<Sample> samples)
        {
            NameKey = nameKey;
            Icon = icon;
            Samples = samples;
        }

        public string NameKey { get; }

        public string Name => Translator.Current[NameKey];

        public string Icon { get; }

        public List<Sample> Samples { get; }
    }

    /// <summary>
    /// Every screen a user opens from the home page or the main menu, by category.
    /// </summary>
    public static class SamplesCatalog
    {
        public const int HomeCategory = 0;
        public const int QuickLinksCategory = 1;
        public const int HrCategory = 2;

        public static List<SampleCategory> Categories { get; private set; }

        public static Dictionary<FlowType, SampleCategory> Flows { get; private set; }

        public static void Initialize()
        {
            Categories = new List<SampleCategory>
            {
                new SampleCategory("SampleListHome", GrialIconsFont.Home, new List<Sample>()),
                new SampleCategory("SampleListQuickLinks", GrialIconsFont.Link, new List<Sample>
                {
                    new Sample("PageTitleEmployeePortal", () => new EmployeePortalPage(), "PortalIcon"),
                    new Sample("PageTitleCompanyNews", () => new CompanyNewsPage(), "NewsIcon"),
                    new Sample("PageTitlePolicies", () => new PoliciesPage(), "PolicesIcon"),
                    new Sample("PageTitlePrivacyPolicy", () => new PrivacyPolicyPage()),
                    new Sample("PageTitleSupport", () => new SupportPage(), "SupportIcon"),
                    new Sample("PageTitleMail", () => new MailPage(), "MailIcon"),
                    new Sample("PageTitleOffice365", () => new Office365Page(), "Ofice365Icon"),
                    new Sample("PageTitleCRM", () => new CRMPage(), "CRMIcon"),
                    new Sample("PageTitleERP", () => new ERPPage(), "ERPIcon"),
                    new Sample("PageTitleMRP", () => new MRPPage()),
                    new Sample("PageTitleBSBIAnalytics", () => new BSBIAnalyticsPage(), "AnalyticIcon"),
                    new Sample("PageTitleLanronoSteelSite", () => new LanronoSteelSitePage(), "WebSiteIcon"),
                }),
                new SampleCategory("StringHRM", GrialIconsFont.Briefcase, new List<Sample>
                {
                }),
                new SampleCategory("SampleListArticles", GrialIconsFont.Article, new List<Sample>
                {
                }),
                new SampleCategory("SampleListNavigation", GrialIconsFont.List, new List<Sample>
                {
                }),
                new SampleCategory("SampleListDashboards", GrialIconsFont.Dashboard, new List<Sample>
                {
                }),
                new SampleCategory("SampleListEcommerce", GrialIconsFont.Cart, new List<Sample>
                {
                }),
                new SampleCategory("SampleListMovies", GrialIconsFont.Movie, new List<Sample>
                {
                }),
                new SampleCategory("SampleListChat", GrialIconsFont.Chat, new List<Sample>
                {
                }),
                new SampleCategory("SampleListWalkthroughs", GrialIconsFont.Walkthrough, new List<Sample>
                {
                }),
                new SampleCategory("SampleListLogin", GrialIconsFont.Account, new List<Sample>
                {
                }),
                new SampleCategory("SampleListForms", GrialIconsFont.Form, new List<Sample>
                {
                }),
                new SampleCategory("SampleListTabs", GrialIconsFont.Tab, new List<Sample>
                {
                }),
                new SampleCategory("SampleListDialogs", GrialIconsFont.Dialog, new List<Sample>
                {
                }),
                new SampleCategory("SampleListMore", GrialIconsFont.More, new List<Sample>
                {
                }),
            };
            Flows = new Dictionary<FlowType, SampleCategory>
            {
                [FlowType.NoticeBoard] = new SampleCategory("SampleListNoticeBoard", GrialIconsFont.Bell, new List<Sample>
                {
                }),
            };

            // The home page shows a tile for each category and flow.
            var home = Categories[HomeCategory].Samples;
            for (var id = HomeCategory + 1; id < Categories.Count; id++)
            {
                var categoryId = id;
                home.Add(new Sample(Categories[id].NameKey, () => new SamplesListPage(categoryId), icon: Categories[id].Icon));
            }
            foreach (var flow in Flows)
            {
                home.Add(new Sample(flow.Value.NameKey, () => new SamplesListPage(flow.Key), icon: flow.Value.Icon));
            }
        }

        /// <summary>
        /// Reads the samples' icons from the theme now merged, and their names in the current
        /// language.
        /// </summary>
        public static void InitializeData()
        {
            foreach (var category in Categories)
            {
                category.Samples.ForEach(sample => sample.Refresh());
            }
            foreach (var flow in Flows.Values)
            {
                flow.Samples.ForEach(sample => sample.Refresh());
            }
        }
    }
}
