/*
 * Carries FTP connection settings, namely port, timeout, user and password, on top of an address
 * handled by BaseParams. Constructors fill them from arguments or from a Hashtable, and
 * ToHashtable writes them back under the same keys FtpTarget reads, so settings can pass between
 * the two types as a table.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp
{
    /// <summary>
    /// 
    /// </summary>
    public class FtpParams: BaseParams
    {
        private string user;
        private string pass;
        /// <summary>
        /// Defaults when not given: port 21 and a timeout of 60000, which is 60 seconds if the unit
        /// is milliseconds.
        /// </summary>
        private int port = 21;
        private long timeout = 60000L;

        public FtpParams(string address) : base(address)
        {
        }

        public FtpParams(string address, int port): base(address)
        {
            this.port = port;
        }

        public FtpParams(string address, int port, long timeout) : base(address)
        {
            this.port = port;
            this.timeout = timeout;
        }

        public FtpParams(string address, string user, string pass) : base(address)
        {
            this.user = user;
            this.pass = pass;
        }

        public FtpParams(string address, int port, long timeout, string user, string pass):base(address)
        {
            this.port = port;
            this.timeout = timeout;
            this.user = user;
            this.pass = pass;
        }

        /// <summary>
        /// Only the address and the timeout are read from the table; port stays 21 and user and
        /// pass stay null.
        /// </summary>
        public FtpParams(Hashtable targetinfo) : base((string)targetinfo["address"])
        {
            object timeoutValue = targetinfo["ftp-timeout"];
            if (timeoutValue != null)
            {
                // Convert.ToInt64 accepts any convertible value, so an "ftp-timeout" of "30000"
                // yields 30000, and this key wins over "snmp-timeout".
                timeout = Convert.ToInt64(timeoutValue);
                return;
            }
            timeoutValue = targetinfo["snmp-timeout"];
            if (timeoutValue != null)
            {
                // Unlike the conversion above, this unboxing cast needs a boxed int exactly; a
                // boxed long or a string throws InvalidCastException.
                timeout = (int)timeoutValue;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public long Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string User
        {
            get { return user; }
            set { user = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        public string Pass
        {
            get { return pass; }
            set { pass = value; }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public Hashtable ToHashtable()
        {
            var ret = new Hashtable();
            this.ToHashtable(ret);
            return ret;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="otherParams"></param>
        /// <returns></returns>
        public Hashtable ToHashtable(Hashtable otherParams)
        {
            // Keys already in the table are overwritten; port goes in as a boxed int and timeout
            // as a boxed long, which is what FtpTarget's int? and long? casts expect. A null table
            // raises an exception that the empty catch swallows, and null is returned.
            try
            {
                otherParams["ftp-port"] = port;
                otherParams["ftp-timeout"] = timeout;
                otherParams["ftp-user"] = user;
                otherParams["ftp-pass"] = pass;
            }
            catch
            {
            }
            return otherParams;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        public FtpParams Clone()
        {
            // A shallow copy, which is enough here because the fields are numbers and strings, and
            // strings cannot be changed in place.
            return (FtpParams)this.MemberwiseClone();
        }
    }
}
