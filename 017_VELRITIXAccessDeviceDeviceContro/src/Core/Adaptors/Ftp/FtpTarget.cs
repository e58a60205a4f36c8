/*
 * Reads FTP port, timeout, user and password from a target Hashtable, after Target has taken its
 * own values from it, keeping the field defaults for absent keys.
 */
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Ftp
{
    public class FtpTarget : Target
    {
        public const string FTP_PORT = "ftp-port";
        public const string FTP_TIMEOUT = "ftp-timeout";
        public const string FTP_USER = "ftp-user";
        public const string FTP_PASSWORD = "ftp-pass";
        protected string user;
        protected string pass;
        protected int port = 20;
        protected long timeout = 60000L;

        public FtpTarget(Hashtable targetinfo)
            : base(targetinfo)
        {
            // The nullable casts accept a missing key or a boxed value of the exact type; a boxed
            // long under "ftp-port", or a boxed int under "ftp-timeout", throws
            // InvalidCastException.
            var port_tmp = (int?)targetinfo[FtpTarget.FTP_PORT];
            if (port_tmp != null)
            {
                port = (int)port_tmp;
            }

            var timeout_tmp = (long?)targetinfo[FtpTarget.FTP_TIMEOUT];
            if (timeout_tmp != null)
            {
                timeout = (long)timeout_tmp;
            }

            var user_tmp = (string)targetinfo[FtpTarget.FTP_USER];
            if (user_tmp != null)
            {
                user = user_tmp;
            }

            // The same local is reused for the password, and a missing key leaves pass null.
            user_tmp = (string)targetinfo[FtpTarget.FTP_PASSWORD];
            if (user_tmp != null)
            {
                pass = user_tmp;
            }
        }

        public int Port
        {
            get { return port; }
            set { port = value; }
        }

        public long Timeout
        {
            get { return timeout; }
            set { timeout = value; }
        }

        public string User
        {
            get { return user; }
            set { user = value; }
        }

        public string Pass
        {
            get { return pass; }
            set { pass = value; }
        }
    }
}
