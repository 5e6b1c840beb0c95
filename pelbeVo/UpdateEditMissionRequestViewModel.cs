/*
 * Loads one mission request from the server, shows its fields for editing, and sends back either
 * an edited version or a rejection. Loading fills both Request, the record as the server returned
 * it, and Mission, a copy that the accept path overwrites with the edited dates, times and routing
 * fields before saving. OnGetRequestDetailsCommand has to run first, because accepting relies on
 * Mission and rejecting relies on Request, and only a successful load sets them. Each server call
 * raises IsBusy while it waits and clears it again on success or failure.
 */
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows.Input;
using pelbeVo.Resx;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace pelbeVo
{
	public class UpdateEditMissionRequestViewModel : ObservableObject
	{
		#region Variables & Commands

		/// <summary>
		/// Copy of the loaded request that UpdateAcceptMissionRequest edits and saves; it stays
		/// null until LoadData runs with a non-null request.
		/// </summary>
		private AzureVacationsMissions _mission;
		/// <summary>
		/// Record exactly as the server returned it; RejectMissionRequest reads its serial and
		/// Steps, not the edited form values.
		/// </summary>
		private VacationModel _request;
		private bool _isBusy;

		private string _hrCode;
		private string _name;
		private string _position;
		private string _department;
		private ObservableCollection<string> _missionList;
		private string _selectedMission;

		private DateTime _fromDate;
		private DateTime _toDate;
		private TimeSpan _fromTime;
		private TimeSpan _toTime;

		private bool _isDaysMission;
		private string _reason;

		public ICommand OnGetRequestDetailsCommand { get; private set; }
		public ICommand OnAcceptRequestCommand { get; private set; }
		public ICommand OnRejectRequestCommand { get; private set; }
		public ICommand OnSubmitRequestCommand { get; private set; }

		private INavigation _navigation { get; set; }

		/// <summary>
		/// Only wires the commands, so nothing loads until OnGetRequestDetailsCommand runs, and
		/// that command reloads the request passed in here each time it runs.
		/// </summary>
		public UpdateEditMissionRequestViewModel(INavigation navigation, MyRequestModel azureVacation) : base(true)
		{
			_navigation = navigation;

			OnGetRequestDetailsCommand = new Command(async () => await LoadVacationMissionRequest(azureVacation));
			OnAcceptRequestCommand = new Command(async () => await UpdateAcceptMissionRequest());
			OnRejectRequestCommand = new Command(async () => await RejectMissionRequest());

		}


		public AzureVacationsMissions Mission
		{
			get => _mission;
			set => SetProperty(ref _mission, value);
		}


		public VacationModel Request
		{
			get => _request;
			set => SetProperty(ref _request, value);
		}


		public bool IsBusy
		{
			get => _isBusy;
			set => SetProperty(ref _isBusy, value);
		}

		public string HrCode
		{
			get => _hrCode;
			set => SetProperty(ref _hrCode, value);
		}

		public string Name
		{
			get => _name;
			set => SetProperty(ref _name, value);
		}

		public string Position
		{
			get => _position;
			set => SetProperty(ref _position, value);
		}

		public string Department
		{
			get => _department;
			set => SetProperty(ref _department, value);
		}

		public ObservableCollection<string> MissionList
		{
			get => _missionList;
			set => SetProperty(ref _missionList, value);
		}

		public string SelectedMission
		{
			get => _selectedMission;
			// Keeps IsDaysMission in step with the picker: the days-mission text sets it true, any
			// other non-empty text sets it false, and null or empty leaves it unchanged.
			set
			{
				SetProperty(ref _selectedMission, value);
				if (!string.IsNullOrEmpty(value))
				{
					if (value == AppResources.StringDaysMission)
						IsDaysMission = true;
					else
						IsDaysMission = false;
				}
			}
		}

		public DateTime FromDate
		{
			get => _fromDate;
			set => SetProperty(ref _fromDate, value);
		}

		public DateTime ToDate
		{
			get => _toDate;
			set => SetProperty(ref _toDate, value);
		}

		public TimeSpan FromTime
		{
			get => _fromTime;
			set => SetProperty(ref _fromTime, value);
		}

		public TimeSpan ToTime
		{
			get => _toTime;
			set => SetProperty(ref _toTime, value);
		}

		public bool IsDaysMission
		{
			get => _isDaysMission;
			set => SetProperty(ref _isDaysMission, value);
		}

		public string Reason
		{
			get => _reason;
			set => SetProperty(ref _reason, value);
		}

		#endregion

		public async Task LoadVacationMissionRequest(MyRequestModel WaitingRequest)
		{
			try
			{
			//Get request details
			IsBusy = true;
            Request = await HrManger.DefaultManager.GetVacationMissionDetailsAsync(WaitingRequest.serial);
			IsBusy = false;

			// Runs only after the await succeeds; a null Request leaves the form empty, and a
			// record with a null Year, FromDate or ToDate throws inside LoadData and ends in the
			// catch below.
			LoadData(Request);
			}
			catch
			{
				IsBusy = false;
				var ErrorMessage = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, something went wrong please try again later!"
						+ Environment.NewLine + "عذرا، هنالك خطأ ما، الرجاء إعادة المحاولة لاحقا!");
				await PopupNavigation.Instance.PushAsync(ErrorMessage);
			}
		}

		private void LoadData(VacationModel MissionRequest)
		{
			//Get mission type list
			MissionList = new ObservableCollection<string>();
			// The hours option is always offered, and the days option is added only when
			// UserSettings.Site equals "HQ".
			MissionList.Add(AppResources.StringHoursMission);
			if (UserSettings.Site == "HQ")
				MissionList.Add(AppResources.StringDaysMission);

			//Get Mission Request Text
			if (MissionRequest != null)
			{
				// A new object is filled field by field, so later edits to Mission do not touch
				// Request; both dates keep only their date part.
				Mission = new AzureVacationsMissions();
				Mission.serial = MissionRequest.serial;
				Mission.Employee = MissionRequest.Employee;
				Mission.EmployeeMail = MissionRequest.EmployeeMail;
				Mission.Department = MissionRequest.Department;
				Mission.Type = MissionRequest.Type;
				Mission.LeaveType = MissionRequest.LeaveType;
				Mission.LeaveCode = MissionRequest.LeaveCode;
				Mission.Year = MissionRequest.Year.Value;
				Mission.Plant = MissionRequest.Plant;
				Mission.Status = MissionRequest.Status;
				Mission.Steps = MissionRequest.Steps;
				Mission.Notes = MissionRequest.Notes;
				Mission.ManagerMail = MissionRequest.ManagerMail;
				Mission.FromDate = MissionRequest.FromDate.Value.Date;
				Mission.ToDate = MissionRequest.ToDate.Value.Date;
				Mission.FromTime = MissionRequest.FromTime;
				Mission.ToTime = MissionRequest.ToTime;

				HrCode = MissionRequest.Employee;
				Name = MissionRequest.EmployeeName;
				Department = MissionRequest.Department;
				Position = MissionRequest.Position;
				SelectedMission = MissionRequest.LeaveType == "Days" ? AppResources.StringDaysMission : AppResources.StringHoursMission;
				FromDate = MissionRequest.FromDate.Value.Date;
				ToDate = MissionRequest.ToDate.Value.Date;
				Reason = MissionRequest.Notes;

				// Reverses the stored form: "+0930" loses its first character to give "0930",
				// gains a colon at index 2 to give "09:30", and parses to 9 h 30 min; a string
				// shorter than three characters throws and is caught by the caller.
				var fromTime = MissionRequest.FromTime.Substring(1).Insert(2, ":");
				FromTime = TimeSpan.Parse(fromTime);

				var toTime = MissionRequest.ToTime.Substring(1).Insert(2, ":");
				ToTime = TimeSpan.Parse(toTime);

			}

		}

		public async Task UpdateAcceptMissionRequest()
		{
			try
			{
				// Joins each date with its time at a zero UTC offset and zero seconds, so a
				// FromDate day with FromTime 09:30 becomes that day at 09:30 +00:00, and the
				// comparison below covers both date and time.
				var FromDateOffset = new DateTimeOffset(this.FromDate.Year, this.FromDate.Month, this.FromDate.Day, this.FromTime.Hours, this.FromTime.Minutes, 0, TimeSpan.FromHours(0));
				var ToDateOffset = new DateTimeOffset(this.ToDate.Year, this.ToDate.Month, this.ToDate.Day, this.ToTime.Hours, this.ToTime.Minutes, 0, TimeSpan.FromHours(0));

				//Check DateTime =============================================
				if (FromDateOffset > ToDateOffset)
				{
					var DateAlert = new SimpleDialogNoTitleInverse("pelbeVo", "The end time of the mission must be greater than the start time!"
						+ Environment.NewLine + "يجب أن يكون وقت انتهاء المهمة أكبر من وقت البدء!");
					await PopupNavigation.Instance.PushAsync(DateAlert);
					return;
				}

				// Compares the date field alone against the current moment, so with a midnight
				// FromDate a request dated today passes and only a later day is refused; like the
				// check above, this returns before any server call.
				if (_fromDate > DateTime.Now)
				{
					var DateAlert = new SimpleDialogNoTitleInverse("pelbeVo", "You are not eligible to submit this request before its date!"
						+ Environment.NewLine + "لست مؤهلاً لتقديم هذا الطلب قبل تاريخه!");
					await PopupNavigation.Instance.PushAsync(DateAlert);
					return;
				}

				//Date format
				var fromTime = FromTime.ToString();
				var toTime = ToTime.ToString();
				// For a span under one day, TimeSpan.ToString() gives "hh:mm:ss", e.g. "09:30:00".
				// Characters 0-1 and 3-4 rebuild "+0930", as every reader expects, and drop the seconds.
				Mission.FromTime = "+" + fromTime.Substring(0, 2) + fromTime.Substring(3, 2);
				Mission.ToTime = "+" + toTime.Substring(0, 2) + toTime.Substring(3, 2);
				Mission.FromDate = FromDateOffset;
				Mission.ToDate = ToDateOffset;

				// The routing fields are replaced rather than kept from the loaded request:
				// WaitingFor and UserManager both take the manager mail from UserSettings in lower
				// case, Posted goes back to 0, and Year follows the start date.
				Mission.MadeBy = App.Employee.DisplayName;
				Mission.Year = FromDateOffset.Year;
				Mission.WaitingFor = UserSettings.ManagerMail.ToLower();
				Mission.DateMade = DateTime.Now;
				// new DateTimeOffset() is DateTimeOffset.MinValue with a zero offset.
				Mission.InsteadDate = new DateTimeOffset();
				Mission.Posted = 0;
				Mission.UserManager = UserSettings.ManagerMail.ToLower();

				//Update Database
				IsBusy = true;
                var result = await HrManger.DefaultManager.EditUpdateMissionRequestAsync(Mission);
				IsBusy = false;

				// Success is recognised only by this text, matched case-insensitively; any other
				// reply is shown to the user unchanged and the page stays open.
				if (result.ToLower().Contains("saved successfully"))
				{
					await _navigation.PopAsync();
				}
				else
				{
					var ErrorMessage = new SimpleDialogNoTitleInverse("pelbeVo", result);
					await PopupNavigation.Instance.PushAsync(ErrorMessage);
				}
			}
			catch
			{
				// Also reached when Mission is null because no request was loaded, so the busy
				// flag must be cleared here as well.
				IsBusy = false;
				var ErrorMessage = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, something went wrong please try again later!"
						+ Environment.NewLine + "عذرا، هنالك خطأ ما، الرجاء إعادة المحاولة لاحقا!");
				await PopupNavigation.Instance.PushAsync(ErrorMessage);
			}
		}

		public async Task RejectMissionRequest()
		{
			try
			{
				//Update Database
				IsBusy = true;
                // Sends the loaded request's serial, its Steps value converted to int, and the
                // fixed value 2; edits made in the form are not part of this call.
                var result = await HrManger.DefaultManager.UpdateMissionRequestAsync(Request.serial, 2, Convert.ToInt32(Request.Steps));
				IsBusy = false;

				if (result.ToLower().Contains("saved successfully"))
				{
					await _navigation.PopAsync();
				}
				else
				{
					var ErrorMessage = new SimpleDialogNoTitleInverse("pelbeVo", result);
					await PopupNavigation.Instance.PushAsync(ErrorMessage);
				}
			}
			catch
			{
				// Covers a null Request as well as a failed call, and shows a message that differs
				// from the one used for loading and editing.
				IsBusy = false;
				var ErrorMessage = new SimpleDialogNoTitleInverse("pelbeVo", "Sorry, We couldn't update this request now please try again later!"
						+ Environment.NewLine + "لم نتمكن من تعديل هذا الطلب الآن ، يرجى المحاولة في وقت لاحقًا!");
				await PopupNavigation.Instance.PushAsync(ErrorMessage);
			}
		}
	}
}
