// Issue 5: the HR web service through HrManger, against the HrServer stand-in that .ci/run starts.
using System;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace pelbeVo.Tests
{
    public class HrServiceTests
    {
        static readonly User Omar = new User { PostalCode = "20002", DisplayName = "Omar Hassan", Mail = "omar.hassan@company.example", Department = "Production" };
        static readonly User Tarek = new User { PostalCode = "20001", DisplayName = "Tarek Nabil", Mail = "tarek.nabil@company.example", Department = "Production" };

        static void SignIn(User user, string managerMail)
        {
            App.Employee = user;
            UserSettings.Mail = user.Mail;
            UserSettings.Site = "Sadat";
            UserSettings.ManagerMail = managerMail;
        }

        [Fact]
        public async Task VacationIsSubmittedWaitsForTheManagerAndIsApproved()
        {
            SignIn(Omar, Tarek.Mail);
            var day = DateTime.UtcNow.Date.AddDays(7);
            var note = "Family trip " + Guid.NewGuid();
            // Built as VacationRequestViewModel.SubmitRequest builds it.
            var reply = await HrManger.DefaultManager.AddVacationRequestAsync(new AzureVacations
            {
                Employee = Omar.PostalCode, EmployeeName = Omar.DisplayName, EmployeeMail = Omar.Mail, MadeBy = Omar.DisplayName,
                ManagerMail = Tarek.Mail, WaitingFor = Tarek.Mail, Status = 0, Steps = 0, Posted = 0, LeaveCode = 0,
                Type = "V", LeaveType = "Annual Vacation", Notes = note, Replacement = "Hany Youssef", Plant = "Sadat", Department = Omar.Department,
                FromDate = new DateTimeOffset(day, TimeSpan.Zero), ToDate = new DateTimeOffset(day.AddDays(2), TimeSpan.Zero),
                FromTime = "+0000", ToTime = "+2400", DateMade = DateTime.Now, Year = day.Year
            });
            Assert.Contains("saved successfully", reply.ToLower());

            var mine = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.Notes == note);
            Assert.Equal(0, mine.Status);

            SignIn(Tarek, "mona.adel@company.example");
            var waiting = (await HrManger.DefaultManager.GetWaitingVacationRequestAsync()).Single(r => r.serial == mine.serial);
            reply = await HrManger.DefaultManager.UpdateVacationRequestAsync(waiting.serial, (int)waiting.Status, (int)waiting.Steps, string.Empty);
            Assert.Contains("saved successfully", reply.ToLower());
            Assert.DoesNotContain(await HrManger.DefaultManager.GetWaitingVacationRequestAsync(), r => r.serial == mine.serial);

            SignIn(Omar, Tarek.Mail);
            var approved = (await HrManger.DefaultManager.GetMyRequestAsync()).Single(r => r.serial == mine.serial);
            Assert.Equal(1, approved.Status);
            Assert.Equal("Approved", approved.StatusText);
        }

        [Fact]
        public async Task UnknownEmployeeIsNotFound()
        {
            Assert.Equal("Sadat", (await HrManger.DefaultManager.GetEmployeeDataAsync("20002"))?.Site);
            Assert.Null(await HrManger.DefaultManager.GetEmployeeDataAsync("99999"));
        }
    }
}
