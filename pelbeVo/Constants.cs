/*
 * Reads the API and graph base URLs once from environment variables, and the graph URL falls back
 * to the API URL. TrimEnd then one appended slash makes each end in exactly one slash, so "x//"
 * becomes "x/".
 */
using System;

namespace pelbeVo
{
    public static class Constants
    {
        public static readonly string WebApiUrl = (Environment.GetEnvironmentVariable("PELBEVO_API_URL") ?? "http://127.0.0.1:5080/").TrimEnd('/') + "/";

        public static readonly string GraphUrl = (Environment.GetEnvironmentVariable("PELBEVO_GRAPH_URL") ?? WebApiUrl).TrimEnd('/') + "/";
    }
}
