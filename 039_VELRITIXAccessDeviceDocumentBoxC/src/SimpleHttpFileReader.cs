using System;
using System.Text;
using System.IO;
using System.Net.Sockets;

namespace VELRITIX.AccessDevice.DocumentBoxController
{
    /// <summary>
    /// Fetches one file over plain HTTP/1.1 on port 80 with a raw socket and returns the body as a
    /// stream positioned at zero.
    /// </summary>
    public class SimpleHttpFileReader
    {
        private static string CONTENT_LENGTH = "Content-Length:";

        public Stream downloadFile(string host, string path) 
        {
            byte[] file_data;

            MemoryStream ms_response = new MemoryStream();
                
            Socket callSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            callSocket.Connect(host, 80); // Hard coded for port 80.
            // The timeout is set after Connect, so it covers only the receive calls. A receive
            // that waits longer than 30 seconds throws.
            callSocket.ReceiveTimeout = 30000;

            if (callSocket.Connected)
            {
                string http_send_command = "";
                // set request line
                http_send_command += "GET " + path + " HTTP/1.1\r\n";
                // set request header
                http_send_command += "Accept: */*\r\n";
                http_send_command += "Host: " + host + "\r\n";
                http_send_command += "Connection: Keep-Alive\r\n\r\n";

                file_data = Encoding.UTF8.GetBytes(http_send_command);

                callSocket.Send(file_data);

                //The result is received in chunks by looping, putting each chunk in a MemoryStream
                //Here we repeatedly call callSocket.Receive until we get back 0 bytes, which indicates the end of the result
                //or until the number of bytes given by the Content-Length header has been received
                int bytes_received = 0;
                int totalByte = 0;
                int totalContentByte = 0;
                bool isGetContentLeng = false;
                // The receive buffer is 0x186A0 bytes. Each Receive fills at most this much.
                file_data = new byte[0x186A0];

              while ((bytes_received = callSocket.Receive(file_data)) != 0)
                {

                    int startIndex = 0;

                    // Only the first chunk that holds the blank line is scanned for headers. Later
                    // chunks are written whole as body.
                    if (!isGetContentLeng)
                    {
                        string sdata = Encoding.UTF8.GetString(file_data, 0, bytes_received);

                        if (sdata.IndexOf("\r\n\r\n") != -1)
                        {
                            // Skips the four-byte "\r\n\r\n" so that only body bytes are counted
                            // and written. For example, a 300-byte chunk with the blank line
                            // ending at index 120 leaves 180 body bytes.
                            startIndex = sdata.IndexOf("\r\n\r\n") + 4;
                            bytes_received = bytes_received - startIndex;

                            // This assumes the header block arrived in one chunk. Without
                            // Content-Length the body is read until the peer closes.
                            int lengTagIndex = sdata.IndexOf(CONTENT_LENGTH);
                            if (lengTagIndex != -1)
                            {
                                int lengEndTagIndex = sdata.IndexOf("\r\n", lengTagIndex);

                                totalContentByte = int.Parse(sdata.Substring(lengTagIndex + CONTENT_LENGTH.Length, (lengEndTagIndex - lengTagIndex) - CONTENT_LENGTH.Length));
                            }
                            else
                            {
                                totalContentByte = -1;
                            }

                            isGetContentLeng = true;
                        }
                    }

                    ms_response.Write(file_data, startIndex, bytes_received);
                    totalByte = totalByte + bytes_received;

                    // The loop stops once the body count equals Content-Length. Otherwise it runs
                    // until the peer closes, since the request asks for keep-alive.
                    if (totalContentByte == totalByte)//Check Content-Length 
                    {
                        break;
                    }
                }

                callSocket.Dispose();
            }
                        
            // The stream is rewound so callers read from the start. If the socket never connects,
            // the stream comes back empty.
            ms_response.Position = 0;

            return ms_response;
        }
    }
}
