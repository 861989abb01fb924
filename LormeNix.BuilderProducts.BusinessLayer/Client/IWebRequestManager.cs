/*
 * Contract for an HTTP helper that sends GET and POST requests with an optional authorization
 * header and per-call overrides for retry count and timeout. It keeps defaults for base retry
 * delay, retry count and timeout, which the setters can change. It also builds a query string from
 * an object's properties so the product services can append it to their GET addresses.
 */
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using System.Net.Http;
using System.Net.Http.Headers;
using Authentication = LormeNix.BuilderProducts.BusinessLayer.Authentication;

namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
    public interface IWebRequestManager
	{
		int BaseRetryDelay { get; }

		int DefaultMaxRetries { get; }

		int DefaultRequestTimeout { get; }

		void SetBaseRetryDelay(int millisecondsDelay);

		void SetDefaultMaxRetries(int maxRetries);

		void SetDefaultRequestTimeout(int timeoutInMilliseconds);

        HttpResponseMessage Get(
            string requestUri,
            AuthenticationHeaderValue authenticationHeader = null,
            int? maxRetries = null,
            int? timeoutInMilliseconds = null);

        HttpResponseMessage Post(
            string requestUri,
            HttpContent content,
            AuthenticationHeaderValue authenticationHeader = null,
            int? maxRetries = null,
            int? timeoutInMilliseconds = null);

        string CreateInputQuery<T>(T inputDTO);
    }
}
