using System;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor 
{
    /// <summary>
    /// The connection to one printer on one port, with a reply cache over the send-and-receive
    /// exchange.
    /// </summary>
    public interface IAdaptor : IDisposable
    {
        /// <summary>
        /// DP portname (name of the virtual port that driver (Lnm/Lnt/Lu) monitors on)
        /// </summary>
        string PortName { get; }

        /// <summary>
        /// Printer name according to the printing system (RM /CUPS)
        /// </summary>
        string PrinterName { get; }

        /// <summary>
        /// No comment
        /// </summary>
        string Handle { get; }

        /// <summary>
        /// System status (reflects status of the connection)
        /// </summary>
        bool IsConnected { get; set; }

        /// <summary>
        /// Printer status
        /// </summary>
        string Status { get; }

        /// <summary>
        /// Current panel message
        /// </summary>
        string PanelMessage { get; }

        /// <summary>
        /// Total printed (general total counter)
        /// </summary>
        int TotalPrintedPages { get; }

        /// <summary>
        /// Append command to the sent response to the cache
        /// </summary>
        /// <param name="command">Command article to sent to device</param>
        string CachedSendReceive(string command);

        /// <summary>
        /// Clears cache
        /// </summary>
        void ClearCache();

        /// <summary>
        /// Clears and repopulates cache
        /// </summary>
        void RefreshCache();

        /// <summary>
        /// Sets cache expiration interval
        /// </summary>
        /// <param name="milliseconds"></param>
        void SetCacheExpiration(long milliseconds);

    }
}
