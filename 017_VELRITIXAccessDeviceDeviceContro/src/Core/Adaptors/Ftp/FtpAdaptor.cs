/*
 * Uploads data to an FTP server through System.Net.FtpClient and reports the outcome as an integer
 * status. The file overload reads the whole local file into memory and hands the bytes to the byte
 * overload, which opens a client, writes them to the remote path and returns 0 or 1. TryConnect
 * only checks its argument.
 */
using System;
using System.IO;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Interfaces;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;
using System.Net;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp {
    /// <summary>
    /// Keeps no per-call state, so each Put builds its own client from the parameters it is given.
    /// </summary>
    class FtpAdaptor : Adaptor, IFtpAdaptor {
        private static readonly ILogger<FtpAdaptor> Log = Logger.Create<FtpAdaptor>();

        /// <summary>
        /// 
        /// </summary>
        public FtpAdaptor() {
            AdaptorName = "Ftp";
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public bool TryConnect(FtpParams parameters) {
            // Returns true for any non-null parameters without contacting a server; for null, the
            // ArgumentException matches none of the catch clauses below, so it reaches the caller.
            try {
                if(parameters == null) {
                    throw new ArgumentException("FtpParameters cannot be null");
                }
            }
            catch(System.UriFormatException e) {
                FtpAdaptor.Log.LogError("FtpAdaptor.TryConnect(): UriFormatException caught: ", e);
                return false;
            }
            catch(IOException e) {
                FtpAdaptor.Log.LogError("FtpAdaptor.TryConnect(): IOException caught: " , e);
                return false;
            }
            catch(WebException e) {
                FtpAdaptor.Log.LogError("FtpAdaptor.TryConnect(): WebException caught: ", e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="fileName"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int Put(FtpParams parameters, string fileName, string path) {
            int ret;
            // File errors such as a missing local file are not caught here and propagate, unlike
            // failures inside the byte overload, which come back as 1.
            using(FileStream fileReadStream = System.IO.File.Open(fileName, FileMode.Open, FileAccess.Read)) {
                using(var reader = new BinaryReader(fileReadStream)) {
                    var bytes = reader.ReadBytes((int)fileReadStream.Length);
                    ret = Put(parameters, bytes, path);
                }
            }

            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="parameters"></param>
        /// <param name="bytes"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public int Put(FtpParams parameters, byte[] bytes, string path) {
            try {
                if(parameters == null) {
                    throw new ArgumentException("FtpParameters cannot be null");
                }

                // The client is disposed at the end of this block, which closes the connection
                // even after a failed write.
                using(var client = new System.Net.FtpClient.FtpClient()) {
                    // Credentials, the connect call and the folder check apply only when a user
                    // name is given; with no user the write connects anonymously.
                    client.Host = parameters.Address;
                    client.Port = parameters.Port;
                    if (!string.IsNullOrEmpty(parameters.User))
                    {
                        client.Credentials = new System.Net.NetworkCredential(parameters.User, parameters.Pass);
                        client.Connect();

                        var dirName = Path.GetDirectoryName(path);
                        if (!client.DirectoryExists(dirName))
                            client.CreateDirectory(dirName, true);
                    }
                    // The whole array is written in one call from offset 0, and disposing the
                    // stream finishes the transfer.
                    using (var stream = client.OpenWrite(path, System.Net.FtpClient.FtpDataType.Binary)) {
                        stream.Write(bytes, 0, bytes.Length);
                    }
                }
            }
            catch(Exception e) {
                // Every failure, including null parameters or a null byte array, is logged and
                // mapped to 1, the value of FtpData.FTP_UNKNOWNERROR; success returns 0, the value
                // of FTP_SUCCESS.
                FtpAdaptor.Log.LogError("Put: Exception caught: " , e);
                return 1;
            }

            return 0;
        }
    }
}
