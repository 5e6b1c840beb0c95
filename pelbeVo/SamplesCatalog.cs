/*
 * Builds the static catalog of screens. It holds a list of categories whose first entry, Home, is
 * filled last with one tile per other category and per flow, plus a dictionary of flows keyed by
 * FlowType. Each Sample keeps a factory, so a new page is built every time it is opened.
 * Initialize must run before InitializeData, which walks both collections to load each sample's
 * image icon and raise its name change. InitializeData has to run again whenever the theme or
 * language changes.
 */
using System.Collections.Generic;
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// Keys of Flows. A home tile for a flow builds SamplesListPage with its FlowType, where a
    /// category tile passes a category index instead.
    /// </summary>
    public enum FlowType
    {
        /// <summary>
        /// The one flow, and the one Flows entry that Initialize adds.
        /// </summary>
        NoticeBoard
    }

    /// <summary>
    /// A titled group of samples, used both for categories and for flows.
    /// </summary>
    public class SampleCategory
    {
        /// <summary>
        /// The list is kept as given, not copied, so Initialize can add the home tiles to the Home
        /// category's list after the category is built.
        /// </summary>
        public SampleCategory(string nameKey, string icon, List<Sample> samples)
        {
            NameKey = nameKey;
            Icon = icon;
            Samples = samples;
        }

        /// <summary>
        /// A translation key. The category's home tile reuses it as its own name key, so the tile
        /// shows the same translation as Name.
        /// </summary>
        public string NameKey { get; }

        /// <summary>
        /// Looked up in the current language on each read. Nothing in this class raises a change
        /// notification for it after a language switch.
        /// </summary>
        public string Name => Translator.Current[NameKey];

        /// <summary>
        /// A GrialIconsFont glyph, copied to the category's home tile.
        /// </summary>
        public string Icon { get; }

        public List<Sample> Samples { get; }
    }

    /// <summary>
    /// Every screen a user opens from the home page or the main menu, by category.
    /// </summary>
    public static class SamplesCatalog
    {
        /// <summary>
        /// These index into Categories and hold only while the list below keeps Home first, quick
        /// links second and the HRM group third.
        /// </summary>
        public const int HomeCategory = 0;
        public const int QuickLinksCategory = 1;
        public const int HrCategory = 2;

        /// <summary>
        /// Null until Initialize runs, then replaced rather than cleared on each call. Lists taken
        /// before a later call keep the old samples, which InitializeData no longer refreshes.
        /// </summary>
        public static List<SampleCategory> Categories { get; private set; }

        /// <summary>
        /// Same lifetime as Categories. The NoticeBoard flow gets a home tile but is not an entry
        /// of Categories and has no index constant.
        /// </summary>
        public static Dictionary<FlowType, SampleCategory> Flows { get; private set; }

        public static void Initialize()
        {
            // Sample arguments by position are the name key, the page factory and an optional
            // image icon key, and samples with no image key get a null ImageIcon on Refresh.
            // SampleSelected pushes samples marked isModal as modal pages, wrapping them in a
            // NavigationPage unless the page already is one. A PopupPage opens as a popup whatever
            // its flag. The waiting requests sample formats UserSettings.RequestCount each time
            // WaitingRequestCount is read. CustomActionSheet is the one page given its binding
            // context here.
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
                    new Sample("PageTitleVacationRequest", () => new VacationRequestPage(), "VacationIcon"),
                    new Sample("PageTitleMissionRequest", () => new MissionRequestPage(), "MissionIcon"),
                    new Sample("PageTitleOvertimeRequest", () => new OvertimeRequestPage(), "OverimeIcon"),
                    new Sample("PageTitlePermissionRequest", () => new PermissionRequestPage(), "PermissionIcon"),
                    new Sample("PageTitleChangingShiftRequest", () => new ChangingShiftRequestPage()),
                    new Sample("PageTitlePenaltiesRequest", () => new PenaltiesRequestPage()),
                    new Sample("PageTitleEmployeeRequests", () => new EmployeeRequestsPage(), "MyRequestIcon"),
                    new Sample("PageTitleWaitingRequests", () => new WaitingRequestsPage(), imageIconKey: "WaitingRequestIcon", waitingRequestCount: () => UserSettings.RequestCount.ToString()),
                    new Sample("PageTitleMyVacationsBalance", () => new VacationBalancePage(), "BalanceIcon"),
                    new Sample("PageTitleTimesheet", () => new TimesheetPage()),
                    new Sample("PageTitleWaitingEvaluation", () => new WaitingHSERequestsPage()),
                }),
                new SampleCategory("SampleListArticles", GrialIconsFont.Article, new List<Sample>
                {
                    new Sample("PageTitleArticlesList", () => new ArticlesListPage()),
                    new Sample("PageTitleArticlesFeed", () => new ArticlesFeedPage()),
                    new Sample("PageTitleArticlesListVariant", () => new ArticlesListVariantPage()),
                    new Sample("PageTitleArticlesBrowser", () => new ArticlesBrowserPage()),
                    new Sample("PageTitleCardArticle", () => new CardArticlePage()),
                    new Sample("PageTitleCurvedHeaderArticle", () => new CurvedHeaderArticlePage()),
                    new Sample("PageTitleParallaxHeaderArticle", () => new ParallaxHeaderArticlePage()),
                }),
                new SampleCategory("SampleListNavigation", GrialIconsFont.List, new List<Sample>
                {
                    new Sample("PageTitleNavigationFlatList", () => new NavigationFlatListPage()),
                    new Sample("PageTitleNavigationListWithIcons", () => new NavigationListWithIconsPage()),
                    new Sample("PageTitleNavigationListWithImages", () => new NavigationListWithImagesPage()),
                    new Sample("PageTitleNavigationCardsList", () => new NavigationCardsListPage()),
                    new Sample("PageTitleNavigationCardsDescriptionList", () => new NavigationCardsDescriptionListPage()),
                }),
                new SampleCategory("SampleListDashboards", GrialIconsFont.Dashboard, new List<Sample>
                {
                    new Sample("PageTitleDashboardCards", () => new DashboardCardsPage()),
                    new Sample("PageTitleDashboardMultipleTiles", () => new DashboardMultipleTilesPage()),
                    new Sample("PageTitleFlatDashboard", () => new FlatDashboardPage()),
                    new Sample("PageTitleIconsDashboard", () => new IconsDashboardPage()),
                    new Sample("PageTitleImagesDashboard", () => new ImagesDashboardPage()),
                    new Sample("PageTitlePerformanceDashboardMain", () => new PerformanceDashboardMainPage()),
                    new Sample("PageTitleTaskBrowser", () => new TaskBrowserPage()),
                    new Sample("PageTitleTaskOverview", () => new TaskOverviewPage()),
                    new Sample("PageTitleDocumentTimeline", () => new DocumentTimelinePage()),
                }),
                new SampleCategory("SampleListEcommerce", GrialIconsFont.Cart, new List<Sample>
                {
                    new Sample("PageTitleEcommerceMain", () => new EcommerceMainPage()),
                    new Sample("PageTitleProductsCatalog", () => new ProductsCatalogPage()),
                    new Sample("PageTitleProductsGrid", () => new ProductsGridPage()),
                    new Sample("PageTitleProductsGridVariant", () => new ProductsGridVariantPage()),
                    new Sample("PageTitleProductOrder", () => new ProductOrderPage()),
                    new Sample("PageTitleOrderConfirmation", () => new OrderConfirmationPage()),
                    new Sample("PageTitleShippingDetail", () => new ShippingDetailPage()),
                }),
                new SampleCategory("SampleListMovies", GrialIconsFont.Movie, new List<Sample>
                {
                    new Sample("PageTitleMoviesMain", () => new MoviesNavigationPage(new MoviesMainPage()), isModal: true),
                }),
                new SampleCategory("SampleListChat", GrialIconsFont.Chat, new List<Sample>
                {
                    new Sample("PageTitleChatMessagesList", () => new ChatMessagesListPage()),
                    new Sample("PageTitleChatTimeline", () => new ChatTimelinePage()),
                }),
                new SampleCategory("SampleListWalkthroughs", GrialIconsFont.Walkthrough, new List<Sample>
                {
                    new Sample("PageTitleWalkthrough", () => new WalkthroughPage(), isModal: true),
                    new Sample("PageTitleWalkthroughFlat", () => new WalkthroughFlatPage(), isModal: true),
                    new Sample("PageTitleWalkthroughGradient", () => new WalkthroughGradientPage(), isModal: true),
                    new Sample("PageTitleWalkthroughIllustration", () => new WalkthroughIllustrationPage(), isModal: true),
                    new Sample("PageTitleWalkthroughImage", () => new WalkthroughImagePage(), isModal: true),
                    new Sample("PageTitleWalkthroughMinimal", () => new WalkthroughMinimalPage(), isModal: true),
                    new Sample("PageTitleWalkthroughVariant", () => new WalkthroughVariantPage(), isModal: true),
                    new Sample("PageTitleWelcome", () => new WelcomePage(), isModal: true),
                    new Sample("PageTitleWelcomeStarter", () => new WelcomeStarterPage()),
                }),
                new SampleCategory("SampleListLogin", GrialIconsFont.Account, new List<Sample>
                {
                    new Sample("PageTitleFullBackgroundLogin", () => new FullBackgroundLoginPage(), isModal: true),
                    new Sample("PageTitleFullBackgroundSignup", () => new FullBackgroundSignupPage(), isModal: true),
                    new Sample("PageTitleSignUp", () => new SignUpPage(), isModal: true),
                    new Sample("PageTitleSimpleSignUp", () => new SimpleSignUpPage(), isModal: true),
                    new Sample("PageTitleTabbedLogin", () => new TabbedLoginPage(), isModal: true),
                }),
                new SampleCategory("SampleListForms", GrialIconsFont.Form, new List<Sample>
                {
                    new Sample("PageTitleEmployeeForm", () => new EmployeeFormPage()),
                    new Sample("PageTitleOrganizationForm", () => new OrganizationFormPage()),
                    new Sample("PageTitleSettings", () => new SettingsPage()),
                    new Sample("PageTitleCustomSettings", () => new CustomSettingsPage()),
                }),
                new SampleCategory("SampleListTabs", GrialIconsFont.Tab, new List<Sample>
                {
                    new Sample("PageTitleTabControlAndroidSample", () => new TabControlAndroidSamplePage()),
                    new Sample("PageTitleTabControliOSSample", () => new TabControliOSSamplePage()),
                    new Sample("PageTitleTabControlCustomSample", () => new TabControlCustomSamplePage()),
                    new Sample("PageTitleTab", () => new TabPage()),
                }),
                new SampleCategory("SampleListDialogs", GrialIconsFont.Dialog, new List<Sample>
                {
                    new Sample("PageTitleSimpleDialog", () => new SimpleDialog()),
                    new Sample("PageTitleSimpleDialogNoTitle", () => new SimpleDialogNoTitle("pelbeVo", "Your request has been submitted successfully!")),
                    new Sample("PageTitleSimpleDialogNoTitleInverse", () => new SimpleDialogNoTitleInverse("pelbeVo", "Your request has been submitted successfully!")),
                    new Sample("PageTitleCustomActionSheet", () => new CustomActionSheet { BindingContext = new CustomActionSheetViewModel() }),
                }),
                new SampleCategory("SampleListMore", GrialIconsFont.More, new List<Sample>
                {
                    new Sample("PageTitleGenericAbout", () => new GenericAboutPage()),
                    new Sample("PageTitleEmptyState", () => new EmptyStatePage()),
                    new Sample("PageTitleThemeOverview", () => new ThemeOverviewPage()),
                    new Sample("PageTitleResponsiveHelpers", () => new ResponsiveHelpersPage()),
                }),
            };
            // Flows are kept apart from Categories, so the category loop below does not reach
            // them. The push notifications sample carries IsAvailable, which reads
            // UserSettings.IsPushNotifAllowed on each check, so its listing follows the setting
            // without a rebuild.
            Flows = new Dictionary<FlowType, SampleCategory>
            {
                [FlowType.NoticeBoard] = new SampleCategory("SampleListNoticeBoard", GrialIconsFont.Bell, new List<Sample>
                {
                    new Sample("PageTitleNotifications", () => new NotificationListPage(), "NotificationIcon"),
                    new Sample("PageTitlePushNotifications", () => new PushNotificationPage(), "PushNotificationIcon") { IsAvailable = () => UserSettings.IsPushNotifAllowed },
                }),
            };

            // The home page shows a tile for each category and flow.
            var home = Categories[HomeCategory].Samples;
            // Starts after Home so that Home gets no tile of its own. With the fifteen categories
            // above, ids 1 to 14 give fourteen tiles, and the one flow then makes fifteen.
            for (var id = HomeCategory + 1; id < Categories.Count; id++)
            {
                // A copy per iteration is needed because the for loop shares one id across all
                // iterations. Lambdas capturing id would all see its final value, 15, and build
                // SamplesListPage(15), one past the last category.
                var categoryId = id;
                // Home tiles pass a glyph through icon and no image key, so Refresh leaves their
                // ImageIcon null. The list page is built only when the tile is opened.
                home.Add(new Sample(Categories[id].NameKey, () => new SamplesListPage(categoryId), icon: Categories[id].Icon));
            }
            // A foreach variable is fresh on each iteration, so capturing flow in the lambda needs
            // no copy.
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
            // Throws NullReferenceException if Initialize has not run, since Categories and Flows
            // are still null then.
            foreach (var category in Categories)
            {
                // Refresh looks up each image key in the current theme, so calling this after a
                // theme dictionary is swapped in picks up that theme's icons. It also raises Name,
                // so bindings read the current language.
                category.Samples.ForEach(sample => sample.Refresh());
            }
            // Flow samples sit outside Categories, so they are refreshed here. Their home tiles
            // belong to Home and were already refreshed in the loop above.
            foreach (var flow in Flows.Values)
            {
                flow.Samples.ForEach(sample => sample.Refresh());
            }
        }
    }
}
