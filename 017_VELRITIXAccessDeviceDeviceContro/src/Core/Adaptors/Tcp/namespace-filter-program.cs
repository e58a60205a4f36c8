/*
 * Sends and receives text or bytes over a single TCP connection, and carries the connection
 * settings and results. TcpAdaptor must be given a TcpTarget or TcpParams and connected before
 * Read, Write or WriteRead. Those methods share the client, stream and writer fields, and any I/O
 * failure that closes the socket nulls them, so later calls report TCP_UNKNOWNERROR until Connect
 * succeeds again. Reads collect bytes until the peer closes or a read fails, and results come back
 * as TcpData with a status code instead of exceptions. TcpParams and TcpTarget read port and
 * timeout from hashtables keyed "tcp-port" and "tcp-timeout".
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp
{
    public class TcpAdaptor : Adaptor, ITcpAdaptor
    {
        /// <summary>
        /// One logger is shared by all instances.
        /// </summary>
        private static readonly ILogger<TcpAdaptor> logger = OBROVIK.Utility.Common.Log.Logger.Create<TcpAdaptor>();

        /// <summary>
        /// client, stream and writer are set together by Connect and cleared together by
        /// CloseSocket; a null client means not connected.
        /// </summary>
        private TcpClient client;
        private Stream stream;
        private StreamWriter writer;
        private TcpTarget target;

        public TcpAdaptor()
        {
            AdaptorName = "Tcp";
        }

        public TcpTarget Target
        {
            set { target = value; }
        }

        /// <summary>
        /// Builds TcpParams from the target set through Target and throws ArgumentException when
        /// none was set; the long timeout is cast to int for the socket timeouts.
        /// </summary>
        public int Connect(long session)
        {
            if (target == null)
            {
                throw new ArgumentException("TcpTarget cannot be null. Please set target to adaptor.");
            }
            TcpParams parameters = new TcpParams(target.HostAddress, target.Port, (int)target.Timeout);
            return Connect(parameters);
        }

        public int Connect(TcpParams parameters)
        {
            try
            {
                if (parameters == null)
                {
                    throw new ArgumentException("TcpParameters cannot be null");
                }
                IPAddress address;
                // A literal IP address selects the matching address family, so an IPv6 literal
                // gets an IPv6 socket; host names use the default client.
                if (IPAddress.TryParse(parameters.Address, out address))
                {
                    client = new TcpClient(address.AddressFamily);
                }
                else
                {
                    client = new TcpClient();
                }
                // Wait blocks until connected and wraps failures in AggregateException, which is
                // caught below; the timeouts are set only after connecting, so they do not bound
                // the connect itself.
                client.ConnectAsync(parameters.Address, parameters.Port).Wait();
                client.ReceiveTimeout = parameters.Timeout;
                client.SendTimeout = parameters.Timeout;
                stream = client.GetStream();
                // The ASCII writer has AutoFlush set, so each WriteLine is sent at once;
                // characters outside ASCII are replaced during encoding.
                writer = new StreamWriter(stream, Encoding.ASCII);
                writer.AutoFlush = true;
            }
            catch (IOException ex)
            {
                // On failure the partly built socket is released and 1 is returned; 0 means
                // connected.
                logger.LogError("Connect(): Exception caught:", ex);
                CloseSocket();
                return 1;
            }
            catch (AggregateException ex)
            {
                logger.LogError("Connect(): Exception caught:", ex);
                CloseSocket();
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Reads until the peer closes the connection (ReadByte returns -1) or a read fails; each
        /// byte becomes one char, so multi-byte text is not decoded.
        /// </summary>
        public TcpData Read()
        {
            StringBuilder buffer = new StringBuilder(0);
            TcpData result = new TcpData();
            if (client != null)
            {
                bool received = false;
                try
                {
                    int value;
                    while ((value = stream.ReadByte()) != -1)
                    {
                        buffer.Append((char)value);
                        received = true;
                    }
                }
                catch (SocketException ex)
                {
                    // A SocketException after some bytes arrived keeps the success status and
                    // returns what was read.
                    if (!received)
                    {
                        logger.LogError("Read(): SocketException caught: ", ex);
                        result.ErrorStatus = TcpData.TCP_TIMEOUT;
                    }
                }
                catch (IOException ex)
                {
                    // The stream reports a receive timeout as an IOException; with nothing
                    // received the socket is closed, while partial data is kept and returned
                    // trimmed.
                    if (!received)
                    {
                        logger.LogError("Read(): IOException caught: ", ex);
                        CloseSocket();
                        result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                        return result;
                    }
                }
                // Trim removes leading and trailing whitespace, line breaks included.
                result.Data = buffer.ToString().Trim();
            }
            else
            {
                // When not connected there is no data, and the status is TCP_UNKNOWNERROR.
                result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return result;
        }

        /// <summary>
        /// Sends the text followed by a line terminator through the ASCII writer.
        /// </summary>
        public TcpData Write(string data)
        {
            TcpData result = new TcpData();
            if (client != null)
            {
                try
                {
                    writer.WriteLine(data);
                }
                catch (SocketException ex)
                {
                    logger.LogError("Write(): SocketException caught: ", ex);
                    result.ErrorStatus = TcpData.TCP_TIMEOUT;
                }
                catch (IOException ex)
                {
                    logger.LogError("Write(): IOException caught: ", ex);
                    CloseSocket();
                    result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                    return result;
                }
            }
            else
            {
                result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return result;
        }

        /// <summary>
        /// Sends raw bytes through the writer's underlying stream, bypassing ASCII encoding and the
        /// line terminator; a null array throws NullReferenceException outside these catches.
        /// </summary>
        public TcpData Write(byte[] data)
        {
            TcpData result = new TcpData();
            if (client != null)
            {
                try
                {
                    writer.BaseStream.Write(data, 0, data.Length);
                }
                catch (SocketException ex)
                {
                    logger.LogError("Write(): SocketException caught: ", ex);
                    result.ErrorStatus = TcpData.TCP_TIMEOUT;
                }
                catch (IOException ex)
                {
                    logger.LogError("Write(): IOException caught: ", ex);
                    CloseSocket();
                    result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                    return result;
                }
            }
            else
            {
                result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return result;
        }

        /// <summary>
        /// Sends one line, then reads until the peer closes or a read fails; it is virtual, so
        /// subclasses can change the exchange.
        /// </summary>
        public virtual TcpData WriteRead(string data)
        {
            StringBuilder buffer = new StringBuilder(0);
            string response = null;
            TcpData result = new TcpData();
            if (client != null)
            {
                try
                {
                    writer.WriteLine(data);
                    // The inner handlers cover the read, and the outer ones cover the write.
                    try
                    {
                        int value;
                        while ((value = stream.ReadByte()) != -1)
                        {
                            buffer.Append((char)value);
                        }
                        response = buffer.ToString().Trim();
                    }
                    catch (SocketException ex)
                    {
                        logger.LogError("WriteRead(): SocketException caught: ", ex);
                        result.ErrorStatus = TcpData.TCP_TIMEOUT;
                    }
                    catch (IOException ex)
                    {
                        // A read failure after partial data returns that data with success status;
                        // with no data the socket is closed and TCP_UNKNOWNERROR is returned.
                        if (buffer.Length == 0)
                        {
                            logger.LogError("WriteRead(): IOException caught: ", ex);
                            result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                            CloseSocket();
                            return result;
                        }
                        response = buffer.ToString().Trim();
                    }
                    // After a SocketException in the read, response is still null, so Data is null
                    // with TCP_TIMEOUT.
                    result.Data = response;
                }
                catch (SocketException ex)
                {
                    logger.LogError("WriteRead(): SocketException caught: ", ex);
                    result.ErrorStatus = TcpData.TCP_TIMEOUT;
                }
                catch (IOException ex)
                {
                    logger.LogError("WriteRead(): IOException caught: ", ex);
                    result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
                    CloseSocket();
                    return result;
                }
            }
            else
            {
                result.ErrorStatus = TcpData.TCP_UNKNOWNERROR;
            }
            return result;
        }

        /// <summary>
        /// Changes both timeouts on an open connection; it does nothing when not connected.
        /// </summary>
        public void SetTimeout(int timeout)
        {
            if (client == null)
            {
                return;
            }
            client.SendTimeout = timeout;
            client.ReceiveTimeout = timeout;
        }

        public void Disconnect()
        {
            CloseSocket();
        }

        /// <summary>
        /// Disposes client, stream and writer; the fields are nulled afterwards even when disposal
        /// throws an IOException.
        /// </summary>
        private void CloseSocket()
        {
            try
            {
                if (client != null)
                {
                    client.Dispose();
                }
                if (stream != null)
                {
                    stream.Dispose();
                }
                if (writer != null)
                {
                    writer.Dispose();
                }
            }
            catch (IOException ex)
            {
                logger.LogError("CloseSocket(): IOException caught: ", ex);
            }
            client = null;
            stream = null;
            writer = null;
        }
    }

    /// <summary>
    /// Result of a TCP call: ErrorStatus defaults to TCP_SUCCESS (0), and Data stays null unless a
    /// read produced text.
    /// </summary>
    public class TcpData
    {
        public const int TCP_SUCCESS = 0;
        public const int TCP_UNKNOWNERROR = 1;
        public const int TCP_TIMEOUT = 2;

        private int errorStatus;
        private string data;

        public TcpData()
        {
        }

        public int ErrorStatus
        {
            get { return errorStatus; }
            set { errorStatus = value; }
        }

        public string Data
        {
            get { return data; }
            set { data = value; }
        }
    }

    /// <summary>
    /// Connection settings using the same "tcp-port" and "tcp-timeout" keys as the hashtables;
    /// timeout is in milliseconds, as it is passed to the socket timeouts.
    /// </summary>
    public class TcpParams : BaseParams
    {
        public const string TCP_TIMEOUT = "tcp-timeout";
        public const string TCP_PORT = "tcp-port";

        private int port;
        private int timeout;

        /// <summary>
        /// The defaults of port 9100 and 60000 ms apply only to this constructor; the others leave
        /// an unset port or timeout at 0.
        /// </summary>
        public TcpParams(string address) : base(address)
        {
            port = 9100;
            timeout = 60000;
        }

        public TcpParams(string address, int port) : base(address)
        {
            this.port = port;
        }

        public TcpParams(string address, int port, int timeout) : base(address)
        {
            this.port = port;
            this.timeout = timeout;
        }

        /// <summary>
        /// Values must be boxed ints or the cast throws InvalidCastException; missing keys leave 0,
        /// and the address comes from the "address" key.
        /// </summary>
        public TcpParams(Hashtable tcpParams) : base((string)tcpParams["address"])
        {
            object value = tcpParams[TCP_TIMEOUT];
            if (value != null)
            {
                timeout = (int)value;
            }
            value = tcpParams[TCP_PORT];
            if (value != null)
            {
                port = (int)value;
            }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public int Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public Hashtable ToHashtable()
        {
            Hashtable table = new Hashtable();
            ToHashtable(table);
            return table;
        }

        /// <summary>
        /// Writes port and timeout into the given table, overwriting existing keys, and returns the
        /// same table; any exception while writing is ignored.
        /// </summary>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            try
            {
                otherParams[TCP_PORT] = port;
                otherParams[TCP_TIMEOUT] = timeout;
            }
            catch
            {
            }
            return otherParams;
        }

        /// <summary>
        /// Shallow copy of all fields, including those of BaseParams.
        /// </summary>
        public TcpParams Clone()
        {
            return (TcpParams)MemberwiseClone();
        }
    }

    /// <summary>
    /// A target with port 9100 and a 60000 ms timeout unless the table supplies other values.
    /// </summary>
    public class TcpTarget : Target
    {
        protected int port = 9100;
        protected long timeout = 60000L;

        public TcpTarget(Hashtable targetinfo) : base(targetinfo)
        {
            object tcpPort = targetinfo["tcp-port"];
            if (tcpPort != null)
            {
                port = (int)tcpPort;
            }
            object tcpTimeout = targetinfo["tcp-timeout"];
            // The timeout must be boxed as long here, unlike TcpParams, which expects int; an int
            // value throws InvalidCastException.
            if (tcpTimeout != null)
            {
                timeout = (long)tcpTimeout;
            }
        }

        public virtual int Port
        {
            get { return port; }
        }

        public virtual long Timeout
        {
            get { return timeout; }
        }
    }
}
