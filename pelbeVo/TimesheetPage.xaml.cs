/*
 * Drives the timesheet screen, which switches between a personal view and an admin approval view
 * and hands user actions to a TimeSheetViewModel set as the BindingContext. The constructor flag
 * decides which column labels and the calendar icon are shown. The calendar panel always starts
 * hidden, opens when the icon is tapped and closes on a downward swipe. The approve, reject,
 * filter and search handlers each show a Shell dialog first and only then run the view model's
 * ApprovalCommand or FilterCommand with the chosen string. OnAppearing shows a sync indicator and
 * refreshes dateListt, and OnDisappearing detaches the ItemsSource of the four lists.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using TimesheetViewModel = pelbeVo.TimeSheetViewModel;

namespace pelbeVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TimesheetPage : ContentPage
    {
        #region Private Member
        /// <summary>
        /// Set by both constructors: false for the parameterless one, otherwise the flag passed in.
        /// </summary>
        private bool isAdminView;
        private bool iS_Last;
        private bool iS_First;
        #endregion 
        public TimesheetPage()
        {
            InitializeComponent();
            // The parameterless constructor leaves every label's visibility as the XAML declares
            // it; only the flag constructor toggles them.
            BindingContext = new TimesheetViewModel();
            isAdminView = false;
            searchEntry.Text = "";
        }
        public TimesheetPage(bool IsAdminView)
        {
            InitializeComponent();
            try
            {
                // The sync indicator is started here only when the device reports internet access;
                // OnAppearing starts it again regardless.
                if(Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    syncIndicatorGrid.IsVisible = true;
                    syncIndicator.IsRunning = true;
                }
                // The view model gets the same flag, so its data and the label layout chosen below
                // stay in the same mode.
                BindingContext = new TimesheetViewModel(IsAdminView);
                isAdminView = IsAdminView;
                // The admin mode hides the single date header and shows hours, time-in and
                // time-out headers; the personal mode does the reverse and offers the calendar
                // icon instead.
                if (IsAdminView == true)
                {
                    DateLabel.IsVisible = false;
                    HoursLabel.IsVisible = true;
                    TimeInLabel.IsVisible = true;
                    TimeOutLabel.IsVisible = true;
                    calenderViewIcon.IsVisible = false;
                    calendarStack.IsVisible = false;
                }
                else
                {
                    DateLabel.IsVisible = true;
                    HoursLabel.IsVisible = false;
                    TimeInLabel.IsVisible = false;
                    TimeOutLabel.IsVisible = false;
                    calenderViewIcon.IsVisible = true;
                    // The calendar panel is hidden in both modes; only calenderViewTapped makes it
                    // visible.
                    calendarStack.IsVisible = false;
                }
                searchEntry.Text = "";
            }
            catch(Exception ex)
            {
            }
        }
        /// <summary>
        /// Shows the sync indicator, then hides it after a one-second delay, but only when dateList
        /// already has an ItemsSource; otherwise the indicator stays up.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            try
            {
                syncIndicatorGrid.IsVisible = true;

                indicator.IsVisible = true;

                syncIndicator.IsRunning = true;

                syncIndicatorGrid.IsVisible = true;

                if(dateList.ItemsSource != null)
                {
                    await Task.Delay(1000);

                    syncIndicator.IsRunning = false;

                    syncIndicatorGrid.IsVisible = false;

                    indicator.IsVisible = false;

                }
                // The begin/refresh/end sequence redraws dateListt without replacing its
                // ItemsSource.
                if (dateListt.ItemsSource != null)
                {
                    dateListt.BeginRefresh();

                    dateListt.Refresh();

                    dateListt.EndRefresh();

                }
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Clearing ItemsSource on the four lists detaches them from the view model's collections,
        /// so they are null when OnAppearing next checks them.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            try
            {
                dateList.ItemsSource = null;
                dateListt.ItemsSource = null;
                timesheetList.ItemsSource = null;
                fridaysList.ItemsSource = null;
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Asks for confirmation and, on Ok, runs ApprovalCommand with the translated status string
        /// as its parameter.
        /// </summary>
        private async void Approve_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The dialog is raised on Shell.Current.CurrentPage rather than on this instance.
                var result = await Shell.Current.CurrentPage.DisplayAlert("Timesheet Approval".Translate(), "Are you sure that you want to Approve this timesheet ?".Translate(), "Ok".Translate(), "Cancel".Translate());
                if (result)
                {
                    (BindingContext as TimesheetViewModel).ApprovalCommand.Execute("Approved".Translate());
                }
            }
            catch(Exception ex)
            {
            }
           
        }
        /// <summary>
        /// Same flow as approval, but passes the translated "Rejected" string to ApprovalCommand.
        /// </summary>
        private async void Reject_Clicked(object sender, EventArgs e)
        {
            try
            {
                var result = await Shell.Current.CurrentPage.DisplayAlert("Timesheet Approval".Translate(), "Are you sure that you want to Reject this timesheet ?".Translate(), "Ok".Translate(), "Cancel".Translate());
                if (result)
                {
                    (BindingContext as TimesheetViewModel).ApprovalCommand.Execute("Rejected".Translate());
                }
            }
            catch(Exception ex)
            {
            }
           
        }
        /// <summary>
        /// Sets the tapped item's IsCell value to true and back to false 100 ms later, giving the
        /// row a brief tap state.
        /// </summary>
        private async void dateList_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                System.Diagnostics.Debug.WriteLine("timethapped");
                DataTemplateExtensions.SetIsCell((BindableObject)e.Item, true);
                await Task.Delay(100);
                DataTemplateExtensions.SetIsCell((BindableObject)e.Item, false);
            }
            catch(Exception ex)
            {
            }

        }
        private async void dateListt_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            try
            {
                DataTemplateExtensions.SetIsCell((BindableObject)e.Item, true);
                await Task.Delay(100);
                DataTemplateExtensions.SetIsCell((BindableObject)e.Item, false);
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Offers four translated filter options and forwards the chosen option's text to
        /// FilterCommand.
        /// </summary>
        private async void Filter_Clicked(object sender, EventArgs e)
        {
            try
            {
                var result = await Shell.Current.CurrentPage.DisplayActionSheet("Please select the Filter value".Translate(), "Cancel".Translate(), null,"No Filter".Translate(),"Pending Approval".Translate(), "Rejected".Translate(), "Approved".Translate());
                // A dismissed sheet gives null, which is skipped here.
                if (result != null && result != "Cancel")
                {
                    (BindingContext as TimesheetViewModel).FilterCommand.Execute(result);
                }
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Stores the prompted text in SearchText, picks a FilterType from its form and runs
        /// FilterCommand with the pressed button's text.
        /// </summary>
        private async void Search_Clicked(object sender, EventArgs e)
        {
            try
            {
                var result = await Shell.Current.CurrentPage.DisplayPromptAsync("Search".Translate(), null, "Done".Translate(), "Cancel".Translate(), null, -1, Keyboard.Default, "");
                // An empty answer stops here without touching the view model.
                if (result != "")
                {
                    // A null answer becomes an empty string at this point, so it still passes the
                    // check below.
                    string obj = ((result == null) ? string.Empty : result.Trim());
                    if (obj != null && obj != "null")
                    {
                        (BindingContext as TimesheetViewModel).SearchText = result;
                        long _UserCode;
                        // Input that parses as a long, such as "1042", selects FilterType "2";
                        // anything else, such as "abc", selects "1".
                        if (long.TryParse(result, out _UserCode))
                        {
                            (BindingContext as TimesheetViewModel).FilterType = "2";
                        }
                        else
                        {
                            (BindingContext as TimesheetViewModel).FilterType = "1";
                        }
                        (BindingContext as TimesheetViewModel).FilterCommand.Execute((sender as Button).Text.Translate());
                    }
                    else
                    {
                        (BindingContext as TimesheetViewModel).FilterCommand.Execute((sender as Button).Text);
                    }
                }
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Hides this page and navigates to the "TimesheetPage" route, passing IsAdminView = true
        /// as a navigation parameter.
        /// </summary>
        private async void ForMeApproval_Clicked(object sender, EventArgs e)
        {
            try
            {
                IsVisible = false;
                await Shell.Current.GoToAsync("TimesheetPage", true, new Dictionary<string, object>
                {
                    ["IsAdminView"] = true
                });
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Fills the calendar model's dates before showing the panel, so the panel appears with
        /// dates in place.
        /// </summary>
        private async void calenderViewTapped(object sender, EventArgs e)
        {
            try
            {
                // Reaches the view model through the static Instance rather than through this
                // page's BindingContext.
                TimesheetViewModel.Instance.CalenderModel.GetDates();
                calendarStack.IsVisible = true;
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Only a downward swipe closes the calendar panel; swipes in other directions are ignored.
        /// </summary>
        private async void calenderViewSwiped(object sender, SwipedEventArgs e)
        {
            try
            {
                if (e.Direction == SwipeDirection.Down)
                    calendarStack.IsVisible = false;
            }
            catch(Exception ex)
            {
            }
        }

        /// <summary>
        /// Repeats the Approve_Clicked confirmation and ApprovalCommand call under a separate
        /// handler name.
        /// </summary>
        private async void Approve_Clicked1(object sender, EventArgs e)
        {
            try
            {
                var result = await Shell.Current.CurrentPage.DisplayAlert("Timesheet Approval".Translate(), "Are you sure that you want to Approve this timesheet ?".Translate(), "Ok".Translate(), "Cancel".Translate());
                if (result)
                {
                    (BindingContext as TimesheetViewModel).ApprovalCommand.Execute("Approved".Translate());
                }
            }
            catch(Exception ex)
            {
            }

        }
        /// <summary>
        /// Repeats the Reject_Clicked confirmation and ApprovalCommand call under a separate
        /// handler name.
        /// </summary>
        private async void Reject_Clicked1(object sender, EventArgs e)
        {
            try
            {
                var result = await Shell.Current.CurrentPage.DisplayAlert("Timesheet Approval".Translate(), "Are you sure that you want to Reject this timesheet ?".Translate(), "Ok".Translate(), "Cancel".Translate());
                if (result)
                {
                    (BindingContext as TimesheetViewModel).ApprovalCommand.Execute("Rejected".Translate());
                }
            }
            catch(Exception ex)
            {
            }

        }

        #region Item Templates
        /// <summary>
        /// Builds a cell that shows the row's Date, with its horizontal alignment taken from a
        /// resource.
        /// </summary>
        private DataTemplate CreateDateTemplate()
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                var label = new Label
                {
                    FontSize = 14,
                    VerticalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                // The format gives an abbreviated weekday, then a two-digit day, a two-digit month
                // and a four-digit year, separated by slashes.
                label.SetBinding(Label.TextProperty, new Binding("Date", stringFormat: "{0:ddd, dd/MM/yyyy}"));
                // A dynamic resource is used so that a later change to
                // "LayoutDirectionHorizontalTextAlignment" realigns labels that already exist.
                label.SetDynamicResource(Label.HorizontalTextAlignmentProperty, "LayoutDirectionHorizontalTextAlignment");
                grid.Children.Add(label);
                return grid;
            });
        }
        private DataTemplate CreateTimeInTemplate()
        {
            return CreateCenteredTemplate("TimeIn");
        }
        private DataTemplate CreateTimeOutTemplate()
        {
            return CreateCenteredTemplate("TimeOut");
        }
        private DataTemplate CreateWorkHoursTemplate()
        {
            return CreateCenteredTemplate("WorkHours");
        }
        /// <summary>
        /// Shared factory for the time-in, time-out and work-hours cells: a single centred,
        /// tail-truncated 14-point label bound to the given property path.
        /// </summary>
        private DataTemplate CreateCenteredTemplate(string path)
        {
            return new DataTemplate(() =>
            {
                var grid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
                var label = new Label
                {
                    FontSize = 14,
                    VerticalTextAlignment = TextAlignment.Center,
                    HorizontalTextAlignment = TextAlignment.Center,
                    LineBreakMode = LineBreakMode.TailTruncation
                };
                // The binding has no string format, so the bound value is displayed as its default
                // text.
                label.SetBinding(Label.TextProperty, new Binding(path));
                grid.Children.Add(label);
                return grid;
            });
        }
        // The XAML's columns and totals take these templates.
        public DataTemplate DateTemplate => CreateDateTemplate();
        /// <summary>
        /// Each of these properties builds a new DataTemplate every time it is read.
        /// </summary>
        public DataTemplate TimeInTemplate => CreateTimeInTemplate();
        public DataTemplate TimeOutTemplate => CreateTimeOutTemplate();
        public DataTemplate WorkHoursTemplate => CreateWorkHoursTemplate();
        public DataTemplate NotesTemplate => CreateNotesTemplate();
        public DataTemplate TotalTemplate => CreateTotalTemplate();
        #endregion
    }
}
