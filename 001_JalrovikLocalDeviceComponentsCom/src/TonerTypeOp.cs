/*
 * Names the toner slots of a device from its PJL INFO KCONFIG reply. GetValue turns the reply into
 * a key/value map. It treats the device as color when any cyan, magenta or yellow level or
 * coverage key is present, and as monochrome otherwise. The returned names are fixed constants in
 * slot order: Cyan, Magenta, Yellow, Black, Waste for color, and Black, Waste for monochrome, so
 * the reply only chooses the layout. Index 0 joins all the names with semicolons by calling
 * GetValue recursively for each slot.
 */
namespace Jalrovik.LocalDeviceComponents.CommandCodec.Operators
{
    using System;
    using System.Collections.Generic;

    public class TonerTypeOp : BaseOperator
    {
        /// <summary>
        /// Level markers are public and are matched as keys of the response map. The black and
        /// waste markers take no part in color detection.
        /// </summary>
        public const string BLACK_TONER_LEVEL_MARKER = "BLACK TONER LEVEL";
        public const string CYAN_TONER_LEVEL_MARKER = "CYAN TONER LEVEL";
        public const string MAGENTA_TONER_LEVEL_MARKER = "MAGENTA TONER LEVEL";
        public const string YELLOW_TONER_LEVEL_MARKER = "YELLOW TONER LEVEL";
        public const string WASTE_TONER_LEVEL_MARKER = "WASTE TONER LEVEL";
        /// <summary>
        /// Coverage keys count as evidence of a color device just as the level keys do, but they
        /// are used only inside this class.
        /// </summary>
        private const string CYAN_COVERAGE = "CYAN COVERAGE";
        private const string MAGENTA_COVERAGE = "MAGENTA COVERAGE";
        private const string YELLOW_COVERAGE = "YELLOW COVERAGE";
        public const string CYAN = "Cyan";
        public const string MAGENTA = "Magenta";
        public const string YELLOW = "Yellow"; 
        public const string BLACK = "Black";
        public const string WASTE = "Waste";
        public override string GetCommand(string initResponse)
        {
            return "@PJL INFO KCONFIG";
        }

        public override string GetValue(string response, int index)
        {
            string value = string.Empty;
            Dictionary<string, string> responseMap = this.GetResponseMap(response);
            // A reply that holds only black or waste entries, or none of these keys at all, is
            // classed as monochrome.
            bool isColorModel = responseMap.ContainsKey(YELLOW_TONER_LEVEL_MARKER)
                                || responseMap.ContainsKey(MAGENTA_TONER_LEVEL_MARKER)
                                || responseMap.ContainsKey(CYAN_TONER_LEVEL_MARKER)
                                || responseMap.ContainsKey(YELLOW_COVERAGE)
                                || responseMap.ContainsKey(MAGENTA_COVERAGE)
                                || responseMap.ContainsKey(CYAN_COVERAGE);
            if (isColorModel)
            {
                switch (index)
                {
                    case 0:
                        // For a color device this builds "Cyan;Magenta;Yellow;Black;Waste",
                        // parsing the reply again on each call. No separator is added after the
                        // fifth entry.
                        for (int i = 1; i < 6; i++)
                        {
                            string tonerType = this.GetValue(response, i);
                            if (string.IsNullOrEmpty(tonerType))
                            {
                                return tonerType;
                            }

                            value += tonerType;
                            if (i != 5)
                            {
                                value += ";";
                            }
                        }

                        this.ClearError();
                        return value;
                    // Indexes 1 to 5 map straight to constants. Any other index throws instead of
                    // returning an empty string.
                    case 1:
                        value = CYAN;
                        break;
                    case 2:
                        value = MAGENTA;
                        break;
                    case 3:
                        value = YELLOW;
                        break;
                    case 4:
                        value = BLACK;
                        break;
                    case 5:
                        value = WASTE;
                        break;
                    default:
                        throw new CommandCodecException(
                            string.Format("Index {0} not supported by color models.", index));
                }
            }
            else
            {
                switch (index)
                {
                    case 0:
                        // A monochrome device gives "Black;Waste". Index 1 means Black here but
                        // Cyan in the color layout, so the same index names a different slot
                        // depending on the layout.
                        for (int i = 1; i < 3; i++)
                        {
                            string tonerType = this.GetValue(response, i);
                            if (string.IsNullOrEmpty(tonerType))
                            {
                                return tonerType;
                            }

                            value += tonerType;
                            if (i != 2)
                            {
                                value += ";";
                            }
                        }

                        this.ClearError();
                        return value;
                    case 1:
                        value = BLACK;
                        break;
                    case 2:
                        value = WASTE;
                        break;
                    default:
                        throw new CommandCodecException(
                            string.Format("Index {0} isn't supported by monochrome models.", index));
                }
            }

            // Clears the error state, so a single-slot lookup that succeeds leaves the operator
            // without an error.
            this.ClearError();
            return value;
        }
    }
}
