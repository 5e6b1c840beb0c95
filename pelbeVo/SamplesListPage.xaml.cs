/*
 * A Xamarin.Forms page lists samples either for a category id or for a flow type, binding to the
 * matching view model and forwarding tapped samples to its SampleSelected. The back button is
 * intercepted: the first press shows a confirmation dialog, and only after "Yes" does a later
 * press go through. Each appearance reapplies the light or dark theme, reloads catalog data,
 * refreshes the badge count and rebuilds some view models. A static toolbar item, replaced by
 * every new page, swaps the layout direction.
 */
using FFImageLoading.Forms;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using UXDivers.Grial;
using Xamarin.Forms;

namespace pelbeVo
{
    public partial class SamplesListPage : ContentPage
    {
        FlowType _flowType;
        int _categoryId;
        /// <summary>
        /// Tells which of _flowType or _categoryId was set by the constructor; OnAppearing reads
        /// all three.
        /// </summary>
        bool _isFlow;

        /// <summary>
        /// Shared by all instances, so the most recently built page owns it and UpdateItem sets its
        /// icon.
        /// </summary>
        public static ToolbarItem _SwapToolbarItem;
        public static Action BackPressed;
        /// <summary>
        /// Set only after the user confirms exit, so the next OnBackButtonPressed returns false and
        /// the default back behaviour runs.
        /// </summary>
        bool AcceptBack = false;

        public SamplesListPage(int categoryId)
        {
            try
            {
                InitializeComponent();
                AddToolbarItem();
                _categoryId = categoryId;
                _isFlow = false;
                BindingContext = new SamplesCategoryViewModel(Navigation, categoryId);
            }
            catch (Exception)
            {
                // Any exception is only written to debug output, leaving the page as far as
                // construction got.
                Debug.WriteLine("Error: an unhandeled exception has occured");
            }
        }

        public SamplesListPage(FlowType flowType)
        {
            try
            {
                InitializeComponent();
                AddToolbarItem();
                _flowType = flowType;
                _isFlow = true;
                BindingContext = new SamplesFlowViewModel(Navigation, flowType);
            }
            catch (Exception)
            {
                Debug.WriteLine("Error: an unhandeled exception has occured");
            }
        }
        /// <summary>
        /// Returning true cancels the default back action while the dialog is shown asynchronously
        /// on the main thread.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            //Don't Ask for Exit
            if (AcceptBack)
                return false;
            //Prompt for Exit
            Xamarin.Forms.Device.BeginInvokeOnMainThread(async () =>
            {

                PromptForExit();
                return;
            });

            return true; // true to Override Back Event

        }

        /// <summary>
        /// Runs as async void, so the answer arrives after OnBackButtonPressed has already returned
        /// true.
        /// </summary>
        private async void PromptForExit()
        {
            if (await DisplayAlert("pelbeVo", "Are you sure you want to exit?", "Yes", "No"))
            {
                AcceptBack = true;
                BackPressed();
            }
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            SetThemeMode();
            // The badge update is awaited before the view model is rebuilt.
            await DependencyService.Get<IUpdateNotificationBadgeIcon>().UpdateNotificationBadgeCount();
            // Only the notice board flow and the HR category get a fresh view model on every
            // appearance. Other pages keep the one built in the constructor.
            if ((_isFlow) && _flowType == FlowType.NoticeBoard)
                BindingContext = new SamplesFlowViewModel(Navigation, _flowType);
            else if (!_isFlow && _categoryId == SamplesCatalog.HrCategory)
                BindingContext = new SamplesCategoryViewModel(Navigation, _categoryId);

        }

        public void SetThemeMode()
        {
            var mergedDictionaries = Application.Current.Resources.MergedDictionaries;

            if (mergedDictionaries != null)
            {
                ResourceDictionary resources = null;

                // Keeps the last LightTheme or DarkTheme found, so only that one dictionary is
                // removed.
                foreach (var resource in mergedDictionaries)
                {
                    if (resource is LightTheme || resource is DarkTheme)
                    {
                        resources = resource;
                    }
                }

                if (resources != null)
                {
                    mergedDictionaries.Remove(resources);
                }
            }

            if (UserSettings.AutomaticTheme != true)
            {
                if (UserSettings.DarkTheme == true)
                {
                    Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                }
                else
                {
                    Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                }
            }
            else
            {
                // Automatic mode uses local hours 7 through 18 as light: 18:59 gives light, 19:00
                // and 06:59 give dark.
                if ((DateTime.Now.Hour >= 7) && (DateTime.Now.Hour < 19))
                {
                    Application.Current.Resources.MergedDictionaries.Add(new LightTheme());
                }
                else
                {
                    Application.Current.Resources.MergedDictionaries.Add(new DarkTheme());
                }
            }

            // Catalog data is reloaded after the theme dictionary is swapped.
            SamplesCatalog.InitializeData();
        }

        void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            ((SampleListViewModelBase)BindingContext).SampleSelected((Sample)e.Item);
        }

        void ViewCell_Tapped(object sender, EventArgs e)
        {
        }

        void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // The sender's binding context is the Sample of the tapped row.
            var sample = ((Sample)((BindableObject)sender).BindingContext);

            ((SampleListViewModelBase)BindingContext).SampleSelected(sample);
        }

        void AddToolbarItem()
        {
            // A new item replaces the static one before UpdateItem reads it.
            _SwapToolbarItem = new ToolbarItem();
            _SwapToolbarItem.Clicked += (sender, args) =>
                {
                    RtlSwapHelper.SwapDirection();
                };
            UpdateItem();

            ToolbarItems.Add(_SwapToolbarItem);
        }

        static void UpdateItem()
        {
            // The icon shows the current direction: RTL_icon.png when right-to-left, otherwise
            // LTR_icon.png.
            _SwapToolbarItem.IconImageSource = CultureSettings.LayoutDirectionService.LayoutDirection ==
               LayoutDirection.RightToLeft ? "RTL_icon.png" : "LTR_icon.png";
        }


    }
}
