/*
 * Builds the main menu page from compiled XAML and binds it to a MainMenuViewModel, which gets the
 * page's Navigation and the callback that opens a page as root.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuPage : ContentPage
    {
        /// <summary>
        /// Define action to navigate to another root page
        /// </summary>
        public static Action<Page> _OpenPageAsRoot;

        public MainMenuPage(Action<Page> openPageAsRoot)
        {
            InitializeComponent();

            // The field is static, so each new page overwrites the callback for every instance.
            _OpenPageAsRoot = openPageAsRoot;

            BindingContext = new MainMenuViewModel(Navigation, openPageAsRoot);
        }
    }
}
