/*
 * Sends GET and POST requests through one caller-supplied HttpClient, blocking on each send and
 * retrying failures judged transient with a linearly growing delay. Every attempt gets its own
 * timeout-driven cancellation token. Retry count, base delay and timeout have defaults that the
 * setters can change, and each call may override the count and the timeout. Send failures are not
 * rethrown: the caller gets null when no response arrived.
 */
using LormeNix.BuilderProducts.BusinessLayer.Discovery;
using LormeNix.BuilderProducts.BusinessLayer.ProductSearch;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Authentication = LormeNix.BuilderProducts.BusinessLayer.Authentication;


namespace LormeNix.BuilderProducts.BusinessLayer.Client
{
	public sealed class WebRequestManager : IWebRequestManager
	{
		#region Fields and Constants

		private static readonly int _minRetryDelay = 0;
		private static readonly int _minRetriesCount = 0;
		private static readonly int _minRequestTimeout = 0;
        /// <summary>
        /// Compared for equality: an AggregateException is examined further only when it holds
        /// exactly this many inner exceptions.
        /// </summary>
        private static readonly int _minInnerExceptionCount = 1;

        private readonly HttpClient _httpClient;
		#endregion

		#region Constructor
		public WebRequestManager(
			HttpClient httpClient)
		{
            _httpClient = httpClient ?? throw new ArgumentNullException(nameof(httpClient));
		}
		#endregion

		#region Properties

		/// <summary>
		/// Unit of the linear backoff in milliseconds: the nth retry waits n times this value, read
		/// at the moment of each wait.
		/// </summary>
		private int _baseRetryDelay = 500;
		public int BaseRetryDelay => _baseRetryDelay;

		/// <summary>
		/// Counts retries after the first attempt, so 3 means up to four sends.
		/// </summary>
		private int _defaultMaxRetries = 3;
		public int DefaultMaxRetries => _defaultMaxRetries;

		private int _defaultRequestTimeout = 10000;
		public int DefaultRequestTimeout => _defaultRequestTimeout;
		#endregion

		#region Methods
		public void SetBaseRetryDelay(int millisecondsDelay)
		{
			if (millisecondsDelay >= _minRetryDelay)
			{
				_baseRetryDelay = millisecondsDelay;
			}
			else
			{
				throw new ArgumentOutOfRangeException("value", $"Min: {_minRetryDelay}");
			}
		}

		public void SetDefaultMaxRetries(int maxRetries)
		{
			if (maxRetries >= _minRetriesCount)
			{
				_defaultMaxRetries = maxRetries;
			}
			else
			{
				throw new ArgumentOutOfRangeException("maxRetries", $"Min: {_minRetriesCount}");
			}
		}

		public void SetDefaultRequestTimeout(int timeoutInMilliseconds)
		{
			if (timeoutInMilliseconds >= _minRequestTimeout)
			{
				_defaultRequestTimeout = timeoutInMilliseconds;
			}
			else
			{
				throw new ArgumentOutOfRangeException("timeoutInMilliseconds", $"Min: {_minRequestTimeout}");
			}
		}


		/// <summary>
		/// With the defaults of 3 retries and a 500 ms base, four transient failures bring waits of
		/// 500, 1000, 1500 and 2000 ms before null is returned. A negative maxRetries still makes
		/// one attempt, because the loop tests its condition only after each pass.
		/// </summary>
		public HttpResponseMessage Get(
            string requestUri,
            AuthenticationHeaderValue authenticationHeader = null,
			int? maxRetries = null,
			int? timeoutInMilliseconds = null)
		{
			if (requestUri == null)
			{
				throw new ArgumentNullException();
			}

			int tempMaxRetries = maxRetries ?? _defaultMaxRetries;
			var timeout = TimeSpan.FromMilliseconds(timeoutInMilliseconds ?? _defaultRequestTimeout);

			int retryCount = 0;
			HttpResponseMessage result = null;

			do
			{
				// Declared inside the loop body, so each attempt gets a fresh timer and its source
				// is disposed when that attempt ends.
				using var cts = new CancellationTokenSource(timeout);

				try
				{
					// A response with any status code, including server errors, ends the loop;
					// only exceptions lead to retries. Blocking on Result wraps failures in an
					// AggregateException.
					result = _httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Get, requestUri) { Headers = { Authorization = authenticationHeader } }, cts.Token).Result;
				}
				catch (Exception exception)
				{
					if (ExceptionIsTransient(exception, cts.Token))
					{
						Task.Delay(++retryCount * _baseRetryDelay).Wait();
					}
					else
					{
						// Forces the loop condition to fail, so a non-transient error ends the
						// call with a null result.
						retryCount = tempMaxRetries + 1;
					}
				}

			} while (result == null && retryCount <= tempMaxRetries);

