/*
 * Describes the HR web API as a Refit interface, from which Refit builds a client that sends each
 * call as an HTTP request to the path in its attribute. POST methods serialize their [Body] object
 * as the request body. In GET methods every parameter other than the CancellationToken becomes a
 * query-string value named after the parameter. Task<string> results carry the response body as
 * text, while list and model results are deserialized from it, and every call's CancellationToken
 * cancels the pending request.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace pelbeVo
{
    public interface IHrService
    {
        /// <summary>
        /// Vacation and mission requests both travel as AzureVacations, so only the path tells the
        /// server which kind of request it is.
        /// </summary>
        [Post("/api/hr/AddVacation")]
        Task<string> AddVacation([Body] AzureVacations vacatoin, CancellationToken cancellationToken);

        [Post("/api/hr/AddMission")]
        Task<string> AddMission([Body] AzureVacations mission, CancellationToken cancellationToken);

        /// <summary>
        /// Edits of a mission are sent as the wider AzureVacationsMissions model rather than as
        /// AzureVacations.
        /// </summary>
        [Post("/api/hr/UpdateEditMission")]
        Task<string> UpdateEditMission([Body] AzureVacationsMissions mission, CancellationToken cancellationToken);

        [Post("/api/hr/AddOverTime")]
        Task<string> AddOverTime([Body] AzureLateOvertimes overtime, CancellationToken cancellationToken);

        [Post("/api/hr/ChangingShift")]
        Task<string> ChangingShift([Body] AzureChangingShift shift, CancellationToken cancellationToken);

        [Post("/api/hr/AddPenalty")]
        Task<string> AddPenalty([Body] AzurePenalty penalty, CancellationToken cancellationToken);

        /// <summary>
        /// The approver's name, mail and department go as the query values UserName, UserMail and
        /// UserDepartment, with the names spelled exactly as in the signature.
        /// </summary>
        [Get("/api/hr/GetWaitingChangingRequest")]
        Task<List<MyRequestModel>> GetWaitingChangingRequest(string UserName, string UserMail, string UserDepartment, CancellationToken cancellationToken);

        /// <summary>
        /// State changes are GETs too: for serial 12 the URL carries serial=12, with userName and
        /// status beside it in the query string.
        /// </summary>
        [Get("/api/hr/UpdateChangingRequest")]
        Task<string> UpdateChangingRequest(int serial, string userName, string status, CancellationToken cancellationToken);

        [Get("/api/hr/GetWaitingPenaltiesRequest")]
        Task<List<MyRequestModel>> GetWaitingPenaltiesRequest(string site, string UserName, string UserMail, string UserDepartment, CancellationToken cancellationToken);

        [Get("/api/hr/UpdatePenaltyRequest")]
        Task<string> UpdatePenaltyRequest(int serial, string userName, string userManager, string status, string spMail, CancellationToken cancellationToken);

        [Get("/api/hr/GetReplacmentVacTypes")]
        Task<VacationModel> GetReplacmentVacTypes(string site, string employee, string managerMail, CancellationToken cancellationToken);

        [Get("/api/hr/GetMyRequest")]
        Task<List<MyRequestModel>> GetMyRequest(string HRCode, CancellationToken cancellationToken);

        [Get("/api/hr/GetWaitingVacationRequest")]
        Task<List<MyRequestModel>> GetWaitingVacationRequest(string site, string UserName, string UserMail, string UserDepartment, CancellationToken cancellationToken);

        [Get("/api/hr/GetWaitingMissionRequest")]
        Task<List<MyRequestModel>> GetWaitingMissionRequest(string site, string UserName, string UserMail, string UserDepartment, CancellationToken cancellationToken);

        [Get("/api/hr/GetWaitingOvertimeRequest")]
        Task<List<MyRequestModel>> GetWaitingOvertimeRequest(string site, string UserName, string UserMail, string UserDepartment, CancellationToken cancellationToken);

        [Get("/api/hr/GetVacationMissionDetails")]
        Task<VacationModel> GetVacationMissionDetails(int Serial, CancellationToken cancellationToken);

        [Get("/api/hr/GetOvertimePermissionDetails")]
        Task<OvertimePermissionRequestModel> GetOvertimePermissionDetails(int Serial, CancellationToken cancellationToken);

        /// <summary>
        /// sd and ed are passed as strings, so the caller formats the start and end dates itself;
        /// this call takes a site, while GetHQTimeSheet does not.
        /// </summary>
        [Get("/api/hr/GetSadatTimeSheet")]
        Task<List<TimesheetModel>> GetSadatTimeSheet(string site, string emp, string sd, string ed, CancellationToken cancellationToken);

        [Get("/api/hr/GetHQTimeSheet")]
        Task<List<TimesheetModel>> GetHQTimeSheet(string emp, string sd, string ed, CancellationToken cancellationToken);

        /// <summary>
        /// Here status and steps are integers, while UpdateChangingRequest and UpdatePenaltyRequest
        /// send status as a string.
        /// </summary>
        [Get("/api/hr/UpdateVacation")]
        Task<string> UpdateVacation(int serial, string userName, string userManager, int status, int steps, string spMail, string RejectionReason, CancellationToken cancellationToken);

        /// <summary>
        /// endDate is written into the query as year-month-day only, in the yyyy-MM-dd pattern, so
        /// any time part is dropped.
        /// </summary>
        [Get("/api/hr/UpdateMedicalVacation")]
        Task<string> UpdateMedicalVacation(int serial, string userName, string userManager, int status, int steps, string spMail, [Query(Format = "yyyy-MM-dd")] DateTime endDate, string RejectionReason, CancellationToken cancellationToken);

        [Get("/api/hr/UpdateMission")]
        Task<string> UpdateMission(int serial, string userName, string userManager, int status, int steps, string spMail, CancellationToken cancellationToken);

        [Get("/api/hr/UpdateOvertime")]
        Task<string> UpdateOvertime(int serial, string userName, string userManager, int status, int steps, string spMail, CancellationToken cancellationToken);

        [Get("/api/hr/GetArEmployeeData")]
        Task<EmployeeData> GetArEmployeeData(string employee, string site, CancellationToken cancellationToken);

        /// <summary>
        /// The response body is read as a single integer.
        /// </summary>
        [Get("/api/hr/GetWaitingCount")]
        Task<int> GetWaitingCount(string userMail, CancellationToken cancellationToken);

        [Post("/api/hr/SaveEmployeeDeviceInfo")]
        Task<string> SaveEmployeeDeviceInfo([Body] AzureEmployeeDevices employeeDevices, CancellationToken cancellationToken);

        [Get("/api/hr/GetMyNotification")]
        Task<List<NotificationMSGs>> GetMyNotification(string employee, CancellationToken cancellationToken);

        /// <summary>
        /// Returns no result; the Task completes once the request is done.
        /// </summary>
        [Post("/api/hr/SendNotification")]
        Task SendNotification([Body] NotificationMSGs notification, CancellationToken cancellationToken);

        [Post("/api/hr/AddHseRequest")]
        Task<string> AddHseRequest([Body] HSEUnsafeWork unsafeWork, CancellationToken cancellationToken);

        [Get("/api/hr/GetWaitingHseRequest")]
        Task<List<HSEUnsafeWork>> GetWaitingHseRequest(string userMail, CancellationToken cancellationToken);

        [Get("/api/hr/GetHseRequestDetails")]
        Task<HSEUnsafeWorkRl> GetHseRequestDetails(int reportId, CancellationToken cancellationToken);

        [Post("/api/hr/EvaluateHseWork")]
        Task<string> EvaluateHseWork([Body] HSEUnsafeWorkRl hSEUnsafeWork, CancellationToken cancellationToken);

        /// <summary>
        /// The body carries the procedures, while reportId, which is not the body, goes as a
        /// query-string value.
        /// </summary>
        [Post("/api/hr/AddHsePrceduer")]
        Task<string> AddHsePrceduer([Body] HSEUnsafeWorkRl unsafeWorkToProcedures, int reportId, CancellationToken cancellationToken);
    }
}
