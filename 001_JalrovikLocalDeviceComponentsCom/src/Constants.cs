namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    /// <summary>
    /// Field (column) positions in the whitespace-separated rows of the PJL INFO tables that the
    /// input tray operators read. Position 0 of every row is its label.
    /// </summary>
    public static class Constants
    {
        /// <summary>Rows of "IN TRAY STATUS" (@PJL INFO KINTRAYSTATUS): label, size, type, level.</summary>
        public enum InTrayStatusFieldIndex
        {
            PaperSize = 1,
            MediaType = 2,
            CurrentLevel = 3
        }

        /// <summary>Rows of "UNIT NAME" (@PJL INFO KUNITNAME): "INTRAY", number, name.</summary>
        public enum IntrayInfoFieldIndex
        {
            Name = 2
        }

        /// <summary>Rows of "IN TRAYS" (@PJL INFO CONFIG): device, maximum capacity.</summary>
        public enum InTrayConfigFieldIndex
        {
            Device = 0,
            MaxCapacity = 1
        }
    }
}
