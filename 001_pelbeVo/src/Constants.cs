// Settings of the app: the HR web API's and the directory's addresses come from the machine settings
// PELBEVO_API_URL and PELBEVO_GRAPH_URL.
using System;

namespace pelbeVo
{
    public static class Constants
    {
        public static readonly string WebApiUrl = (Environment.GetEnvironmentVariable("PELBEVO_API_URL") ?? "http://127.0.0.1:5080/").TrimEnd('/') + "/";

        public static readonly string GraphUrl = (Environment.GetEnvironmentVariable("PELBEVO_GRAPH_URL") ?? WebApiUrl).TrimEnd('/') + "/";
    }
}
