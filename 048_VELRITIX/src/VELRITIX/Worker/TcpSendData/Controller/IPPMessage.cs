/*
 * Builds an IPP request in binary form and posts it over HTTPS to a device. IppTagMsg encodes one
 * named attribute, and IppMessage collects these through addTag. WriteIppMessage frames them with
 * the version, operation and request-id header, the attribute group delimiters and the raw content
 * data. SendData then builds the URL from host and path, posts the framed bytes as application/ipp
 * and reduces the outcome to an int status, with 0 meaning success.
 */
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace VELRITIX.Worker.TcpSendData.Controller
{
    /// <summary>
    /// One attribute entry: a value tag byte plus a UTF-8 name and value.
    /// </summary>
    public class IppTagMsg
    {
        private IppTag tag;

        private string name = string.Empty;

        private string value = string.Empty;


        public IppTagMsg(IppTag tag, string name, string value)
        {
            this.tag = tag;
            this.name = name;
            this.value = value;
        }

        /// <summary>
        /// Writes the tag, then a two-byte length whose high byte is 0 followed by the name bytes,
        /// then the same for the value. Example: name "ab" and value "x" give tag, 00 02 'a' 'b',
        /// 00 01 'x'.
        /// </summary>
        public void WriteBytes(Stream ms)
        {
            ms.WriteByte((byte)tag);
            var nameBs = Encoding.UTF8.GetBytes(name);
            ms.WriteByte(0);
            ms.WriteByte((byte)nameBs.Length);
            ms.Write(nameBs, 0, nameBs.Length);
            var valueBs = Encoding.UTF8.GetBytes(value);
            ms.WriteByte(0);
            ms.WriteByte((byte)valueBs.Length);
            ms.Write(valueBs, 0, valueBs.Length);
        }
    }

    public sealed class IppMessage
    {
        private static readonly ILogger<IppMessage> _logger = IoC.Instance().Get<ILogger<IppMessage>>();

        private byte majarVersion = 1;

        private byte minorVersion = 0;

        private IppOperation operation = IppOperation.GetPrinterAttributes;

        /// <summary>
        /// Payload appended after the end-of-attributes tag; it must be non-null when
        /// WriteIppMessage runs.
        /// </summary>
        private byte[] contentData;

        private readonly List<IppTagMsg> tagList = new List<IppTagMsg>();
        
        public IppMessage(IppOperation operation, byte[] data)
        {
            this.operation = operation; 
            contentData = data;
        }

        public void addTag(IppTagMsg tag)
        { 
            tagList.Add(tag);
        }

        /// <summary>
        /// Writes the header first: the two version bytes, a two-byte operation id with high byte
        /// 0, and request id 1 as four bytes. Tag 0x01 then opens the operation attributes, 0x02
        /// opens an empty job attributes group, and 0x03 ends the attributes before contentData.
        /// The stream is returned positioned at its end, so readers must seek to 0 first, as
        /// SendData does.
        /// </summary>
        public Stream WriteIppMessage() 
        {
            Stream ms = new MemoryStream();

            ms.WriteByte(majarVersion);
            ms.WriteByte(minorVersion);
            ms.WriteByte(0);

            ms.WriteByte((byte)operation);
            ms.WriteByte(0);
            ms.WriteByte(0);
            ms.WriteByte(0);
            ms.WriteByte(1);

            ms.WriteByte(0x01);

            // attributesTag
            foreach (var msg in tagList) 
            {
                msg.WriteBytes(ms);
            }

            ms.WriteByte(0x02);

            ms.WriteByte(0x03);
            ms.Write(contentData, 0, contentData.Length);

            return ms;
        }

        /// <summary>
        /// HTTPSとなる2フィード情報出力向けのため、証明書の検証は行わない。<br/>
        /// 検証を行いたい場合は除去のこと。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="certificate"></param>
        /// <param name="chain"></param>
        /// <param name="errors"></param>
        /// <returns>true</returns>
        public bool CheckValidationResult(
            object sender, X509Certificate? certificate, X509Chain? chain, System.Net.Security.SslPolicyErrors errors) =>true;

        public async Task<int> SendData(string host, string url)
        {
            _logger.LogDebug("SendData(\"{Host}\", \"{Url}\") started", host, url);

            var retStatus = 0;

            try
            {
                // composite string url
                string requestedUrl;
                if (IPAddress.TryParse(host, out var cast) && cast.AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
                {
                    // IPv6
                    requestedUrl = $"https://[{host.Replace("%" + cast.ScopeId.ToString(), string.Empty)}]{url}";
                }
                else
                {
                    // IPv4
                    requestedUrl = "https://" + host + url;
                }

                // 証明書の検証を行わない
                using var httpClientHandler = new HttpClientHandler
                {
                    ServerCertificateCustomValidationCallback = CheckValidationResult,
                    UseProxy = false
                };

                using var httpClient = new HttpClient(httpClientHandler);
                using var ms = WriteIppMessage();

                // ストリームをHttpContentに変換
                ms.Seek(0, SeekOrigin.Begin);
                // Copies the whole framed message into one buffer for ByteArrayContent.
                byte[] mData = new byte[ms.Length];
                ms.Read(mData, 0, mData.Length);
                var content = new ByteArrayContent(mData);
                content.Headers.ContentType = MediaTypeHeaderValue.Parse("application/ipp");

                var httpResponse = await httpClient.PostAsync(new Uri(requestedUrl), content);

                // Any status other than 200 is returned as its numeric HTTP code, for example 404;
                // a 200 reply keeps 0.
                if (httpResponse.StatusCode != HttpStatusCode.OK)
                {
                    retStatus = Convert.ToInt32(httpResponse.StatusCode);
                }

            }
            catch (WebException e)
            {
                // A WebException returns its WebExceptionStatus as an int. Any other failure,
                // including HttpClient request errors and timeouts, returns the ConnectFailure
                // value.
                retStatus = Convert.ToInt32(e.Status);
                _logger.LogError("SendData() has failed. Exception: " + e.ToString());
            }
            catch (Exception e)
            {
                retStatus = Convert.ToInt32(WebExceptionStatus.ConnectFailure);
                _logger.LogError($"SendData() has failed. Exception: {e}");
            }

            _logger.LogDebug("SendData(\"{Host}\", \"{Url}\") returned \"{Status}\"", host, url, retStatus);
            return retStatus;
        }
    }
}
