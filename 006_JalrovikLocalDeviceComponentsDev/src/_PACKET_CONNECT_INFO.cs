/*
 * Mirrors a native record in sequential layout for interop, pairing each of three string pointers
 * (port, mail slot and printer name) with its length field, after a data-type field.
 */
using System;
using System.Runtime.InteropServices;

namespace Jalrovik.LocalDeviceComponents.DeviceAccessor
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct _PACKET_CONNECT_INFO
    {
        internal UInt32 dwDataType;
        internal UInt32 dwPortNameLen;
        internal IntPtr csPortName;        //wchar_t *
        internal UInt32 dwMailSlotNameLen;
        internal IntPtr csMailSlotName;        //wchar_t *
        internal UInt32 dwPrinterNameLen;
        internal IntPtr csPrinterName;        //wchar_t *
    }
}
