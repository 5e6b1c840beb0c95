/*
 * Declares plain data shapes for shift changes, device and employee lists, purchase-order lines,
 * leave, overtime and permission requests, penalties, HSE reports, notifications, timesheets and
 * directory users. Each class has only auto-properties, with no constructors, logic or validation.
 * A few members link one class to another: VacationModel's two List<Values>,
 * AzureOvertimesPermissions' IEnumerable<Values>, HSEUnsafeWorkRl's List<HSEProcedureRl> and
 * User's OnPremisesExtensionAttributes. Many field names repeat across classes with different
 * types, such as DateTime? against DateTimeOffset?, so moving a value between them needs an
 * explicit conversion. Until set, strings, arrays and lists are null, non-nullable numbers are 0,
 * bools are false and DateTime fields hold DateTime.MinValue.
 */
using System;
using System.Collections.Generic;

namespace pelbeVo
{
    public partial class AzureChangingShift
    {
        /// <summary>
        /// ID is an int here, while several other classes use a string Id, so an unset ID reads as
        /// 0.
        /// </summary>
        public int ID { get; set; }
        /// <summary>
        /// CreatedDate, FromDate, ToDate and DateMade are DateTime? and stay null unless assigned;
        /// the class enforces no ordering between FromDate and ToDate.
        /// </summary>
        public DateTime? CreatedDate { get; set; }
        public string CreatedBy { get; set; }
        public string Site { get; set; }
        public string GroupName { get; set; }
        public string Employee { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeMail { get; set; }
        public string ManagerMail { get; set; }
        public string Department { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public string PlanType { get; set; }
        /// <summary>
        /// Status is a string in this class, unlike the double? Status of the leave and overtime
        /// classes, so it cannot be assigned across without conversion.
        /// </summary>
        public string Status { get; set; }
        public string WaitingFor { get; set; }
        public string Notes { get; set; }
        public string MadeBy { get; set; }
        public DateTime? DateMade { get; set; }
        public string CreatedMail { get; set; }
    }
    public partial class AzureEmployeeDevices
    {
        /// <summary>
        /// Every member is a string, including Id, DeviceId and PhoneNumber, so no numeric or
        /// length format is enforced on any of them.
        /// </summary>
        public string Id { get; set; }
        public string Employee { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeMail { get; set; }
        public string Department { get; set; }
        public string Plant { get; set; }
        public string DeviceId { get; set; }
        public string IEMI { get; set; }
        public string PhoneNumber { get; set; }
    }
    public partial class AzureEmployees
    {
        public string Id { get; set; }
        public string Employee { get; set; }
        public string Department { get; set; }
        public string Position { get; set; }
        public string BloodType { get; set; }
        public string Grad { get; set; }
        public string Plant { get; set; }
        public string Name { get; set; }
        public string UserName { get; set; }
    }

    public partial class AzureEXPOLines
    {
        public string Id { get; set; }
        /// <summary>
        /// Polineid is int? while Id is a string, so a line carries two independent identifiers and
        /// neither is checked for uniqueness here.
        /// </summary>
        public int? Polineid { get; set; }
        public string ItemNum { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Quantities are decimal?, and lifted arithmetic yields null when any operand is null:
        /// with ORDERQTY 10 and RECEIVEDQTY null, ORDERQTY - RECEIVEDQTY is null, not 10.
        /// </summary>
        public decimal? ORDERQTY { get; set; }
        public decimal? RECEIVEDQTY { get; set; }
        public decimal? REJECTEDQTY { get; set; }
        /// <summary>
        /// Remain is stored, not computed: with 10 ordered, 4 received and 1 rejected, Remain still
        /// holds whatever was assigned and can disagree with those three.
        /// </summary>
        public decimal? Remain { get; set; }
        public decimal? Buy { get; set; }
        public string Comment { get; set; }
        public string Ponum { get; set; }
        /// <summary>
        /// ReceiptComplete and Submit are bool? with three states; a test written as == true treats
        /// null like false, while != false treats null like true.
        /// </summary>
        public bool? ReceiptComplete { get; set; }
        public bool? Submit { get; set; }
        public string OrderUnit { get; set; }
        public string Vendor { get; set; }
        public string Terms { get; set; }
        /// <summary>
        /// LineCost and TotalPoCost are separate stored values; nothing here sums line costs into
        /// TotalPoCost, and CurrencyCode is a free string beside both.
        /// </summary>
        public decimal? LineCost { get; set; }
        public string CurrencyCode { get; set; }
        public decimal? TotalPoCost { get; set; }
        public string BuyerCompany { get; set; }
    }
    public partial class AzureHavingProblems
    {
        /// <summary>
        /// Every field, Phone included, is a plain string with no length or format rule.
        /// </summary>
        public string Id { get; set; }
        public string Name { get; set; }
        public string Mail { get; set; }
        public string Phone { get; set; }
        public string Problem { get; set; }
    }
    public partial class AzureLateOvertimes
    {
        public string Id { get; set; }
        /// <summary>
        /// serial is a non-nullable int, so an unset record reads 0 and cannot be told apart from a
        /// real 0.
        /// </summary>
        public int serial { get; set; }
        public string Employee { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeMail { get; set; }
        public string Type { get; set; }
        public string RequestType { get; set; }
        /// <summary>
        /// Year is double here but double? in AzureOvertimesPermissions and
        /// OvertimePermissionRequestModel; copying from those needs a null rule, and
        /// GetValueOrDefault turns null into 0.
        /// </summary>
        public double Year { get; set; }
        /// <summary>
        /// Date is DateTimeOffset?, but ChangeDate is a non-nullable DateTime that defaults to
        /// DateTime.MinValue and cannot express "not set".
        /// </summary>
        public DateTimeOffset? Date { get; set; }
        /// <summary>
        /// FromTime and ToTime are strings and Hours is a separate double?; none is derived from
        /// the others here, so they can disagree.
        /// </summary>
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public double? Hours { get; set; }
        public string Plant { get; set; }
        public double? Steps { get; set; }
        public double? Status { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        public string ChangedBy { get; set; }
        public DateTime ChangeDate { get; set; }
        public string Reason { get; set; }
        public string Department { get; set; }
    }
    public partial class AzureOvertimesPermissions
    {
        /// <summary>
        /// id, createdAt, updatedAt, version and deleted use lowercase names unlike the rest of the
        /// class; version is a byte array, and == on arrays compares references, so two versions
        /// must be compared by content.
        /// </summary>
        public string id { get; set; }
        public DateTimeOffset? createdAt { get; set; }
        public DateTimeOffset? updatedAt { get; set; }
        public byte[] version { get; set; }
        public bool? deleted { get; set; }
        public string Employee { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeMail { get; set; }
        public string Type { get; set; }
        public string RequestType { get; set; }
        /// <summary>
        /// Year is double? here whereas AzureLateOvertimes.Year is double, so copying into that
        /// class requires handling null.
        /// </summary>
        public double? Year { get; set; }
        public DateTimeOffset? Date { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public double? Hours { get; set; }
        public string Plant { get; set; }
        public double? Steps { get; set; }
        public double? Status { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        public string ChangedBy { get; set; }
        public DateTimeOffset? ChangeDate { get; set; }
        public int serial { get; set; }
        public string Reason { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// StatusText is a string kept beside the numeric Status, and no code here keeps the two in
        /// step.
        /// </summary>
        public string StatusText { get; set; }
        /// <summary>
        /// inDateF, inDateS and inDateT are non-nullable DateTime, so each reads DateTime.MinValue
        /// until set, while the paired rInF/rOutF, rInS/rOutS and rInT/rOutT strings stay null.
        /// </summary>
        public DateTime inDateF { get; set; }
        public string rInF { get; set; }
        public string rOutF { get; set; }
        public DateTime inDateS { get; set; }
        public string rInS { get; set; }
        public string rOutS { get; set; }
        public DateTime inDateT { get; set; }
        public string rInT { get; set; }
        public string rOutT { get; set; }
        /// <summary>
        /// existed is an int, not a bool, so any integer can be stored; the class does not restrict
        /// it to 0 or 1.
        /// </summary>
        public int existed { get; set; }
        /// <summary>
        /// DateTo is DateTimeOffset? and independent of Date; no ordering between them is enforced.
        /// </summary>
        public DateTimeOffset? DateTo { get; set; }
        public string UserManager { get; set; }
        /// <summary>
        /// lateRequestTypes is an IEnumerable&lt;Values&gt;, so it may hold a deferred LINQ query
        /// that reruns on each enumeration or an already built list; it is null until assigned.
        /// </summary>
        public IEnumerable<Values> lateRequestTypes { get; set; }
    }
    public partial class AzurePenalty
    {
        /// <summary>
        /// PenaltyID is an int, but Value is a string, so any number in Value stays text until a
        /// caller parses it.
        /// </summary>
        public int PenaltyID { get; set; }
        public string Site { get; set; }
        public string IssueFrom { get; set; }
        public string IssueTo { get; set; }
        public string Reason { get; set; }
        public string Value { get; set; }
        public string Status { get; set; }
        public string MailSent { get; set; }
        /// <summary>
        /// IssueDate and CreateDate are DateTime? and may be null; MailSent is a string, not a
        /// bool.
        /// </summary>
        public DateTime? IssueDate { get; set; }
        public DateTime? CreateDate { get; set; }
        /// <summary>
        /// ReasobType sits beside Reason and WaitingFor as free strings with no fixed set of
        /// values.
        /// </summary>
        public string ReasobType { get; set; }
        public string WaitingFor { get; set; }
        public string ManagerMail { get; set; }
        public string Employee { get; set; }
        public string EmployeeMail { get; set; }
        public string Department { get; set; }
    }
    public partial class AzureVacations
    {
        public string Id { get; set; }
        /// <summary>
        /// serial and Year are non-nullable here, reading 0 when unset, while Posted, LeaveCode,
        /// Status and Steps are double? and can be null.
        /// </summary>
        public int serial { get; set; }
        public string Employee { get; set; }
        public double Year { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string Notes { get; set; }
        public double? Posted { get; set; }
        public double? LeaveCode { get; set; }
        public string MadeBy { get; set; }
        public string Plant { get; set; }
        public double? Status { get; set; }
        public string EmployeeMail { get; set; }
        public string LeaveType { get; set; }
        public double? Steps { get; set; }
        public string Replacement { get; set; }
        public string EmployeeName { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        /// <summary>
        /// FromDate, ToDate and InsteadDate are DateTimeOffset?, but DateMade is a non-nullable
        /// DateTime defaulting to DateTime.MinValue.
        /// </summary>
        public DateTimeOffset? FromDate { get; set; }
        public DateTimeOffset? ToDate { get; set; }
        public DateTime DateMade { get; set; }
        public DateTimeOffset? InsteadDate { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ContentType, Name and Data travel together, with Data holding the raw bytes in memory;
        /// nothing checks that ContentType matches the bytes.
        /// </summary>
        public string ContentType { get; set; }
        public byte[] Data { get; set; }
        public string Department { get; set; }
        public string RejectionReason { get; set; }
    }
    /// <summary>
    /// Mirrors AzureVacations' leave fields but uses DateTime? for FromDate, ToDate and
    /// InsteadDate, and a nullable DateMade. Copying needs conversion: DateTimeOffset.DateTime
    /// drops the offset, and turning a DateTime into a DateTimeOffset takes the offset from its
    /// Kind, local for Local or Unspecified and zero for Utc.
    /// </summary>
    public class VacationModel
    {
        public string Employee { get; set; }
        public double? Year { get; set; }
        public double? LeaveCode { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string Notes { get; set; }
        public double? Posted { get; set; }
        public string MadeBy { get; set; }
        public string Plant { get; set; }
        public double? Status { get; set; }
        public string EmployeeMail { get; set; }
        public string LeaveType { get; set; }
        public double? Steps { get; set; }
        public string Replacement { get; set; }
        public string EmployeeName { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        public DateTime? FromDate { get; set; }
        public DateTime? ToDate { get; set; }
        public DateTime? DateMade { get; set; }
        public DateTime? InsteadDate { get; set; }
        public int serial { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public byte[] Data { get; set; }
        public string Department { get; set; }
        /// <summary>
        /// diff is float here, double in AzureVacationsMissions and double? in MyRequestModel; a
        /// double assigned into this needs an explicit cast and keeps only about seven significant
        /// digits.
        /// </summary>
        public float diff { get; set; }
        public string ManagerName { get; set; }
        public string StatusText { get; set; }
        public string Position { get; set; }
        /// <summary>
        /// The six balance fields are ints defaulting to 0; nothing here derives New or Old
        /// balances from each other, so whoever fills them must keep them consistent.
        /// </summary>
        public int AnnualBalance { get; set; }
        public int CasualBalance { get; set; }
        public int NewAnnualBalance { get; set; }
        public int NewCasualBalance { get; set; }
        public int OldAnnualBalance { get; set; }
        public int OldCasualBalance { get; set; }
        /// <summary>
        /// VacationTypes and Replacements are null until assigned, so calling Add on them before
        /// creating a list throws NullReferenceException.
        /// </summary>
        public List<Values> VacationTypes { get; set; }
        public List<Values> Replacements { get; set; }
        public string RejectionReason { get; set; }
    }
    /// <summary>
    /// A three-string item; Text, Value and ValueAr carry no type rule and any of them can be null.
    /// </summary>
    public class Values
    {
        public string Text { get; set; }
        public string Value { get; set; }
        public string ValueAr { get; set; }
    }
    /// <summary>
    /// Both members are typed Object, so their runtime type is whatever was assigned or produced by
    /// a deserializer, and reading them as a list of Values needs a cast or conversion.
    /// </summary>
    public class Rootobject
    {
        public Object vacationTypes { get; set; }
        public Object replacements { get; set; }
    }
    /// <summary>
    /// Repeats VacationModel's fields with DateTimeOffset? dates and a double diff, and adds
    /// existed, MonthLimit, SummerLimit, BalanceLimit and UserManager; it has no link to
    /// VacationModel, so data moves between the two field by field.
    /// </summary>
    public class AzureVacationsMissions
    {
        public string Employee { get; set; }
        public double? Year { get; set; }
        public double? LeaveCode { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string Notes { get; set; }
        public double? Posted { get; set; }
        public string MadeBy { get; set; }
        public string Plant { get; set; }
        public double? Status { get; set; }
        public string EmployeeMail { get; set; }
        public string LeaveType { get; set; }
        public double? Steps { get; set; }
        public string Replacement { get; set; }
        public string EmployeeName { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        public DateTimeOffset? FromDate { get; set; }
        public DateTimeOffset? ToDate { get; set; }
        public DateTimeOffset? DateMade { get; set; }
        public DateTimeOffset? InsteadDate { get; set; }
        public int serial { get; set; }
        public string Type { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public byte[] Data { get; set; }
        public string Department { get; set; }
        public double diff { get; set; }
        public string ManagerName { get; set; }
        public string StatusText { get; set; }
        public int existed { get; set; }
        public string Position { get; set; }
        public int AnnualBalance { get; set; }
        public int CasualBalance { get; set; }
        public int NewAnnualBalance { get; set; }
        public int NewCasualBalance { get; set; }
        public int OldAnnualBalance { get; set; }
        public int OldCasualBalance { get; set; }
        /// <summary>
        /// MonthLimit, SummerLimit and BalanceLimit default to 0, so a zero limit cannot be told
        /// apart from one never set.
        /// </summary>
        public int MonthLimit { get; set; }
        public int SummerLimit { get; set; }
        public int BalanceLimit { get; set; }
        public string UserManager { get; set; }
        public string RejectionReason { get; set; }
    }
    public partial class AzureVacationTypes
    {
        public string Id { get; set; }
        public string ArabicName { get; set; }
        public string EnglishName { get; set; }
        public string Plant { get; set; }
    }
    public partial class Departments
    {
        public string Id { get; set; }
        /// <summary>
        /// DepartmentId is Int64 beside a string Id, giving each department two separate
        /// identifiers of different types.
        /// </summary>
        public Int64 DepartmentId { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public string ShortNameEn { get; set; }
        public string ShortNameAr { get; set; }
    }
    public partial class EmployeeData
    {
        public string ArName { get; set; }
        public string ArDepartment { get; set; }
        public string ArPosition { get; set; }
        public string Site { get; set; }
        /// <summary>
        /// Timesheet is bool? here while User.TimeSheet is a plain bool, so copying needs a rule
        /// for null; GetValueOrDefault maps null to false.
        /// </summary>
        public bool? Timesheet { get; set; }
    }
    public partial class HSEProcedure
    {
        public string HSE_Procedure { get; set; }
        public string HSE_Responsible { get; set; }
        /// <summary>
        /// reportId is Nullable&lt;Int64&gt; while HSEUnsafeWork.reportId is a plain Int64; a
        /// lifted == between them returns false when reportId is null, so such a procedure matches
        /// no report.
        /// </summary>
        public Nullable<DateTime> HSE_Date { get; set; }
        public Nullable<Int64> reportId { get; set; }
    }
    public partial class HSEProcedureRl
    {
        public string HSE_Procedure { get; set; }
        public string HSE_Responsible { get; set; }
        public Nullable<DateTime> HSE_Date { get; set; }
        /// <summary>
        /// Serial is a non-nullable int that HSEProcedure lacks, reading 0 when unset.
        /// </summary>
        public int Serial { get; set; }
        public Nullable<Int64> reportId { get; set; }
    }
    public partial class HSEResponsible
    {
        public Int64 ResponsibleId { get; set; }
        public string HrCode { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public string mail { get; set; }
        public Nullable<Int64> plantId { get; set; }
    }
    public partial class HSEUnsafeWork
    {
        /// <summary>
        /// reportId is a non-nullable Int64 that defaults to 0, while plantId and departmentId may
        /// be null.
        /// </summary>
        public Int64 reportId { get; set; }
        public string employee { get; set; }
        public string employeeName { get; set; }
        public string employeeMail { get; set; }
        public Nullable<bool> unSafeWork { get; set; }
        public Nullable<bool> unSafeEnvironment { get; set; }
        public Nullable<Int64> plantId { get; set; }
        public Nullable<Int64> departmentId { get; set; }
        public string plant { get; set; }
        public string department { get; set; }
        public Nullable<DateTime> date { get; set; }
        /// <summary>
        /// The three shift flags are independent Nullable&lt;bool&gt; values, so any mix, including
        /// all true or all null, can be stored.
        /// </summary>
        public Nullable<bool> firstShift { get; set; }
        public Nullable<bool> secondShift { get; set; }
        public Nullable<bool> thirdShift { get; set; }
        public string riskDetails { get; set; }
        public string location { get; set; }
        public string waitingFor { get; set; }
        public Nullable<bool> canceled { get; set; }
        public string HSE_engineer { get; set; }
        public Nullable<DateTime> HSE_engineer_date { get; set; }
        public string HSE_manager { get; set; }
        public Nullable<DateTime> HSE_manager_date { get; set; }
        public string ContentName { get; set; }
        /// <summary>
        /// ContentData holds the raw bytes named by ContentName, with no size limit in this class.
        /// </summary>
        public byte[] ContentData { get; set; }
    }
    public partial class HSEUnsafeWorkRl
    {
        public Int64 reportId { get; set; }
        public string employee { get; set; }
        public string employeeName { get; set; }
        public string employeeMail { get; set; }
        /// <summary>
        /// Here unSafeWork, unSafeEnvironment and the three shift flags are plain bool, so
        /// assigning from HSEUnsafeWork's Nullable&lt;bool&gt; needs an explicit conversion that
        /// decides what null becomes.
        /// </summary>
        public bool unSafeWork { get; set; }
        public bool unSafeEnvironment { get; set; }
        public Nullable<Int64> plantId { get; set; }
        public Nullable<Int64> departmentId { get; set; }
        public string plant { get; set; }
        public string department { get; set; }
        public Nullable<DateTime> date { get; set; }
        public bool firstShift { get; set; }
        public bool secondShift { get; set; }
        public bool thirdShift { get; set; }
        public string riskDetails { get; set; }
        public string location { get; set; }
        public string waitingFor { get; set; }
        public Nullable<bool> canceled { get; set; }
        public string HSE_engineer { get; set; }
        public Nullable<DateTime> HSE_engineer_date { get; set; }
        public string HSE_manager { get; set; }
        public Nullable<DateTime> HSE_manager_date { get; set; }
        public string ContentName { get; set; }
        public byte[] ContentData { get; set; }
        /// <summary>
        /// hSEProcedure is null until assigned; each entry's reportId is nullable while this
        /// report's reportId is not.
        /// </summary>
        public List<HSEProcedureRl> hSEProcedure { get; set; }
    }
    public partial class HSEUnsafeWorks
    {
        /// <summary>
        /// createdAt is a non-nullable DateTimeOffset, so unset it holds DateTimeOffset.MinValue
        /// with offset zero.
        /// </summary>
        public string id { get; set; }
        public DateTimeOffset createdAt { get; set; }
        public Int64 ReportId { get; set; }
        public string Employee { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeMail { get; set; }
        public Nullable<bool> UnSafeWork { get; set; }
        public Nullable<bool> UnSafeEnvironment { get; set; }
        /// <summary>
        /// PlantId and DepartmentId are non-nullable here but Nullable&lt;Int64&gt; in
        /// HSEUnsafeWork; reading .Value from a null source throws InvalidOperationException.
        /// </summary>
        public Int64 PlantId { get; set; }
        public Int64 DepartmentId { get; set; }
        public string Plant { get; set; }
        public string Department { get; set; }
        public Nullable<DateTime> Date { get; set; }
        public Nullable<bool> FirstShift { get; set; }
        public Nullable<bool> SecondShift { get; set; }
        public Nullable<bool> ThirdShift { get; set; }
        public string RiskDetails { get; set; }
        public string Location { get; set; }
        public string WaitingFor { get; set; }
        public Nullable<bool> Canceled { get; set; }
        public string ContentName { get; set; }
        public byte[] ContentData { get; set; }
    }
    /// <summary>
    /// Carries both Dept and Department as unrelated strings, alongside controllerName,
    /// DateTimeOffset? dates and a double? diff.
    /// </summary>
    public class MyRequestModel
    {
        public string Employee { get; set; }
        public double? Year { get; set; }
        public double? LeaveCode { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string Notes { get; set; }
        public double? Posted { get; set; }
        public string MadeBy { get; set; }
        public string Plant { get; set; }
        public double? Status { get; set; }
        public string EmployeeMail { get; set; }
        public string LeaveType { get; set; }
        public double? Steps { get; set; }
        public string Replacement { get; set; }
        public string EmployeeName { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        public DateTimeOffset? FromDate { get; set; }
        public DateTimeOffset? ToDate { get; set; }
        public DateTimeOffset? DateMade { get; set; }
        public DateTimeOffset? InsteadDate { get; set; }
        public int serial { get; set; }
        public string Type { get; set; }
        public double? diff { get; set; }
        public string ManagerName { get; set; }
        public string controllerName { get; set; }
        public string StatusText { get; set; }
        public string Dept { get; set; }
        public string Department { get; set; }
    }
    public partial class NotificationMSGs
    {
        public string Id { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string SentBy { get; set; }
        /// <summary>
        /// SentAt and ExpiryDate are non-nullable and default to DateTime.MinValue, so an unset
        /// ExpiryDate compares earlier than any real date; no ordering between the two is enforced.
        /// </summary>
        public DateTime SentAt { get; set; }
        public DateTime ExpiryDate { get; set; }
        public string SentTo { get; set; }
        /// <summary>
        /// Tagkey and TagValue form a single string pair, so one record holds one tag.
        /// </summary>
        public string Tagkey { get; set; }
        public string TagValue { get; set; }
    }
    /// <summary>
    /// Repeats AzureOvertimesPermissions' request fields with identical types, so direct
    /// assignments compile; it leaves out id, createdAt, updatedAt, version, deleted, the inDate,
    /// rIn and rOut fields, existed, DateTo and lateRequestTypes.
    /// </summary>
    public class OvertimePermissionRequestModel
    {
        public string Employee { get; set; }
        public string EmployeeName { get; set; }
        public string EmployeeMail { get; set; }
        public string Type { get; set; }
        public string RequestType { get; set; }
        public double? Year { get; set; }
        public DateTimeOffset? Date { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public double? Hours { get; set; }
        public string Plant { get; set; }
        public double? Steps { get; set; }
        public double? Status { get; set; }
        public string ManagerMail { get; set; }
        public string WaitingFor { get; set; }
        public string ChangedBy { get; set; }
        public DateTimeOffset? ChangeDate { get; set; }
        public int serial { get; set; }
        public string Reason { get; set; }
        public string Department { get; set; }
        public string StatusText { get; set; }
        public string UserManager { get; set; }
    }
    public partial class Plants
    {
        public string Id { get; set; }
        /// <summary>
        /// PlantId is Int64 beside a string Id, and the plant manager's name, mail and HrCode are
        /// three separate strings.
        /// </summary>
        public Int64 PlantId { get; set; }
        public string NameEn { get; set; }
        public string NameAr { get; set; }
        public string ShortNameEn { get; set; }
        public string ShortNameAr { get; set; }
        public string PlantManagerName { get; set; }
        public string PlantManagerMail { get; set; }
        public string PlantManagerHrCode { get; set; }
    }
    /// <summary>
    /// Pairs string and decimal forms of WorkHours, LateCome, EarlyLeave, Overtime and AOvertime;
    /// each side is set on its own, so the two forms agree only if whoever fills them makes them
    /// agree.
    /// </summary>
    public class TimesheetModel
    {
        /// <summary>
        /// Date is a non-nullable DateTime, reading DateTime.MinValue when unset.
        /// </summary>
        public DateTime Date { get; set; }
        public string TimeIn { get; set; }
        public string TimeOut { get; set; }
        public string WorkHours { get; set; }
        public decimal WorkHoursD { get; set; }
        public string LateCome { get; set; }
        public string EarlyLeave { get; set; }
        public string LateDisc { get; set; }
        public string LeaveDisc { get; set; }
        public string Overtime { get; set; }
        public string Notes { get; set; }
        public decimal LateComeD { get; set; }
        public decimal EarlyLeaveD { get; set; }
        public decimal OvertimeD { get; set; }
        public string AOvertime { get; set; }
        public decimal AOvertimeD { get; set; }
        /// <summary>
        /// TimeIn_Fixed and TimeOut_Fixed are stored apart from TimeIn and TimeOut; setting one
        /// pair does not change the other.
        /// </summary>
        public string TimeIn_Fixed { get; set; }
        public string TimeOut_Fixed { get; set; }
    }
    public partial class User
    {
        public string City { get; set; }
        public string CompanyName { get; set; }
        public string Country { get; set; }
        public string Department { get; set; }
        public string DisplayName { get; set; }
        public string JobTitle { get; set; }
        public string Mail { get; set; }
        public string PostalCode { get; set; }
        public string MobilePhone { get; set; }
        public string UserPrincipalName { get; set; }
        public string ArName { get; set; }
        public string ArPosition { get; set; }
        public string ArDepartment { get; set; }
        /// <summary>
        /// TimeSheet is a plain bool defaulting to false, unlike the nullable Timesheet in
        /// EmployeeData.
        /// </summary>
        public bool TimeSheet { get; set; }
        /// <summary>
        /// The nested object is null until assigned, so reading extensionAttribute1 through it
        /// needs a null check or the ?. operator.
        /// </summary>
        public OnPremisesExtensionAttributes onPremisesExtensionAttributes { get; set; }
    }
    public partial class OnPremisesExtensionAttributes
    {
        public string extensionAttribute1 { get; set; }
        public string extensionAttribute2 { get; set; }
        public string extensionAttribute3 { get; set; }
    }

    public partial class Manager
    {
        /// <summary>
        /// Holds a subset of User's fields with the same names and string types, so values copy
        /// across directly; nothing links a Manager back to a User.
        /// </summary>
        public string DisplayName { get; set; }
        public string Mail { get; set; }
        public string JobTitle { get; set; }
        public string UserPrincipalName { get; set; }
        public string PostalCode { get; set; }
    }
    
}
