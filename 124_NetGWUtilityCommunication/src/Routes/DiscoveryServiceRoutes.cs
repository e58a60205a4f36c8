/*
 * Builds discovery-service URLs with RoutHelpers.FormatRout, which puts one slash between base and
 * segment. Each helper appends only its own segment. The main segment therefore appears in the
 * result only when the caller passes GetMainUrl's output as the base.
 */
namespace NetGW.Utility.Communication.Routes
{
    using NetGW.Utility.Communication.Helpers;

    public class DiscoveryServiceRoutes
    {
        public const string MainRout = "gw-device-discovery-service";

        public const string Type = "DiscoveryService";

        public const string byAddressList = "addresses";

        public const string byAddressRange = "range";

        public const string onLocalNetwork = "broadcast";

        public const string cancel = "cancel";

        /// <summary>
        /// An empty baseAddress throws IndexOutOfRangeException inside FormatRout.
        /// </summary>
        public static string GetMainUrl(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, MainRout);
        }

        public static string ByAddressList(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, byAddressList);
        }

        public static string ByAddressRange(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, byAddressRange);
        }

        public static string OnLocalNetwork(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, onLocalNetwork);
        }

        public static string Cancel(string baseAddress)
        {
            return RoutHelpers.FormatRout(baseAddress, cancel);
        }
    }
}
