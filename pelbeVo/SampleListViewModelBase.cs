/*
 * Base of the sample list screens. Subclasses set Title, Icon, IsHomePage and Samples.
 * SampleSelected opens a chosen sample through the navigation given to the constructor, building a
 * new page on each call.
 */
using System.Collections.Generic;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    public abstract class SampleListViewModelBase : ObservableObject
    {
        readonly INavigation _navigation;

        protected SampleListViewModelBase(INavigation navigation)
        {
            _navigation = navigation;
        }

        public string Title { get; protected set; }

        public string Icon { get; protected set; }

        public bool IsHomePage { get; protected set; }

        public IList<Sample> Samples { get; protected set; }

        /// <summary>
        /// Opens the sample's page: a popup over the app, a modal page, or a page pushed here.
        /// </summary>
        public async void SampleSelected(Sample sample)
        {
            var page = sample.CreatePage();
            // Checked first, so a popup page opens through the popup service even when the sample
            // is marked modal.
            if (page is PopupPage popup)
            {
                await PopupNavigation.Instance.PushAsync(popup);
            }
            else if (sample.IsModal)
            {
                // A modal page gets its own NavigationPage, and so its own stack, unless it
                // already is one.
                await _navigation.PushModalAsync(page is NavigationPage ? page : new NavigationPage(page));
            }
            else
            {
                await _navigation.PushAsync(page);
            }
        }
    }
}
