/*
 * Wraps IHttpClientFactory for GET and POST calls that hand back the reply body as text. The
 * generic PostAsync builds on the string PostAsync and parses its JSON with Json.NET, so both
 * share one failure rule. GetHtml reads raw bytes and decodes them with the caller's encoding.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace ToolBox.Common
{
	/// <summary>
	/// HTTP 请求帮助类。A request that throws, times out or gets an error status gives "" (PostAsync&lt;T&gt;
	/// gives default), which callers treat as failure.
	/// </summary>
	public class HttpClientHelper
	{
		private readonly IHttpClientFactory _httpClientFactory;

		public HttpClientHelper(IHttpClientFactory httpClientFactory)
		{
			_httpClientFactory = httpClientFactory;
		}

		public async Task<string> GetAsync(string url, int timeoutSeconds = 30)
		{
			try
			{
				// A fresh client from the factory each call lets Timeout be set before its first
				// request; an elapsed timeout throws, and the catch turns that into "".
				var client = _httpClientFactory.CreateClient();
				client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
				var response = await client.GetAsync(url);
				if (!response.IsSuccessStatusCode)
				{
					return "";
				}
				return await response.Content.ReadAsStringAsync();
			}
			catch (Exception)
			{
				return "";
			}
		}

		public async Task<string> PostAsync(string url, string data, string contentType, string accept, Dictionary<string, string> headers = null, int timeoutSeconds = 30)
		{
			try
			{
				var client = _httpClientFactory.CreateClient();
				client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
				var request = new HttpRequestMessage(HttpMethod.Post, url);
				// A null body is sent as an empty string rather than failing.
				request.Content = new StringContent(data ?? "", Encoding.UTF8, contentType);
				if (!string.IsNullOrEmpty(accept))
				{
					// An Accept value that ParseAdd cannot parse throws, which the catch turns
					// into "".
					request.Headers.Accept.ParseAdd(accept);
				}
				if (headers != null)
				{
					foreach (var header in headers)
					{
						// Headers are added without validation; one the request headers refuse is
						// skipped silently instead of failing the call.
						request.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
				}
				var response = await client.SendAsync(request);
				if (!response.IsSuccessStatusCode)
				{
					return "";
				}
				return await response.Content.ReadAsStringAsync();
			}
			catch (Exception)
			{
				return "";
			}
		}

		public async Task<T> PostAsync<T>(string url, string data, string contentType, string accept, Dictionary<string, string> headers = null, int timeoutSeconds = 30)
		{
			var response = await PostAsync(url, data, contentType, accept, headers, timeoutSeconds);
			// A successful call with an empty body also lands here and yields default, the same as
			// a failure.
			if (string.IsNullOrEmpty(response))
			{
				return default;
			}
			try
			{
				return JsonConvert.DeserializeObject<T>(response);
			}
			catch (Exception)
			{
				return default;
			}
		}

		/// <summary>
		/// 获取页面内容，按给定编码解码
		/// </summary>
		public string GetHtml(string url, Encoding encoding)
		{
			try
			{
				var client = _httpClientFactory.CreateClient();
				// Blocks the caller until the download ends; no Timeout is set, so the client's
				// default of 100 seconds applies, and an error status throws into the catch.
				var bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
				return encoding.GetString(bytes);
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
