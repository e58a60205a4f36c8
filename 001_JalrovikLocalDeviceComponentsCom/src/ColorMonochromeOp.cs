/*
 * Reports "Color" when any line of the KCONFIG reply starts with a yellow, magenta or cyan toner
 * level or coverage label, and "Monochrome" otherwise.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    public class ColorMonochromeOp : BaseContainOp
    {
        /// <summary>
        /// The trailing semicolon adds no marker, because the base drops empty entries.
        /// </summary>
        const string COLOR_MARKER = "YELLOW TONER LEVEL" + ";" +
            "MAGENTA TONER LEVEL" + ";" +
            "CYAN TONER LEVEL" + ";" +
            "YELLOW COVERAGE" + ";" +
            "MAGENTA COVERAGE" + ";" +
            "CYAN COVERAGE" + ";";

        public ColorMonochromeOp()
            : base(COLOR_MARKER, "Color", "Monochrome")
        {
        }

        public override string GetCommand(string initResponse)
        {
            return "@PJL INFO KCONFIG";
        }
    }
}
