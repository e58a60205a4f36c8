// Stand-in printer: its command center, the device's web pages over HTTP on 127.0.0.1 (port 80), where 017's login controller signs in to a WC3 device by its command center (LoginController.LoginByCommandCenterPasswordHttp_WC3, Wc3CommandCenterLogin).
using System.Net;
using System.Text;
using Lextm.SharpSnmpLib;

namespace Stubs.Printer
{
    /// <summary>
    /// The top page (/) names the device (sysName and sysLocation as they are now); any other path
    /// is not found (404). The device asks for no authentication (as on its SOAP side), so the page
    /// is answered to every caller, with or without the command center password.
    /// </summary>
    internal sealed class CommandCenter
    {
        private static readonly ObjectIdentifier SysName = new ObjectIdentifier("1.3.6.1.2.1.1.5.0");
        private static readonly ObjectIdentifier SysLocation = new ObjectIdentifier("1.3.6.1.2.1.1.6.0");

        private readonly PrinterMib _mib;

        public CommandCenter(PrinterMib mib)
        {
            _mib = mib;
        }

        /// <summary>Serves requests until the process ends; false when the port cannot be had.</summary>
        public bool Start(int port) => SoapServer.Listen(port, "Command center", Serve);

        private void Serve(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            Console.WriteLine($"HTTP {context.Request.HttpMethod} {path}");
            context.Response.StatusCode = path == "/" ? 200 : 404;
            var body = Encoding.UTF8.GetBytes(path == "/"
                ? $"<html><head><title>{WebUtility.HtmlEncode(_mib.Get(SysName)?.ToString())}</title></head><body>{WebUtility.HtmlEncode(_mib.Get(SysLocation)?.ToString())}</body></html>"
                : "not found");
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.KeepAlive = false;
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
