/*
 * Describes the permission part of the web API as a Refit interface. One POST adds a request from
 * its JSON body, and two GETs, whose arguments travel as query-string values, list the waiting
 * requests and update one request by its serial.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace pelbeVo
{
    public interface IPermissionService
    {
        [Post("/api/permission/AddPermission")]
        Task<string> AddPermission([Body] AzureLateOvertimes permission, CancellationToken cancellationToken);

        [Get("/api/permission/GetWaitingPermissionRequest")]
        Task<List<MyRequestModel>> GetWaitingPermissionRequest(string site, string UserName, string UserMail, string UserDepartment, CancellationToken cancellationToken);

        [Get("/api/permission/UpdatePermission")]
        Task<string> UpdatePermission(int serial, string userName, string userManager, int status, int steps, string spMail, CancellationToken cancellationToken);
    }
}
