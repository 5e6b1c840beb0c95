/*
 * Builds the side menu. Each MainMenuEntry pairs a translator key and an icon with a factory for
 * its page. MainMenuViewModel holds the entries in a fixed order, and setting MainMenuSelectedItem
 * passes a freshly created page to the openPageAsRoot callback it was given. Entry names follow
 * culture changes through ObservableObject's culture event.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;

namespace pelbeVo
{
    public class MainMenuEntry : ObservableObject
    {
        /// <summary>
        /// base(true) subscribes the entry to culture changes, so OnCultureChanged below runs when
        /// the language switches.
        /// </summary>
        public MainMenuEntry(string nameKey, string icon, Func<Page> createPage) : base(true)
        {
            NameKey = nameKey;
            Icon = icon;
            CreatePage = createPage;
        }

        public string NameKey { get; }

        /// <summary>
        /// Looked up on each read, so the text always matches the current culture.
        /// </summary>
        public string Name => UXDivers.Grial.Translator.Current[NameKey];

        /// <summary>
        /// Raising the change for Name makes bound labels read it again in the new language.
        /// </summary>
        protected override void OnCultureChanged(CultureInfo culture) => OnPropertyChanged(nameof(Name));

        public string Icon { get; }

        /// <summary>
        /// A factory rather than a page, so each choice builds a new page instance.
        /// </summary>
        public Func<Page> CreatePage { get; }
    }

    public class MainMenuViewModel : ObservableObject
    {
        readonly Action<Page> _openPageAsRoot;

        public MainMenuViewModel(INavigation navigation, Action<Page> openPageAsRoot)
        {
            _openPageAsRoot = openPageAsRoot;
            // Order matters: the constructor below takes index 0 as the home page and the last
            // entry as the login page, so adding an entry after the login entry changes the start
            // page for signed-out users.
            MainMenuEntries = new List<MainMenuEntry>
            {
                new MainMenuEntry("SampleListHome", GrialIconsFont.Home, () => new SamplesListPage(SamplesCatalog.HomeCategory)),
                new MainMenuEntry("StringHRM", GrialIconsFont.Briefcase, () => new SamplesListPage(SamplesCatalog.HrCategory)),
                new MainMenuEntry("SampleListNoticeBoard", GrialIconsFont.Bell, () => new SamplesListPage(FlowType.NoticeBoard)),
                new MainMenuEntry("SampleListQuickLinks", GrialIconsFont.Link, () => new SamplesListPage(SamplesCatalog.QuickLinksCategory)),
                new MainMenuEntry("SampleListKnowledsgeBase", GrialIconsFont.Book, () => new KnowledgeBasePage()),
                new MainMenuEntry("PageTitleProfile", GrialIconsFont.Account, () => new ProfilePage()),
                new MainMenuEntry("PageTitleAbout", GrialIconsFont.Info, () => new RichAboutPage()),
                new MainMenuEntry("PageTitleLogin", GrialIconsFont.Account, () => new LoginPage()),
            };

            // The splash gives way to the home page, or to the login page while nobody is signed in.
            MainMenuSelectedItem = App.Employee == null ? MainMenuEntries[MainMenuEntries.Count - 1] : MainMenuEntries[0];
        }

        public List<MainMenuEntry> MainMenuEntries { get; }

        /// <summary>
        /// Choosing an entry shows its page as the new root, inside a NavigationPage. The choice is
        /// then cleared, so that choosing any entry, the last one too, opens its page again.
        /// </summary>
        public MainMenuEntry MainMenuSelectedItem
        {
            get => null;
            set
            {
                // A null value opens nothing but still raises the change.
                if (value != null)
                {
                    // CreatePage runs on every choice, so reopening an entry gives a fresh page.
                    _openPageAsRoot(new NavigationPage(value.CreatePage()));
                }
                OnPropertyChanged();
            }
        }
    }
}
