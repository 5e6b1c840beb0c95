/*
 * Gives the app one shared client for the web API: a Refit implementation of ICommonService is
 * built once, when the static instance is created, against Constants.WebApiUrl. Each fetch gives
 * its call 30 seconds, writes any exception's message to the console and returns null instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Refit;

namespace pelbeVo
{
    public class CommonManger
    {
        static CommonManger defaultInstance = new CommonManger();
        ICommonService commonService;
        CommonManger()
        {            
     
            // Refit generates the ICommonService implementation here, using CurrentService as the
            // base address for every request.
            commonService = RestService.For<ICommonService>(CurrentService);
        }

        public static CommonManger DefaultManager
        {
            get { return defaultInstance; }
            private set { defaultInstance = value; }
        }

        public string CurrentService
        {
            get
            {
                return Constants.WebApiUrl;
            }
        }


        public async Task<List<Plants>> GetPlantsAsync()
        {
            try
            {
                var source = new CancellationTokenSource();
                // After 30 seconds the call is cancelled, and the resulting exception lands in the
                // catch below.
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var cancelToken = source.Token;
                return await commonService.GetPlants(cancelToken);
            
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            // Null means failure or timeout, so callers must check it.
            return null;
        }

        public async Task<List<Departments>> GetDepartmentAsync()
        {
            try
            {
                var source = new CancellationTokenSource();
                source.CancelAfter(TimeSpan.FromSeconds(30));
                var cancelToken = source.Token;
                
                return await commonService.GetDepartments(cancelToken);
               
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
            return null;
        }
      
     
      
    }    
}