			return result;
		}

        public HttpResponseMessage Post(
            string requestUri,
            HttpContent content,
            AuthenticationHeaderValue authenticationHeader = null,
            int? maxRetries = null,
            int? timeoutInMilliseconds = null)
        {
			if (requestUri == null)
			{
				throw new ArgumentNullException();
			}

			int tempMaxRetries = maxRetries ?? _defaultMaxRetries;
			var timeout = TimeSpan.FromMilliseconds(timeoutInMilliseconds ?? _defaultRequestTimeout);

			int retryCount = 0;
			HttpResponseMessage result = null;

			do
			{
				using var cts = new CancellationTokenSource(timeout);

				try
				{
					result = _httpClient.SendAsync(new HttpRequestMessage(HttpMethod.Post, requestUri) { Content = content, Headers = { Authorization = authenticationHeader } }, cts.Token).Result;
				}
				catch (Exception exception)
				{
					if (ExceptionIsTransient(exception, cts.Token))
					{
						Task.Delay(++retryCount * _baseRetryDelay).Wait();
					}
					else
					{
						retryCount = tempMaxRetries + 1;
					}
				}

			} while (result == null && retryCount <= tempMaxRetries);

			return result;
        }

        /// <summary>
        /// Reads the public properties of the declared type T, not the runtime type, in the order
        /// GetProperties returns them. Each name is lowercased and each value escaped; for example,
        /// Name = "a b", Ids = [1, 2] and an enum Kind with value 3 give
        /// "?&amp;name=a%20b&amp;ids=1&amp;ids=2&amp;kind=3", since the first join puts &amp; after
        /// the leading ?. Null input gives an empty string, and null properties or empty
        /// collections add nothing.
        /// </summary>
        public string CreateInputQuery<T>(T inputDTO)
        {
            var query = string.Empty;
            if (inputDTO != null)
            {
                query = "?";
                var properties = typeof(T).GetProperties();
                foreach (PropertyInfo propInfo in properties)
                {
                    //start building the query from the searchInputDTO fields
                    object val = propInfo.GetValue(inputDTO, null);

                    //if value exists, it'll be added
                    if (val != null)
                    {
                        /* if value is not a string and IEnumerable then
                           add each value separately */
                        if ((val.GetType() != typeof(string)) && (val is IEnumerable lst))
                        {
                            // Strings are excluded above because they are IEnumerable too and
                            // would otherwise be split into characters; each element of any other
                            // collection becomes its own name=value pair.
                            foreach (var item in lst)
                            {
                                query = string.Join("&", query, propInfo.Name.ToLower() + "=" + Uri.EscapeDataString(item.ToString()));
                            }
                        }
                        else
                        {
                            //if type is an enum, convert the enum to type int and then to a string
                            if (val.GetType().IsEnum)
                            {
                                var underlyingValue = Convert.ChangeType(val, Enum.GetUnderlyingType(val.GetType()));
                                query = string.Join("&", query, propInfo.Name.ToLower() + "=" + ((underlyingValue != null) ? Uri.EscapeDataString(underlyingValue.ToString()) : null));
                            }
                            else
                            {
                                query = string.Join("&", query, propInfo.Name.ToLower() + "=" + ((val != null) ? Uri.EscapeDataString(val.ToString()) : null));
                            }
                        }
                    }
                }
            }
          
            return query;
        }

		/// <summary>
		/// Checks the inner exception first: a WebException counts if its status is
		/// ConnectionClosed, Timeout or RequestCanceled, and a TaskCanceledException counts only if
		/// its token is not this attempt's token. Otherwise, an AggregateException with one inner
		/// is checked again on that inner. Example: an AggregateException holding an
		/// HttpRequestException that holds a WebException with Timeout recurses once and is
		/// transient.
		/// </summary>
		private bool ExceptionIsTransient(Exception exception, CancellationToken cancellationToken)
		{
			bool isTransient = false;

			var webException = exception.InnerException as WebException;
			if (webException != null)
			{
				if (webException.Status == WebExceptionStatus.ConnectionClosed
					|| webException.Status == WebExceptionStatus.Timeout
					|| webException.Status == WebExceptionStatus.RequestCanceled)
				{
					isTransient = true;
				}
			}
			else
			{
				var taskCanceledException = exception.InnerException as TaskCanceledException;
                if (taskCanceledException != null)
                {
                    if (taskCanceledException.CancellationToken != cancellationToken)
					{
						isTransient = true;
					}
				}
				else
				{
                    var aggregateException = exception as AggregateException;
 
                    if (aggregateException != null)
					{
						if (aggregateException.InnerExceptions.Count == _minInnerExceptionCount)
						{
							isTransient = this.ExceptionIsTransient(aggregateException.InnerException, cancellationToken);
						}
					}
                }
			}

			return isTransient;
		}
		#endregion
    }
}
