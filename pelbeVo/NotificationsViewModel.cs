/*
 * Serves two pages through two constructors, each of which sets up only its own half. The
 * parameterless one loads the signed-in employee's notifications. The navigation one builds the
 * recipient groups, loads the plant and department lists, and wires the send command. Sending
 * validates the form, maps the chosen group to a push tag key and value, posts the message through
 * HrManger, confirms with a dialog, and pops the form page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// The signed-in employee's notifications (NotificationListPage), and the form that sends one
    /// to everyone, a plant, a department or one employee (PushNotificationPage).
    /// </summary>
    public class NotificationsViewModel : ObservableObject
    {
        readonly INavigation _navigation;
        /// <summary>
        /// Starts as an empty list, so the bound list is never null before loading finishes.
        /// </summary>
        List<NotificationMSGs> _notifications = new List<NotificationMSGs>();
        NotificationMSGs _selectedItem;
        bool _isBusy;
        string _title;
        string _description;
        string _selectedGroup;
        bool _isPlant;
        bool _isDepartment;
        bool _isEmployee;
        List<Plants> _sites;
        Plants _selectedSite;
        List<Departments> _departmnts;
        Departments _selectedDepartment;
        string _hrCode;
        /// <summary>
        /// The expiry defaults to today's date, with no time part.
        /// </summary>
        DateTime _expiryDate = DateTime.Today;
        bool _isNotRobot;

        /// <summary>
        /// Constructor for the list page: Groups stays null here, so SelectedGroup must not be set
        /// on this instance, because Groups[1] would throw.
        /// </summary>
        public NotificationsViewModel()
        {
            LoadNotifications();
        }

        public NotificationsViewModel(INavigation navigation)
        {
            _navigation = navigation;
            // The order is relied on: SelectedGroup compares its value against indices 1, 2 and 3
            // for plant, department and HR code.
            Groups = new List<string> { AppResources.StringAll, AppResources.StringPlant, AppResources.StringDepartment, AppResources.StringHrCode };
            // Selecting "All" first leaves all three field flags false.
            SelectedGroup = Groups[0];
            OnSendNotificationCommand = new Command(async () => await SendNotification());
            // LoadLists is async void, so the constructor returns before the plants and
            // departments arrive.
            LoadLists();
        }

        public ICommand OnSendNotificationCommand { get; }

        public List<NotificationMSGs> Notifications
        {
            get => _notifications;
            set => SetProperty(ref _notifications, value);
        }

        public NotificationMSGs SelectedItem
        {
            get => _selectedItem;
            set => SetProperty(ref _selectedItem, value);
        }

        public bool IsBusy
        {
            get => _isBusy;
            set => SetProperty(ref _isBusy, value);
        }

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        public List<string> Groups { get; }

        /// <summary>
        /// Shows the field of the chosen group: plant, department or HR code; "All" shows none.
        /// </summary>
        public string SelectedGroup
        {
            get => _selectedGroup;
            set
            {
                // The flags are recomputed even when the value is unchanged; they match the
                // localized strings by equality, so exactly one flag is true for the plant,
                // department and HR code choices, and none is true for "All".
                SetProperty(ref _selectedGroup, value);
                IsPlant = value == Groups[1];
                IsDepartment = value == Groups[2];
                IsEmployee = value == Groups[3];
            }
        }

        public bool IsPlant
        {
            get => _isPlant;
            set => SetProperty(ref _isPlant, value);
        }

        public bool IsDepartment
        {
            get => _isDepartment;
            set => SetProperty(ref _isDepartment, value);
        }

        public bool IsEmployee
        {
            get => _isEmployee;
            set => SetProperty(ref _isEmployee, value);
        }

        public List<Plants> Sites
        {
            get => _sites;
            set => SetProperty(ref _sites, value);
        }

        public Plants SelectedSite
        {
            get => _selectedSite;
            set => SetProperty(ref _selectedSite, value);
        }

        public List<Departments> Departmnts
        {
            get => _departmnts;
            set => SetProperty(ref _departmnts, value);
        }

        public Departments SelectedDepartment
        {
            get => _selectedDepartment;
            set => SetProperty(ref _selectedDepartment, value);
        }

        public string HRCode
        {
            get => _hrCode;
            set => SetProperty(ref _hrCode, value);
        }

        public DateTime ExpiryDate
        {
            get => _expiryDate;
            set => SetProperty(ref _expiryDate, value);
        }

        public bool IsNotRobot
        {
            get => _isNotRobot;
            set => SetProperty(ref _isNotRobot, value);
        }

        async void LoadNotifications()
        {
            IsBusy = true;
            // A null result from the service becomes an empty list.
            Notifications = await HrManger.DefaultManager.GetMyNotificationsAsync() ?? new List<NotificationMSGs>();
            IsBusy = false;
        }

        async void LoadLists()
        {
            IsBusy = true;
            // The two lists load one after the other, and IsBusy stays true until both are in.
            Sites = await CommonManger.DefaultManager.GetPlantsAsync();
            Departmnts = await CommonManger.DefaultManager.GetDepartmentAsync();
            IsBusy = false;
        }

        /// <summary>
        /// The tag key and value address the devices that SharedPush tagged, and the HR service
        /// lists the notification to the employees they match.
        /// </summary>
        async Task SendNotification()
        {
            // A null tagKey means "All", and the notification then goes to every device.
            string tagKey = IsPlant ? SharedPush.PlantTag : IsDepartment ? SharedPush.DepartmentTag : IsEmployee ? SharedPush.EmployeeTag : null;
            // Employee and "All" both fall through to HRCode; for "All" that value is dropped when
            // TagValue is set to null below.
            string tagValue = IsPlant ? SelectedSite?.ShortNameEn : IsDepartment ? SelectedDepartment?.NameEn : HRCode;
            // Checks run in order, and the first failing one gives the message: the robot box,
            // then the title and description, then a recipient when a group other than "All" is
            // chosen.
            string message = !IsNotRobot ? "Please confirm that you are not a robot!" + Environment.NewLine + "برجاء تأكيد أنك لست روبوت!"
                : string.IsNullOrWhiteSpace(Title) || string.IsNullOrWhiteSpace(Description) ? "Please write the title and the description!" + Environment.NewLine + "برجاء كتابة العنوان والوصف!"
                : tagKey != null && string.IsNullOrWhiteSpace(tagValue) ? "Please choose who receives the notification!" + Environment.NewLine + "برجاء اختيار من يستلم الإشعار!"
                : null;
            if (message != null)
            {
                await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo", message));
                return;
            }

            IsBusy = true;
            // SentTo stores the tag key, or "all" when no group was chosen; SentBy reads
            // App.Employee, so an employee must be signed in.
            await HrManger.DefaultManager.SendNotificationMSGAsync(new NotificationMSGs
            {
                Title = Title,
                Description = Description,
                SentBy = App.Employee.DisplayName,
                SentAt = DateTime.Now,
                ExpiryDate = ExpiryDate,
                SentTo = tagKey ?? "all",
                Tagkey = tagKey,
                TagValue = tagKey == null ? null : tagValue
            });
            IsBusy = false;
            await PopupNavigation.Instance.PushAsync(new SimpleDialogNoTitleInverse("pelbeVo", "The notification has been sent!" + Environment.NewLine + "تم إرسال الإشعار!"));
            // Uses the navigation given to the second constructor, so sending only works on an
            // instance built with it.
            await _navigation.PopAsync();
        }
    }
}
