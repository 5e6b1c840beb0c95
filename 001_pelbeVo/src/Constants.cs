// Settings of the app: the HR web API's address comes from the machine setting PELBEVO_API_URL.
using System;

namespace pelbeVo
{
    public static class Constants
    {
        public static readonly string WebApiUrl = (Environment.GetEnvironmentVariable("PELBEVO_API_URL") ?? "http://127.0.0.1:5080/").TrimEnd('/') + "/";
    }
}
