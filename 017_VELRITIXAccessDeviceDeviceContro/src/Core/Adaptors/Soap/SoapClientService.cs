/*
 * Posts a SOAP request as a UTF-8 "application/soap+xml" body over one shared HttpClient and
 * deserializes the reply into a caller-chosen type. Invoke sends through SendRequest, which blocks
 * on the post and turns a cancellation after the per-call timeout into a WebException with Timeout
 * status. A 307 reply that points to the same host and path, on a port one away and with the
 * opposite http/https scheme, rewrites Url and repeats the call. SoapResponseParser splits the
 * reply into parts. When parts other than the soap part are present, XOP include elements that
 * name a part are replaced with that part's base64 text before XmlSerializer runs. The parts from
 * the last call stay in MessageParts until the next Invoke replaces them.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Common.Security;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap
{
	public class SoapClientService
	{
		private static readonly ILogger<SoapClientService> log = Logger.Create<SoapClientService>();

		public const string SSL_MODE_HAS_CHANGED = "SSL_MODE_HAS_CHANGED";
		
		/// <summary>
		/// Shared by every instance. The static constructor builds it once, so handler settings and
		/// default headers apply to all calls.
		/// </summary>
		private static readonly HttpClient httpClient;

		static SoapClientService()
		{
			HttpClientHandler handler = new HttpClientHandler();
			handler.UseProxy = false;
			handler.ServerCertificateCustomValidationCallback = (message, cert, chain, errors) => true;
			// If this setter throws, the handler keeps its default protocols and construction goes
			// on.
			try
			{
				handler.SslProtocols = SslProtocols.Tls | SslProtocols.Tls11 | SslProtocols.Tls12 | SslProtocols.Tls13;
			}
			catch
			{ 
			}

			httpClient = new HttpClient(handler);
			httpClient.DefaultRequestHeaders.Add("User-Agent", "Mozilla/4.0 (compatible; MSIE 6.0; Windows NT 5.1; SV1; ..NET CLR 1.1.4322; InfoPath.1; .NET CLR 2.0.50727)");
			// With no client-level limit, the token that SendRequest creates for each call is the
			// only time limit on a request.
			httpClient.Timeout = System.Threading.Timeout.InfiniteTimeSpan;
		}
		
		private const int httpPort = 9090;
		private const int httpPort_Ssl = 9091;
		private const string ContentTypeSoapXml = "application/soap+xml";
		private string url;

		/// <summary>
		/// These markers are passed to the parser's GetXOPElement to find an include element in the
		/// raw reply bytes.
		/// </summary>
		private byte[] xopElemStart = Encoding.ASCII.GetBytes("<xop:Include");
		private byte[] xopElemEnd = Encoding.ASCII.GetBytes(">");
		/// <summary>
		/// Each Invoke that parses a reply overwrites this with the parser's parts. MessageParts
		/// exposes the same dictionary.
		/// </summary>
		private Dictionary<string, byte[]> responceParts = new Dictionary<string, byte[]>();

		public SoapClientService(string service)
		{
			this.url = service;
		}

		public string Url
		{
			get { return url; }
			set { url = value; }
		}

		/// <summary>
		/// Value in seconds. SendRequest treats 10 or less, including the default 0, as 180.
		/// </summary>
		public int Timeout
		{
			get;
			set;
		}

		public Dictionary<string, byte[]> MessageParts
		{
			get { return responceParts; }
		}

		/// <summary>
		/// Same as the three-argument overload, with no root element name.
		/// </summary>
		public object Invoke(SoapRequest request, Type retType)
		{
			return Invoke(request, retType, null);
		}

		/// <summary>
		/// Blocks on PostAsync(...).Result, so failures usually arrive wrapped in an
		/// AggregateException. That is why the second catch unwraps it to find a cancellation.
		/// </summary>
		private HttpResponseMessage SendRequest(string requestUrl, SoapRequest request)
		{
			var content = new StringContent(request.GetRequest(), Encoding.UTF8, ContentTypeSoapXml);
			content.Headers.Add("Acccept-Language", "*/*");

			var cancellationToken = new CancellationTokenSource();
			// For example, Timeout 5 gives 180 s and Timeout 60 gives 60 s.
			int timeout = Timeout <= 10 ? 180 : Timeout;
			cancellationToken.CancelAfter(TimeSpan.FromSeconds(timeout));

			try
			{
				var response = httpClient.PostAsync(requestUrl, content, cancellationToken.Token).Result;
				if (response.IsSuccessStatusCode)
				{
					cancellationToken.Cancel();
				}

				// Non-success statuses are returned, not thrown, so Invoke can see 307 redirects
				// and error bodies.
				return response;
			}
			catch (OperationCanceledException ex)
			{
				log.LogError(ex, "SendRequest(): Timeout has expired.");
				// Invoke calls this method before its own try block, so this WebException reaches
				// Invoke's caller as is.
				throw new WebException("Timeout has expired.", WebExceptionStatus.Timeout);
			}
			catch (AggregateException ex)
			{
				log.LogError(ex, "SendRequest(): Exception occurred during sending request.");
				Exception exception = ex.GetBaseException();
				if (exception is OperationCanceledException)
				{
					log.LogError(exception, "SendRequest(): Timeout has expired.");
					throw new WebException("Timeout has expired.", WebExceptionStatus.Timeout);
				}

				// Any other failure is rethrown with the AggregateException kept.
				throw;
			}
		}

		/// <summary>
		/// Sends the request, follows one SSL-mode redirect by calling itself, and then parses the
		/// body only when retType is given. With a null retType the result is null.
		/// </summary>
		public object Invoke(SoapRequest request, Type retType, string rootName)
		{
			object retval = null;

			log.LogDebug("Invoke Url={0}:", Url);

			var httpResponce = SendRequest(Url, request);

			Stream responseStream = null;
			Stream responceMessage = null;

			try
			{
				bool sslModeChanged = false;
				try
				{
					// RedirectKeepVerb is HTTP 307.
					if (httpResponce.StatusCode == HttpStatusCode.RedirectKeepVerb)
					{
						Uri responceLocation = httpResponce.Headers.Location;
						Uri requestUri = httpResponce.RequestMessage.RequestUri;

						if (responceLocation.LocalPath == requestUri.LocalPath &&
							responceLocation.Host == requestUri.Host &&
							Math.Abs(responceLocation.Port - requestUri.Port) == 1)
						{
							if ((responceLocation.Scheme == "http" && requestUri.Scheme == "https") ||
								(responceLocation.Scheme == "https" && requestUri.Scheme == "http"))
							{
								Url = responceLocation.ToString();
								GlobalEventArgs param = new GlobalEventArgs(SSL_MODE_HAS_CHANGED);
								param["ip-address"] = responceLocation.Host;
								sslModeChanged = true;
							}
						}
					}
				}
				catch (Exception ex)
				{
					// Any failure in this check, such as a missing Location header, is logged, and
					// the reply is then processed as received.
					log.LogError("Invoke: Exception occured during check SSL connection: " + ex.Message);
				}

				if (sslModeChanged)
				{
					// The retry uses the updated Url. The finally block below still runs for this
					// call.
					return Invoke(request, retType, rootName);
				}

				responseStream = httpResponce.Content.ReadAsStreamAsync().Result;

				if (retType != null)
				{
					var responceParser = new SoapResponseParser(responseStream, retType, rootName, false, request);

					// This replaces the dictionary that MessageParts returns.
					responceParts = responceParser.MessageParts;
					responceMessage = responceParser.OutputStream();

					try
					{
						Stream souceStream = responceMessage;
						bool isChanges = false;
						byte[] messageBody = null;

						// If we have any parts beside of soap part we need to base64 them and inline to soap message
						if (responceParts.Count > 1)
						{
							using (var ms = new MemoryStream())
							{
								souceStream.CopyTo(ms);
								messageBody = ms.ToArray();
							}
							// On each pass the include element is looked up again in the current
							// body. It is replaced only when its bytes contain the part's key, so
							// every non-soap part gets one attempt.
							foreach (var part in responceParts.Where(p => !p.Key.Equals("soap-xml")))
							{
								byte[] xopElem = responceParser.GetXOPElement(messageBody, xopElemStart, xopElemEnd);
								if (responceParser.IndexOf(xopElem, Encoding.ASCII.GetBytes(part.Key), 0) != -1)
								{
									string encodedPart = Convert.ToBase64String(part.Value);
									messageBody = responceParser.Replace(messageBody, xopElem, Encoding.GetEncoding(0).GetBytes(encodedPart));
									isChanges = true;
								}
							}
						}

						var responceXmlSettings = new XmlReaderSettings();
						responceXmlSettings.IgnoreWhitespace = false;

						// The rebuilt byte body is read only when at least one replacement
						// happened. Otherwise the parser's output stream is read.
						var responseXmlReader = isChanges && messageBody != null
							? XmlReader.Create(new StreamReader(new MemoryStream(messageBody)), responceXmlSettings)
							: XmlReader.Create(new StreamReader(responceMessage), responceXmlSettings);

						var s = new XmlSerializer(retType);
						retval = s.Deserialize(responseXmlReader);
					}
					catch (InvalidOperationException ex)
					{
						// ex.InnerException can be null. The guard keeps a logging failure from
						// replacing the original error.
						try
						{
							log.LogError("Invoke() ex.Message: " + ex.Message);
							log.LogError("Invoke() ex.InnerException.Message: " + ex.InnerException.Message);
							log.LogError("Invoke() ex.InnerException.StackTrace: " + ex.InnerException.StackTrace);

							string resultString = LogProtector.Protect(responceParser.ResultString);
							log.LogError("Invoke() responceParser.ResultString: " + resultString);
						}
						catch
						{ 
						}
						
						// The new exception carries the raw soap-xml part if there is one,
						// otherwise the parser's ResultString. If neither exists, the original
						// exception is rethrown.
						if (responceParser.MessageParts.ContainsKey("soap-xml"))
						{
							throw new BravaliaDeserializationException(Encoding.ASCII.GetString(responceParser.MessageParts["soap-xml"]), ex);
						}
						else if (responceParser.ResultString != null)
						{
							throw new BravaliaDeserializationException(responceParser.ResultString, ex);
						}
						else
						{
							throw;
						}
					}
				}
			}
			catch (WebException ex)
			{
				try
				{
					log.LogError("Invoke() e.Message: " + ex.Message);
					log.LogError("Invoke() e.StackTrace: " + ex.StackTrace);
					if (ex.InnerException != null)
					{
						log.LogError("Invoke() e.InnerException.Message: " + ex.InnerException.Message);
						log.LogError("Invoke() e.InnerException.StackTrace: " + ex.InnerException.StackTrace);
					}
				}
				catch
				{
				}
				
				// Wraps any WebException raised while checking, reading or parsing the reply,
				// together with its Response.
				throw new SoapClientException(ex.Response, ex);
			}
			finally
			{
				// Both streams are disposed on every exit path, including the early return after a
				// redirect.
				if (responceMessage != null)
				{
					responceMessage.Dispose();
				}
				if (responseStream != null)
				{
					responseStream.Dispose();
				}
			}

			return retval;
		}

		public static bool ValidateServerCertificate(Object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
		{
			return true;
		}
	}
}
