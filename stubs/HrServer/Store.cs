// Stand-in for the HR web API's storage and rules: requests, approvals, balances, timesheets, notifications, HSE reports, in memory.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;
using Microsoft.AspNetCore.Http;
using pelbeVo;

public class Emp
{
    public string PostalCode { get; set; }
    public string Name { get; set; }
    public string ArName { get; set; }
    public string Mail { get; set; }
    public string Department { get; set; }
    public string ArDepartment { get; set; }
    public string Position { get; set; }
    public string ArPosition { get; set; }
    public string Site { get; set; }
    public string ManagerMail { get; set; }
    public bool Timesheet { get; set; }
    public bool Hr { get; set; }
    public bool PushAdmin { get; set; }
}

public class Seed
{
    public List<Emp> Employees { get; set; }
    public List<Plants> Plants { get; set; }
    public List<Departments> Departments { get; set; }
    public Dictionary<string, string[]> Shifts { get; set; }
    public List<AzureVacationTypes> VacationTypes { get; set; }
    public List<AzureBalances> Balances { get; set; }
    public Dictionary<string, List<TimesheetModel>> Timesheets { get; set; }
    public List<HSEResponsible> HseResponsibles { get; set; }
    public List<HSEUnsafeWorkRl> HseReports { get; set; }
}

public class Store
{
    public const string Saved = "Saved successfully";
    public readonly Seed Seed;
    public readonly List<VacationModel> VM = new();
    public readonly List<OvertimePermissionRequestModel> OL = new();
    public readonly List<AzureChangingShift> Shifts = new();
    public readonly List<AzurePenalty> Penalties = new();
    public readonly List<NotificationMSGs> Notifications = new();
    public readonly Dictionary<string, AzureEmployeeDevices> Devices = new();
    readonly string baseUrl;
    int next = 1000;

