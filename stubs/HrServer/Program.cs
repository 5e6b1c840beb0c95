// Stand-in for the HR web API and the directory (Graph) calls of sign-in: ASP.NET Core on loopback, data in memory (Store.cs).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using pelbeVo;

var url = (Environment.GetEnvironmentVariable("PELBEVO_API_URL") ?? "http://127.0.0.1:5080/").TrimEnd('/') + "/";
var builder = WebApplication.CreateBuilder(args);
builder.WebHost.ConfigureKestrel(k => k.Listen(IPAddress.Loopback, new Uri(url).Port));
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
var app = builder.Build();
var s = new Store(Path.Combine(AppContext.BaseDirectory, "seed.json"), url);
var gate = new SemaphoreSlim(1);
app.Use(async (ctx, next) => { await gate.WaitAsync(); try { await next(); } finally { gate.Release(); } });
IResult Found(object o) => o == null ? Results.NotFound() : Results.Json(o);

// Requests: submit, list, decide
app.MapPost("api/hr/AddVacation", (AzureVacations v) => s.AddVacation(v));
app.MapPost("api/hr/AddMission", (AzureVacations v) => s.AddVacation(v));
app.MapPost("api/hr/UpdateEditMission", (AzureVacationsMissions m) => s.EditMission(m));
app.MapPost("api/hr/AddOverTime", (AzureLateOvertimes o) => s.AddOL(o));
app.MapPost("api/permission/AddPermission", (AzureLateOvertimes o) => s.AddOL(o));
app.MapPost("api/hr/ChangingShift", (AzureChangingShift c) => s.AddShift(c));
app.MapPost("api/hr/AddPenalty", (AzurePenalty p) => s.AddPenalty(p));
app.MapGet("api/hr/GetMyRequest", (string HRCode) => s.MyRequests(HRCode));
app.MapGet("api/hr/GetWaitingVacationRequest", (string UserMail) => s.Waiting(UserMail, "V"));
app.MapGet("api/hr/GetWaitingMissionRequest", (string UserMail) => s.Waiting(UserMail, "M"));
app.MapGet("api/hr/GetWaitingOvertimeRequest", (string UserMail) => s.Waiting(UserMail, "O"));
app.MapGet("api/permission/GetWaitingPermissionRequest", (string UserMail) => s.Waiting(UserMail, "L"));
app.MapGet("api/hr/GetWaitingChangingRequest", (string UserMail) => s.Waiting(UserMail, "P"));
app.MapGet("api/hr/GetWaitingPenaltiesRequest", (string UserMail) => s.Waiting(UserMail, "PN"));
app.MapGet("api/hr/GetWaitingCount", (string userMail) => s.Waiting(userMail, null).Count);
app.MapGet("api/hr/GetVacationMissionDetails", (int Serial) => Found(s.VM.FirstOrDefault(r => r.serial == Serial)));
app.MapGet("api/hr/GetOvertimePermissionDetails", (int Serial) => Found(s.OL.FirstOrDefault(r => r.serial == Serial)));
app.MapGet("api/hr/UpdateVacation", (int serial, string userName, int status, string spMail, string RejectionReason) => s.Decide(s.VM.FirstOrDefault(r => r.serial == serial), status, userName, spMail, RejectionReason ?? ""));
app.MapGet("api/hr/UpdateMedicalVacation", (int serial, string userName, int status, string spMail, DateTime endDate, string RejectionReason) =>
{
    var r = s.VM.FirstOrDefault(x => x.serial == serial);
    var reply = s.Decide(r, status, userName, spMail, RejectionReason ?? "");
    if (reply == Store.Saved && status != 2 && status != 3)
        r.ToDate = endDate;
    return reply;
});
app.MapGet("api/hr/UpdateMission", (int serial, string userName, int status, string spMail) => s.Decide(s.VM.FirstOrDefault(r => r.serial == serial), status, userName, spMail));
app.MapGet("api/hr/UpdateOvertime", (int serial, string userName, int status, string spMail) => s.Decide(s.OL.FirstOrDefault(r => r.serial == serial), status, userName, spMail));
app.MapGet("api/permission/UpdatePermission", (int serial, string userName, int status, string spMail) => s.Decide(s.OL.FirstOrDefault(r => r.serial == serial), status, userName, spMail));
app.MapGet("api/hr/UpdateChangingRequest", (int serial, string userName, string status) => s.Settle(s.Shifts.FirstOrDefault(r => r.ID == serial), status, null, userName));
app.MapGet("api/hr/UpdatePenaltyRequest", (int serial, string status, string spMail) => s.Settle(s.Penalties.FirstOrDefault(r => r.PenaltyID == serial), status, spMail));
app.MapGet("files/{serial:int}/{name}", (int serial) => s.VM.FirstOrDefault(r => r.serial == serial && r.Data != null) is VacationModel r ? Results.File(r.Data, "application/octet-stream", r.Name) : Results.NotFound());

