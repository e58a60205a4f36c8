using System;
using System.Runtime.InteropServices;
using System.Text;


namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    /// <summary>
    /// mailslot packet
    ///
    /// If you want the packet 
    /// send "0", set the mailslotName parameter value, 
    /// send "2", set the pjlCommand parameter value
    /// </summary>
    class MailslotPacket
    {
        private const uint MB_PRECOMPOSED = 1;
        private const uint CP_UTF8 = 65001;

        private readonly byte[] bytes;

        /// <summary>
        /// Packet Type
        /// for Sending
        /// </summary>
        public enum PacketType
        {
            Initialize = 0,
            Command = 2,
            Disconnect = 4
        }
        
        /// <summary>
        /// converted a multibyte character string to a wide-character(Unicode UTF-16) string 
        /// when use Command string.
        /// or
        /// Create MailslotName string.
        /// 
        /// more detailed explanation
        /// http://msdn.microsoft.com/en-us/library/dd319072(VS.85).aspx
        /// </summary>
        /// <param name="CodePage"></param>
        /// <param name="dwFlags"></param>
        /// <param name="lpMultiByteStr"></param>
        /// <param name="cbMultiByte"></param>
        /// <param name="lpWideCharStr"></param>
        /// <param name="cchWideChar"></param>
        /// <returns></returns>
        [DllImport("kernel32.dll", EntryPoint = "MultiByteToWideChar")]
        static extern int MultiByteToWideChar(uint CodePage,
            uint dwFlags,
            [MarshalAs(UnmanagedType.LPArray)]
            byte[] lpMultiByteStr,
            int cbMultiByte,
            [OutAttribute, MarshalAs(UnmanagedType.LPArray)] //for return buffer
            byte[] lpWideCharStr,
            int cchWideChar);
        
        /// <summary>
        /// Initial packet constructor
        /// </summary>
        /// <param name="printerName">printer name</param>
        /// <param name="portName">computer name to which the printer belongs</param>
        /// <param name="mailslotName">master mailslot name</param>
        public MailslotPacket(string printerName, string portName, string mailslotName)
        {
            try
            {
                // Three UTF-16 strings, each with a NUL, plus 16 bytes of uint32 fields: the type
                // and three length prefixes. For example, port "A", slot "B" and printer "C" give
                // 16 + 4 + 4 + 4 = 28 bytes.
                int totalLength = 16 + 2*(printerName.Length + 1) + 2*(portName.Length + 1) + 2*(mailslotName.Length + 1);
                bytes = new byte[totalLength];
                int position = 0;

                byte[] tmp = BitConverter.GetBytes((uint) PacketType.Initialize);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                // Field order is type, port, mailslot name, printer. Each string is preceded by
                // its byte length including the NUL.
                tmp = BitConverter.GetBytes((int) (2*(portName.Length + 1)));
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = new byte[2*(portName.Length + 1)];
                // The input bytes are UTF-8 with a NUL, decoded with the UTF-8 code page. Each
                // name gives Length UTF-16 units plus the NUL, which fits the buffer sized from
                // Length.
                MultiByteToWideChar(CP_UTF8, 0, Encoding.UTF8.GetBytes(portName + "\0"), -1, tmp, portName.Length + 1);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = BitConverter.GetBytes((int)(2 * (mailslotName.Length + 1)));
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = new byte[2 * (mailslotName.Length + 1)];
                MultiByteToWideChar(CP_UTF8, 0, Encoding.UTF8.GetBytes(mailslotName + "\0"), -1, tmp, mailslotName.Length + 1);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = BitConverter.GetBytes((int) (2*(printerName.Length + 1)));
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = new byte[2*(printerName.Length + 1)];
                MultiByteToWideChar(CP_UTF8, 0, Encoding.UTF8.GetBytes(printerName + "\0"), -1, tmp, printerName.Length + 1);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }
            }
            catch (Exception exception)
            {
                // On failure bytes may be null or partly filled; the exception is only logged and
                // the caller sees no error.
                Log.WriteWindowsLog("MailslotPacket.MailslotPacket(string printerName, string portName, string mailslotName): CAUGHT EXCEPTION: ", exception, System.Diagnostics.EventLogEntryType.Error);
                Log.Info("MailslotPacket.MailslotPacket(string printerName, string portName, string mailslotName): CAUGHT EXCEPTION: ", exception);
            }
        }


        /// <summary>
        /// Packet for the commands
        /// </summary>
        /// <param name="pjlCommand">command to send</param>
        public MailslotPacket(string pjlCommand)
        {
            try
            {
                // Layout is type (2), then the UTF-8 byte count, then the UTF-8 bytes, with no
                // terminator. For example, "@PJL" gives 8 + 4 = 12 bytes.
                int totalLength = 8 + Encoding.UTF8.GetByteCount(pjlCommand);
                bytes = new byte[totalLength];
                int position = 0;

                byte[] tmp = BitConverter.GetBytes((uint)PacketType.Command);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = BitConverter.GetBytes((uint)Encoding.UTF8.GetByteCount(pjlCommand));
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = Encoding.UTF8.GetBytes(pjlCommand);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }
            }
            catch (Exception exception)
            {
                Log.WriteWindowsLog("MailslotPacket.MailslotPacket(string pjlCommand): CAUGHT EXCEPTION: ", exception, System.Diagnostics.EventLogEntryType.Error);
                Log.Info("MailslotPacket.MailslotPacket(string pjlCommand): CAUGHT EXCEPTION: ", exception);
                // An empty array is written as a zero-length message instead of throwing.
                bytes = new byte[0] { };
            }
        }

        /// <summary>
        /// Disconnect  the mailslot communication constructor
        /// </summary>
        /// <param name="packetType">only disconnect mailslot communication</param>
        public MailslotPacket(PacketType packetType)
        {
            try
            {
                // Header only: the packet type and a zero length, 8 bytes in total.
                bytes = new byte[8];
                int position = 0;

                byte[] tmp = BitConverter.GetBytes((uint)packetType);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }

                tmp = BitConverter.GetBytes(0u);
                foreach (byte value in tmp)
                {
                    bytes[position++] = value;
                }
            }
            catch (Exception exception)
            {
                Log.WriteWindowsLog("MailslotPacket.MailslotPacket(PacketType packetType): CAUGHT EXCEPTION: ", exception, System.Diagnostics.EventLogEntryType.Error);
                Log.Info("MailslotPacket.MailslotPacket(PacketType packetType): CAUGHT EXCEPTION: ", exception);
                bytes = new byte[0] { };
            }
        }

        public byte[] Bytes
        {
            get { return bytes; }
        }
    }
}