    public Store(string seedFile, string url)
    {
        Seed = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedFile), new JsonSerializerOptions(JsonSerializerDefaults.Web));
        baseUrl = url;
    }

    public static bool Eq(string a, string b) => string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
    public Emp Find(string code) => Seed.Employees.FirstOrDefault(e => e.PostalCode == code);
    public Emp ByMail(string mail) => Seed.Employees.FirstOrDefault(e => Eq(e.Mail, mail));
    static string Text(double? s) => s switch { 0 => "Pending", 4 => "Pending HR", 1 => "Approved", 2 => "Rejected", 3 => "Canceled", 5 => "Rejected by system", _ => "" };
    static int Code(string s) => s switch { "Pending" => 0, "Approved" or "Accepted" => 1, "Rejected" => 2, _ => 3 };
    // "HRM" waits for every HR user.
    bool WaitsFor(string waitingFor, string mail) => !string.IsNullOrEmpty(mail) && (Eq(waitingFor, mail) || Eq(waitingFor, "HRM") && ByMail(mail)?.Hr == true);

    // Copies the properties of the same name, converting between DateTime and DateTimeOffset (clock time kept) and number types.
    static T Copy<T>(object src, T dst)
    {
        foreach (var p in src.GetType().GetProperties())
        {
            var q = typeof(T).GetProperty(p.Name);
            var v = p.GetValue(src);
            if (q == null || !q.CanWrite || v == null)
                continue;
            var t = Nullable.GetUnderlyingType(q.PropertyType) ?? q.PropertyType;
            q.SetValue(dst, t.IsInstanceOfType(v) ? v : v is DateTimeOffset o ? o.DateTime : v is DateTime d ? new DateTimeOffset(d.Ticks, TimeSpan.Zero) : Convert.ChangeType(v, t));
        }
        return dst;
    }

    // A new request (serial 0) gets a serial; a resubmitted one replaces its row. Both wait again from the first step.
    string Put<T>(List<T> list, T row, Func<T, int> serial, Action<T, int> setSerial, Action<T> setStatus)
    {
        setStatus(row);
        if (serial(row) == 0)
        {
            setSerial(row, ++next);
            list.Add(row);
            return Saved;
        }
        var i = list.FindIndex(x => serial(x) == serial(row));
        if (i < 0)
            return "Request not found";
        list[i] = row;
        return Saved;
    }

    void Reset(dynamic r)
    {
        r.Status = Eq(r.WaitingFor, "HRM") ? 4 : 0;
        r.Steps = 0;
        r.StatusText = Text(r.Status);
    }

    public string AddVacation(AzureVacations v)
    {
        var r = Copy(v, new VacationModel());
        r.Position = Find(v.Employee)?.Position;
        r.ManagerName = ByMail(v.ManagerMail)?.Name;
        r.RejectionReason = null;
        var reply = Put(VM, r, x => x.serial, (x, n) => x.serial = n, x => Reset(x));
        if (r.Data != null)
            r.ContentType = $"{baseUrl}files/{r.serial}/{Uri.EscapeDataString(r.Name ?? "attachment")}";
        return reply;
    }

    public string AddOL(AzureLateOvertimes o) => Put(OL, Copy(o, new OvertimePermissionRequestModel()), x => x.serial, (x, n) => x.serial = n, x => Reset(x));

    public string AddShift(AzureChangingShift c) => Put(Shifts, c, x => x.ID, (x, n) => x.ID = n, x => x.Status = "Pending");

    public string AddPenalty(AzurePenalty p) => Put(Penalties, p, x => x.PenaltyID, (x, n) => x.PenaltyID = n, x => x.Status = "Pending");

    // A manager's edit of an hours/days mission, then its approval. Mission times are kept as sent.
    public string EditMission(AzureVacationsMissions m)
    {
        var r = VM.FirstOrDefault(x => x.serial == m.serial && x.Type == "M");
        if (r == null || !(r.Status == 0 || r.Status == 4))
            return Decide(r, 1, m.MadeBy, null);
        r.FromDate = m.FromDate?.DateTime ?? r.FromDate;
        r.ToDate = m.ToDate?.DateTime ?? r.ToDate;
        r.FromTime = m.FromTime;
        r.ToTime = m.ToTime;
        r.LeaveType = m.LeaveType ?? r.LeaveType;
        r.Year = m.Year ?? r.Year;
        return Decide(r, 1, m.MadeBy, null);
    }

    // status 2 rejects (WaitingFor then names who rejected), 3 cancels, any other value approves (one approval step).
    public string Decide(dynamic r, int status, string userName, string spMail, string reason = null)
    {
        if (r == null)
            return "Request not found";
        if (!(r.Status == 0 || r.Status == 4))
            return "This request is already " + Text(r.Status).ToLower();
        if (spMail != null && !(status == 3 ? Eq(r.EmployeeMail, spMail) : WaitsFor(r.WaitingFor, spMail)))
            return "This request is not waiting for you";
        if (status == 2)
        {
            r.Status = 2;
            r.WaitingFor = userName;
            if (reason != null)
                r.RejectionReason = reason;
        }
        else
        {
            r.Steps = status == 3 ? r.Steps : (r.Steps ?? 0) + 1;
            r.Status = status == 3 ? 3 : 1;
            r.WaitingFor = "";
        }
        r.StatusText = Text(r.Status);
        return Saved;
    }

    // Shift changes ("Approved"/"Rejected"/"Canceled"; a rejected one names who rejected it) and penalties ("Accept"/"Reject").
    public string Settle(dynamic r, string status, string spMail, string userName = null)
    {
        if (r == null)
            return "Request not found";
        if (r.Status != "Pending")
            return "This request is already " + r.Status.ToLower();
        if (spMail != null && !WaitsFor(r.WaitingFor, spMail))
            return "This request is not waiting for you";
        r.Status = status == "Accept" ? "Accepted" : status == "Reject" ? "Rejected" : status;
        r.WaitingFor = r.Status == "Rejected" ? userName ?? "" : "";
        return Saved;
    }

    IEnumerable<MyRequestModel> All() => VM.Select(r => Copy(r, new MyRequestModel()))
        .Concat(OL.Select(r =>
        {
            var m = Copy(r, new MyRequestModel());
            m.FromDate = m.ToDate = r.Date;
            m.LeaveType = r.RequestType;
            m.Notes = r.Reason;
            return m;
        }))
        .Concat(Shifts.Select(r => new MyRequestModel { serial = r.ID, Type = "P", Employee = r.Employee, EmployeeName = r.EmployeeName, EmployeeMail = r.EmployeeMail, ManagerMail = r.ManagerMail, Department = r.Department, Plant = r.Site, LeaveType = r.GroupName, Notes = r.Notes, FromDate = r.FromDate, ToDate = r.ToDate, DateMade = r.DateMade, MadeBy = r.MadeBy, WaitingFor = r.WaitingFor, StatusText = r.Status, Status = Code(r.Status) }))
        .Concat(Penalties.Select(r => new MyRequestModel { serial = r.PenaltyID, Type = "PN", Employee = r.Employee, EmployeeName = r.IssueTo, EmployeeMail = r.EmployeeMail, ManagerMail = r.ManagerMail, Department = r.Department, Plant = r.Site, LeaveType = r.Value, Notes = r.Reason, FromDate = r.IssueDate, DateMade = r.CreateDate, MadeBy = r.IssueFrom, WaitingFor = r.WaitingFor, StatusText = r.Status, Status = Code(r.Status) }));

    public List<MyRequestModel> MyRequests(string code) => All().Where(r => r.Employee == code && r.Type != "PN").OrderByDescending(r => r.DateMade).ToList();

    public List<MyRequestModel> Waiting(string mail, string type) => All().Where(r => (type == null || r.Type == type) && (r.Status == 0 || r.Status == 4) && WaitsFor(r.WaitingFor, mail)).ToList();

    public VacationModel VacationTypes(string site, string code)
    {
        var e = Find(code);
        if (e == null)
            return null;
        site = string.IsNullOrEmpty(site) ? e.Site : site;
        // The seed gives each balance's year relative to this year: -1, 0 or 1. An approved annual or casual vacation of that year
        // takes its days from it, counted as the app counts them when it sends the request (both dates are days off).
        int Balance(int year, bool annual) => (Seed.Balances.FirstOrDefault(b => b.Employee == code && b.Year == year) is AzureBalances b ? (int)(annual ? b.AnnualBalance : b.CasualBalance) : 0)
            - (int)VM.Where(r => r.Employee == code && r.Type == "V" && r.Status == 1 && r.Year == DateTime.Today.Year + year && Eq(r.LeaveType, annual ? "Annual Vacation" : "Casual Vacation"))
                .Sum(r => (r.ToDate - r.FromDate)?.TotalDays + 1 ?? 0);
        var y = 0;
        return new VacationModel
        {
            Employee = code, EmployeeName = e.Name, Plant = site, Department = e.Department, Position = e.Position, ManagerMail = e.ManagerMail,
            VacationTypes = Seed.VacationTypes.Where(t => Eq(t.Plant, site)).Select(t => new Values { Text = t.EnglishName, Value = t.EnglishName, ValueAr = t.ArabicName }).ToList(),
            Replacements = Seed.Employees.Where(x => x != e && x.Department == e.Department).Select(x => new Values { Text = x.Name, Value = x.Name, ValueAr = x.ArName }).ToList(),
            AnnualBalance = Balance(y, true), CasualBalance = Balance(y, false),
            OldAnnualBalance = Balance(y - 1, true), OldCasualBalance = Balance(y - 1, false),
            NewAnnualBalance = Balance(y + 1, true), NewCasualBalance = Balance(y + 1, false)
        };
    }

    // sd and ed come as MM/dd/yyyy.
    public List<TimesheetModel> Timesheet(string emp, string sd, string ed)
    {
        DateTime Day(string d) => DateTime.ParseExact(d, new[] { "MM/dd/yyyy", "M/d/yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
        return Seed.Timesheets.TryGetValue(emp ?? "", out var rows) ? rows.Where(r => r.Date.Date >= Day(sd) && r.Date.Date <= Day(ed)).OrderBy(r => r.Date).ToList() : new List<TimesheetModel>();
    }

    // Times and hours of a late/leave permission or an overtime from the day's clock-in/out and the site's shift; none on a day without attendance.
    public AzureOvertimesPermissions Attendance(AzureOvertimesPermissions a)
    {
        var e = Find(a.Employee);
        var row = e == null || a.Date == null ? null : Seed.Timesheets.GetValueOrDefault(e.PostalCode)?.FirstOrDefault(r => r.Date.Date == a.Date.Value.Date);
        a.FromTime = a.ToTime = null;
        a.Hours = 0;
        if (row == null)
            return a;
        var shift = Seed.Shifts[e.Site].Select(TimeSpan.Parse).ToArray();
        TimeSpan timeIn = TimeSpan.Parse(row.TimeIn), timeOut = TimeSpan.Parse(row.TimeOut);
        var (from, to) = a.RequestType switch
        {
            "Leave" => (timeOut, shift[1]),
            "After" => (shift[1], timeOut),
            "Before" => (timeIn, shift[0]),
            "OffDay" or "WorkingDay" => (timeIn, timeOut),
            _ => (shift[0], timeIn)
        };
        to = to < from ? from : to;
        a.FromTime = from.ToString(@"hh\:mm");
        a.ToTime = to.ToString(@"hh\:mm");
        a.Hours = Math.Round((to - from).TotalHours, 2);
        return a;
    }

    public void Notify(NotificationMSGs n)
    {
        n.Id ??= Guid.NewGuid().ToString();
        n.SentAt = n.SentAt == default ? DateTime.Now : n.SentAt;
        Notifications.Add(n);
    }

    // Addressed by SentTo/Tagkey: a plant (site), a department, one employee (HR code), else everyone.
    public List<NotificationMSGs> MyNotifications(string code)
    {
        var e = Find(code);
        if (e == null)
            return new List<NotificationMSGs>();
        var plant = Seed.Plants.FirstOrDefault(p => Eq(p.ShortNameEn, e.Site));
        var dept = Seed.Departments.FirstOrDefault(d => Eq(d.NameEn, e.Department));
        bool For(NotificationMSGs n)
        {
            var key = $"{n.SentTo} {n.Tagkey}".ToLower();
            var tags = key.Contains("plant") || key.Contains("site") ? new[] { e.Site, plant?.NameEn, plant?.PlantId.ToString() }
                : key.Contains("depart") ? new[] { e.Department, dept?.ShortNameEn, dept?.DepartmentId.ToString() }
                : key.Contains("employee") || key.Contains("code") ? new[] { e.PostalCode } : null;
            return tags == null || tags.Any(t => Eq(t, n.TagValue));
        }
        return Notifications.Where(n => n.ExpiryDate.Date >= DateTime.Today && For(n)).OrderByDescending(n => n.SentAt).ToList();
    }

    string Responsible(long? plantId) => Seed.HseResponsibles.FirstOrDefault(h => h.plantId == plantId)?.mail;
    string PlantManager(long? plantId) => Seed.Plants.FirstOrDefault(p => p.PlantId == plantId)?.PlantManagerMail;
    public HSEUnsafeWorkRl Hse(long reportId) => Seed.HseReports.FirstOrDefault(r => r.reportId == reportId);

    // A report waits for its plant's HSE engineer, then the plant manager, then the engineer again for the procedures.
    public string AddHse(HSEUnsafeWork w)
    {
        var r = Copy(w, new HSEUnsafeWorkRl());
        r.reportId = ++next;
        r.canceled = false;
        r.waitingFor = Responsible(r.plantId) ?? PlantManager(r.plantId);
        Seed.HseReports.Add(r);
        return Saved;
    }

    public string EvaluateHse(HSEUnsafeWorkRl b)
    {
        var r = Hse(b.reportId);
        if (r == null || r.canceled == true || string.IsNullOrEmpty(r.waitingFor))
            return "This report is not waiting for evaluation";
        r.unSafeWork = b.unSafeWork;
        r.unSafeEnvironment = b.unSafeEnvironment;
        r.riskDetails = b.riskDetails ?? r.riskDetails;
        if (b.canceled == true)
        {
            r.canceled = true;
            r.waitingFor = "";
        }
        else if (r.HSE_engineer_date == null)
        {
            r.HSE_engineer = b.HSE_engineer ?? r.waitingFor;
            r.HSE_engineer_date = DateTime.Now;
            r.waitingFor = PlantManager(r.plantId);
        }
        else
        {
            r.HSE_manager = b.HSE_manager ?? r.waitingFor;
            r.HSE_manager_date = DateTime.Now;
            r.waitingFor = Responsible(r.plantId) ?? "";
        }
        return Saved;
    }

    public string FinishHse(HSEUnsafeWorkRl b, long reportId)
    {
        var r = Hse(reportId);
        if (r == null || r.canceled == true || string.IsNullOrEmpty(r.waitingFor))
            return "This report is not waiting for procedures";
        r.hSEProcedure = (b.hSEProcedure ?? new List<HSEProcedureRl>()).Select((p, i) => { p.Serial = i + 1; p.reportId = reportId; return p; }).ToList();
        r.waitingFor = "";
        return Saved;
    }

    // The sign-in stand-in's access token is the account's mail.
    public Emp Caller(HttpRequest q)
    {
        var h = q.Headers.Authorization.ToString();
        return h.StartsWith("bearer ", StringComparison.OrdinalIgnoreCase) ? ByMail(h.Substring(7).Trim()) : null;
    }
}
