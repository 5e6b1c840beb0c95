using System.Collections.Generic;
using System.Threading.Tasks;
using Com.OneSignal;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// Push notifications through OneSignal.
    /// </summary>
    public static class SharedPush
    {
        const string AppId = "YOUR_ONESIGNAL_APP_ID";

        // The tag keys a notification's Tagkey names; its TagValue is matched against them.
        public const string PlantTag = "plant";
        public const string DepartmentTag = "department";
        public const string EmployeeTag = "employee";

        public static void Initialize()
        {
            OneSignal.Current.StartInit(AppId).EndInit();
        }

        /// <summary>
        /// Tags this device with the signed-in employee's plant, department and HR code, and
        /// records the device with the HR service.
        /// </summary>
        public static async Task RegisterEmployeeAsync()
        {
            OneSignal.Current.SendTags(new Dictionary<string, string>
            {
                [PlantTag] = UserSettings.Site,
                [DepartmentTag] = App.Employee.Department,
                [EmployeeTag] = App.Employee.PostalCode
            });
            await HrManger.DefaultManager.SaveEmployeeDeviceInfoAsync(new AzureEmployeeDevices
            {
                Employee = App.Employee.PostalCode,
                EmployeeName = App.Employee.DisplayName,
                EmployeeMail = App.Employee.Mail,
                Department = App.Employee.Department,
                Plant = UserSettings.Site,
                DeviceId = DependencyService.Get<IGenerateUniqueID>().GetIdentifier(),
                PhoneNumber = App.Employee.MobilePhone
            });
        }
    }
}
