/*
 * Declares a single platform hook, GetInsecureHandler, which returns an HttpClientHandler for an
 * HttpClient.
 */
using System.Net.Http;

namespace pelbeVo
{
    public interface IHTTPClientHandlerCreationService
    {
        HttpClientHandler GetInsecureHandler();
    }
}
