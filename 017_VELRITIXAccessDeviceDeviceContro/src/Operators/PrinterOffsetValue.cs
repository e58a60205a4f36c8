/*
 * Holds a feeder and an x/y offset and renders them as a single command string for the printer.
 */
using System;
using System.Globalization;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PrinterOffsetValue
    {
        private readonly Feeder feeder;
        private readonly Unit unit;
        private readonly double x;
        private readonly double y;

        public PrinterOffsetValue(Feeder feeder, double x, double y, Unit unit)
        {
            this.feeder = feeder;
            this.x = x;
            this.y = y;
            this.unit = unit;
        }

        public override string ToString()
        {
            // In mm mode the values are divided by 10 and sent with unit C. For example, Cassette1
            // with x 2.5 and y -1 in mm gives "!R! UNIT C; PFRE 1,0.250; PFRT 1,-0.100; EXIT;".
            // The en-US format keeps a dot as the decimal separator.
            return
                "!R! UNIT " + (unit == Unit.mm ? "C" : "I") + "; " +
                String.Format("PFRE {0},{1}; ", (int)feeder, ((unit == Unit.mm ? x/10.0 : x).ToString("0.000", new CultureInfo("en-US").NumberFormat))) +
                String.Format("PFRT {0},{1}; ", (int)feeder, ((unit == Unit.mm ? y / 10.0 : y).ToString("0.000", new CultureInfo("en-US").NumberFormat))) +
                "EXIT;";
        }

        public enum Feeder
        {
            MPTray = 0,
            Cassette1 = 1,
            Cassette2 = 2
        }

        public enum Unit { mm, inch }
    }
}