// Employees, seed lists, attendance, notifications, devices
app.MapGet("api/hr/GetArEmployeeData", (string employee, string site) => Found(s.Find(employee) is Emp e && (string.IsNullOrEmpty(site) || e.Site == site)
    ? new EmployeeData { ArName = e.ArName, ArDepartment = e.ArDepartment, ArPosition = e.ArPosition, Site = e.Site, Timesheet = e.Timesheet } : null));
app.MapGet("api/hr/GetReplacmentVacTypes", (string site, string employee) => Found(s.VacationTypes(site, employee)));
app.MapGet("api/hr/GetHQTimeSheet", (string emp, string sd, string ed) => s.Timesheet(emp, sd, ed));
app.MapGet("api/hr/GetSadatTimeSheet", (string emp, string sd, string ed) => s.Timesheet(emp, sd, ed));
app.MapGet("api/cash_assets/plant", () => s.Seed.Plants);
app.MapGet("api/cash_assets/department", () => s.Seed.Departments);
app.MapPost("api/AzurePermissionsAtt/GetAtt", (AzureOvertimesPermissions a) => s.Attendance(a));
app.MapPost("api/AzureOvertimesAtt/GetAtt", (AzureOvertimesPermissions a) => s.Attendance(a));
app.MapPost("api/hr/SendNotification", (NotificationMSGs n) => s.Notify(n));
app.MapGet("api/hr/GetMyNotification", (string employee) => s.MyNotifications(employee));
app.MapPost("api/hr/SaveEmployeeDeviceInfo", (AzureEmployeeDevices d) => { s.Devices[d.Employee ?? ""] = d; return Store.Saved; });
app.MapGet("api/hr/GetEmployeeDevice", (string employee) => Found(s.Devices.Values.FirstOrDefault(d => d.Employee == employee))); // read by the tests only

// HSE reports
app.MapPost("api/hr/AddHseRequest", (HSEUnsafeWork w) => s.AddHse(w));
app.MapGet("api/hr/GetWaitingHseRequest", (string userMail) => s.Seed.HseReports.Where(r => r.canceled != true && Store.Eq(r.waitingFor, userMail)).ToList());
app.MapGet("api/hr/GetHseRequestDetails", (long reportId) => Found(s.Hse(reportId)));
app.MapPost("api/hr/EvaluateHseWork", (HSEUnsafeWorkRl b) => s.EvaluateHse(b));
app.MapPost("api/hr/AddHsePrceduer", (HSEUnsafeWorkRl b, long reportId) => s.FinishHse(b, reportId));

// Directory (Graph) for sign-in: the bearer token is the account's mail
app.MapGet("beta/me", (HttpRequest q) => s.Caller(q) is Emp e
    ? Results.Json(new User { DisplayName = e.Name, Mail = e.Mail, UserPrincipalName = e.Mail, PostalCode = e.PostalCode, Department = e.Department, JobTitle = e.Position })
    : Results.Unauthorized());
app.MapGet("v1.0/me/manager", (HttpRequest q) => s.Caller(q) is not Emp e ? Results.Unauthorized()
    : Found(s.ByMail(e.ManagerMail) is Emp m ? new Manager { DisplayName = m.Name, Mail = m.Mail, JobTitle = m.Position, UserPrincipalName = m.Mail, PostalCode = m.PostalCode } : null));
// The group id in the route is ignored: any id lists the seeded employees marked PushAdmin.
// Microsoft Graph instead returns the members of the group named by that id.
app.MapGet("v1.0/groups/{id}/members", (HttpRequest q) => s.Caller(q) == null ? Results.Unauthorized()
    : Results.Json(new { value = s.Seed.Employees.Where(e => e.PushAdmin).Select(e => new { displayName = e.Name, mail = e.Mail, userPrincipalName = e.Mail }) }));

app.Run();
