/*
 * Declares a Refit HTTP client contract that fetches the plant and department lists from the cash
 * assets API, each returned as a deserialized list.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;
using Microsoft.IdentityModel.Clients.ActiveDirectory;
using System.Diagnostics.CodeAnalysis;
using System.Net.Http;

namespace pelbeVo
{
    public interface ICommonService
    {
        /// <summary>
        /// Each call sends a GET to this relative path on the client's base address; the optional
        /// token cancels the pending request.
        /// </summary>
        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Get("/api/cash_assets/plant/")]
        Task<List<Plants>> GetPlants(CancellationToken cancellationToken = default(CancellationToken));

        [Headers("Content-Type: application/x-www-form-urlencoded")]
        [Get("/api/cash_assets/department/")]
        Task<List<Departments>> GetDepartments(CancellationToken cancellationToken = default(CancellationToken));
    }
}
