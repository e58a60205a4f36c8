/*
 * Converts device capability data between the device-controller PACModel and the domain
 * NetworkGroupCapabilities, and formats the domain object as a single line of text. Both Convert
 * methods return null when given null and otherwise copy the required model fields plus the
 * personalization support flags one for one. The model-to-domain direction also fills in two
 * values the other direction does not: IsNetworkGroupFeatureSupported, computed by calling the
 * model's IsGroupsSupported method, and Protocol, the text form of ProtocolType. As a result,
 * converting a PACModel to capabilities and back does not carry ProtocolType through.
 */
using System.Text;
using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;

namespace VELRITIX.Worker.DeviceUsersManagement.Assets.Converters
{
    public sealed class NetworkGroupCapabilitiesConverter
    {
        /// <summary>
        /// Builds a PACModel from domain capabilities. IsNetworkGroupFeatureSupported and Protocol
        /// are not read here, so those values are not transferred into the model.
        /// </summary>
        public static PACModel Convert(NetworkGroupCapabilities capability)
        {
            if (capability == null)
            {
                return null;
            }
            
            // The IsXxxSupported flags on the domain object become the matching SupportXxx flags
            // on the model, and IsColor becomes Color.
            return new PACModel
            {
                // 必須項目
                ModelName = capability.ModelName,
                ModelType = capability.ModelType,
                MaxGroups = capability.MaxGroups,
                Color = capability.IsColor,
                CheckBRAVALIAVersion = capability.CheckBRAVALIAVersion,

                // パーソナライズ設定プロパティ
                SupportPrintBlackAndWhite = capability.IsPrintBlackAndWhiteSupported,
                SupportPrintFullColor = capability.IsPrintFullColorSupported,
                SupportCopyBlackAndWhite = capability.IsCopyBlackAndWhiteSupported,
                SupportCopySingleColor = capability.IsCopySingleColorSupported,
                SupportCopyFullColor = capability.IsCopyFullColorSupported,
                SupportFaxTx = capability.IsFaxTxSupported,
                SupportSend = capability.IsSendSupported,
                SupportStoreInBox = capability.IsStoreInBoxSupported,
                SupportStoringInMemory = capability.IsStoringInMemorySupported,
                SupportCopyDuplex = capability.IsCopyDuplexSupported,
                SupportCopyCombination = capability.IsCopyCombinationSupported,
                SupportCopyEcoPrint = capability.IsCopyEcoPrintSupported
            };
        }

        /// <summary>
        /// Builds domain capabilities from a PACModel, copying the same fields that the other
        /// Convert sets and adding the two derived values.
        /// </summary>
        public static NetworkGroupCapabilities Convert(PACModel model)
        {
            if (model == null)
            {
                return null;
            }
            
            // IsNetworkGroupFeatureSupported comes from calling IsGroupsSupported on the model,
            // not from a stored field. Protocol is the enum name of ProtocolType produced by
            // ToString.
            return new NetworkGroupCapabilities
            {
                // 必須項目
                IsNetworkGroupFeatureSupported = model.IsGroupsSupported(),
                ModelName = model.ModelName,
                ModelType = model.ModelType,
                MaxGroups = model.MaxGroups,
                IsColor = model.Color,
                CheckBRAVALIAVersion = model.CheckBRAVALIAVersion,
                Protocol = model.ProtocolType.ToString(),

                // パーソナライズ設定プロパティ
                IsPrintBlackAndWhiteSupported = model.SupportPrintBlackAndWhite,
                IsPrintFullColorSupported = model.SupportPrintFullColor,
                IsCopyBlackAndWhiteSupported = model.SupportCopyBlackAndWhite,
                IsCopySingleColorSupported = model.SupportCopySingleColor,
                IsCopyFullColorSupported = model.SupportCopyFullColor,
                IsFaxTxSupported = model.SupportFaxTx,
                IsSendSupported = model.SupportSend,
                IsStoreInBoxSupported = model.SupportStoreInBox,
                IsStoringInMemorySupported = model.SupportStoringInMemory,
                IsCopyDuplexSupported = model.SupportCopyDuplex,
                IsCopyCombinationSupported = model.SupportCopyCombination,
                IsCopyEcoPrintSupported = model.SupportCopyEcoPrint
            };
        }

        /// <summary>
        /// Builds a single line for display or logging that lists every capability field in a fixed
        /// order. Each entry is written as " Name: value" with a leading space, so the result
        /// begins with a space and has no separators other than spaces. Null input gives null.
        /// </summary>
        public static string ToString(NetworkGroupCapabilities result)
        {
            if (result == null)
            {
                return null;
            }
            
            // All the fields go into one StringBuilder, so the output is a single string with no
            // line breaks.
            var builder = new StringBuilder();

            // Booleans are written in .NET's default text form, True or False.
            builder.Append($" IsNetworkGroupFeatureSupported: {result.IsNetworkGroupFeatureSupported}");
            builder.Append($" ModelName: {result.ModelName}");
            builder.Append($" ModelType: {result.ModelType}");
            builder.Append($" MaxGroups: {result.MaxGroups}");
            builder.Append($" IsColor: {result.IsColor}");
            builder.Append($" CheckBRAVALIAVersion: {result.CheckBRAVALIAVersion}");
            builder.Append($" Protocol: {result.Protocol}");
            builder.Append($" IsPrintBlackAndWhiteSupported: {result.IsPrintBlackAndWhiteSupported}");
            builder.Append($" IsPrintFullColorSupported: {result.IsPrintFullColorSupported}");
            builder.Append($" IsCopyBlackAndWhiteSupported: {result.IsCopyBlackAndWhiteSupported}");
            builder.Append($" IsCopySingleColorSupported: {result.IsCopySingleColorSupported}");
            builder.Append($" IsCopyFullColorSupported: {result.IsCopyFullColorSupported}");
            builder.Append($" IsFaxTxSupported: {result.IsFaxTxSupported}");
            builder.Append($" IsSendSupported: {result.IsSendSupported}");
            builder.Append($" IsStoreInBoxSupported: {result.IsStoreInBoxSupported}");
            builder.Append($" IsStoringInMemorySupported: {result.IsStoringInMemorySupported}");
            builder.Append($" IsCopyDuplexSupported: {result.IsCopyDuplexSupported}");
            builder.Append($" IsCopyCombinationSupported: {result.IsCopyCombinationSupported}");
            builder.Append($" IsCopyEcoPrintSupported: {result.IsCopyEcoPrintSupported}");

            return builder.ToString();
        }
    }
}
