/*
 * Reads and writes scan and copy settings on a device through operator objects. Most of them
 * subclass integer or string template operators, fixing a property ID and a key, and some add a
 * table that pairs each device integer with a label. A few combine other operators. Colour writes
 * switch the file format to TIFF for the duration. File-format writes first check a
 * high-compression PDF support operator. Custom original-quality writes first check a firmware
 * dictionary. Operators that derive directly from OperatorImpl build SNMP GET messages by hand,
 * send them through the shared context and read the returned ContextData, while the scanner offset
 * operator writes a command string over TCP instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Copy variant of the background-density setting. It uses the same label table as the two scan
    /// variants below, but its own property ID and key, and passes 2 rather than 3 as the third
    /// base argument.
    /// </summary>
    public class ScanBackgroundDensityAdjCopyOp : TemplateIntOp
    {
        
        public ScanBackgroundDensityAdjCopyOp() : base(6133, "kmcpyBackgroundAjust", 2)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 0, "Off" }, { 1, "Manual" }, { 2, "Auto" } };
            setValuesTable(valuesDic);
        }
    }

    public class ScanBackgroundDensityAdjOp : TemplateIntOp
    {
        public ScanBackgroundDensityAdjOp() : base(6130, "kmscnBackgroundAjust", 3)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 0, "Off" }, { 1, "Manual" }, { 2, "Auto" } };
            setValuesTable(valuesDic);
        }
    }

    /// <summary>
    /// Built with the same key, third argument and label table as ScanBackgroundDensityAdjOp; only
    /// the property ID differs (6134 here, 6130 there).
    /// </summary>
    public class ScanBackgroundDensityAdjSendStoreOp : TemplateIntOp
    {
        public ScanBackgroundDensityAdjSendStoreOp() : base(6134, "kmscnBackgroundAjust", 3)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 0, "Off" }, { 1, "Manual" }, { 2, "Auto" } };
            setValuesTable(valuesDic);
        }
    }

    /// <summary>
    /// Reports whether a scanner is present as "Yes" or "No". The variant is chosen by logicType: 1
    /// queries the device-model key, 2 queries the localization key, and 3 answers "Yes" without
    /// any device request.
    /// </summary>
    public class ScanBoardOp : OperatorImpl
    {
        private const string YES_SCANNER = "Yes";
        private const string NO_SCANNER = "No";
        /// <summary>
        /// Indexed by INDEX_SCNDEVICEMODEL and INDEX_MFPSCNLOCALIZATION, so a key and its reply
        /// slot in cxDataArray share one position.
        /// </summary>
        private string[] keyArray;
        private ContextData[] cxDataArray;
        private const int INDEX_SCNDEVICEMODEL = 0;
        private const int INDEX_MFPSCNLOCALIZATION = 1;
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }
        public ScanBoardOp()
        {
            // Set directly because this class has no template base that takes a property ID.
            propID = 5096;
            keyArray = new string[] { "kmscnDeviceModel", "kmMFPScannerLocalization" };
        }
        public override RequestResult GetProperty(object idparam)
        {
            // An operator that is not valid yields null, not an ErrorResult, so callers must
            // null-check.
            if (!IsValid())
            {
                return null;
            }
            RequestResult result = null;
            // Rebuilt on every call so a reply from an earlier call can never be read here.
            cxDataArray = new ContextData[keyArray.Length];
            switch (logicType)
            {
                case 1:
                    result = sendMessage(INDEX_SCNDEVICEMODEL, (Hashtable)idparam, target);
                    break;
                case 2:
                    result = sendMessage(INDEX_MFPSCNLOCALIZATION, (Hashtable)idparam, target);
                    break;
                case 3:
                    result = new RequestResult(YES_SCANNER);
                    break;
                // Any logicType outside 1 to 3 is reported as an unexpected response.
                default:
                    result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
                    break;
            }
            return result;
        }
        /// <summary>
        /// Sends one GET for keyArray[index] and turns the reply into "Yes" or "No". A failed
        /// request becomes "No" rather than an error, so the two query variants never return an
        /// ErrorResult.
        /// </summary>
        private RequestResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType(AdaptorMessage.GET);
            // The OID index appended to the key is 3 for the device-model query and 1 for the
            // localization query.
            int oidIndex = 3;
            if (index == INDEX_MFPSCNLOCALIZATION)
            {
                oidIndex = 1;
            }
            message.addIndex(oidIndex);
            message.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            if (context.getError().Error)
            {
                return new RequestResult(NO_SCANNER);
            }
            // For the device-model key, a successful reply alone means "Yes"; the returned value
            // is never inspected.
            if (index == INDEX_SCNDEVICEMODEL)
            {
                return new RequestResult(YES_SCANNER);
            }
            // For the localization key, a first integer of 0 gives "No" and any other value (for
            // example 1 or 2) gives "Yes".
            if (cxDataArray[index].getIntegerAt(0) == 0)
            {
                return new RequestResult(NO_SCANNER);
            }
            else
            {
                return new RequestResult(YES_SCANNER);
            }

        }
    }

    /// <summary>
    /// Colour-mode operator whose writes wrap the file format: the format is set to "TIFF", the
    /// colour is written, and then the previous format is put back.
    /// </summary>
    public class ScanColorOp : TemplateIntOp
    {
        /// <summary>
        /// The inner file-format operator only reaches the device because init, SetAdaptor and
        /// SetTarget below forward to it before configuring this operator.
        /// </summary>
        readonly ScanFileFormatOp formatOp = new ScanFileFormatOp();
        public ScanColorOp() : base(6103, "kmscnColorMode", 3)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 1, "Monochrome" }, { 2, "Grayscale" }, { 3, "Autocolor" }, { 4, "Full Color" } };
            setValuesTable(valuesDic);
        }

        public override int init(String modelName, int propID)
        {
            formatOp.init(modelName, propID);
            return base.init(modelName, propID);
        }
        public override void SetAdaptor(Adaptor adaptor)
        {
            formatOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }
        public override void SetTarget(Target target)
        {
            formatOp.SetTarget(target);
            base.SetTarget(target);
        }

        /// <summary>
        /// Order matters here: the current format is read first so it can be restored, and the
        /// colour is written while the format is TIFF. The restore uses the string read in the
        /// first step.
        /// </summary>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            RequestResult result0 = formatOp.GetProperty(idparam);
            RequestResult result1 = formatOp.SetProperty(idparam, "TIFF");
            // The result of this colour write is what the caller receives; the results of the
            // format writes are not returned.
            RequestResult result2 = base.SetProperty(idparam, value);
            // The old format is restored only if it was read without error and the switch to TIFF
            // did not fail. Otherwise the format is left as it is, which may be TIFF.
            if (result0 != null && !(result0 is ErrorResult) && !(result1 is ErrorResult))
            {
                formatOp.SetProperty(idparam, result0.StringValue);
            }
            return result2;
        }
    }

    public class ScanExpOp : TemplateIntOp
    {
        
        public ScanExpOp() : base(6102, "kmscnDefaultDensityMode", 3)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 1, "Auto" }, { 2, "Manual" } };
            setValuesTable(valuesDic);
        }
    }

    /// <summary>
    /// File-format operator that refuses "High Compression PDF" values unless the device reports
    /// support for them.
    /// </summary>
    public class ScanFileFormatOp : TemplateIntAutoLoadOp
    {
        /// <summary>
        /// This support operator is created in the constructor and is configured through the init,
        /// SetAdaptor and SetTarget overrides below.
        /// </summary>
        ScanHcpdSupportOp scanHcpdSupportOp = null;
        public ScanFileFormatOp()
            : base(6106, "kmscnFileFormat", 3, 2104176)
        {
            scanHcpdSupportOp = new ScanHcpdSupportOp();
        }
        public override RequestResult GetProperty(Object idparam)
        {
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(Object idparam, Object value)
        {
            // Only string values are checked, and only by substring, so any label containing "High
            // Compression PDF" triggers the check; all other values go straight to the base.
            if (value is string && ((string)value).Contains("High Compression PDF"))
            {
                RequestResult hcpdConfig = scanHcpdSupportOp.GetProperty(idparam);
                // Support must read back exactly "Yes". A null result, an error, a null string or
                // "No" all reject the write with an invalid-parameter error.
                if (hcpdConfig == null || hcpdConfig.isError() || hcpdConfig.StringValue == null || hcpdConfig.StringValue != "Yes")
                {
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
            }
            
            return base.SetProperty(idparam, value);
        }

        public override int init(string modelName, int propID)
        {
            // The inner operator is initialised with 6127, the same ID its own constructor uses,
            // not with the propID passed in for the file format.
            scanHcpdSupportOp.init(modelName, 6127);
            return base.init(modelName, propID);
        }
        public override void SetAdaptor(Adaptor adaptor)
        {
            scanHcpdSupportOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }
        public override void SetTarget(Target target)
        {
            scanHcpdSupportOp.SetTarget(target);
            base.SetTarget(target);
        }
    }

    public class ScanHcpdSupportOp : TemplateIntOp
    {

        /// <summary>
        /// "Yes" (device value 2) is the string that ScanFileFormatOp requires before it accepts a
        /// high-compression PDF format.
        /// </summary>
        public ScanHcpdSupportOp() : base(6127, "kmscnHighCompPDFsupport", 3)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 1, "No" }, { 2, "Yes" } };
            setValuesTable(valuesDic);
        }

    }

    /// <summary>
    /// The image-density operators share the key kmscnImageTypeDensity and differ in property ID
    /// and in the SNMP index chosen through setSnmpIndex.
    /// </summary>
    public class ScanImageAutoDensityOp : TemplateIntOp
    {
        public ScanImageAutoDensityOp() : base(6107, "kmscnImageTypeDensity", 3)
        {
            setSnmpIndex(1);
            setMax(-3);
            setMax(3);
            
        }
    }

    /// <summary>
    /// Array form of the image-density key, built with property ID 0 and no SNMP index.
    /// </summary>
    public class ScanImageDensityOp : TemplateIntArrayOp
    {
        public ScanImageDensityOp()
            : base(0, "kmscnImageTypeDensity", 3)
        {
            setMax(-3);
            setMax(3);
        }
    }

    public class ScanImageManualDensityOp : TemplateIntOp
    {
        public ScanImageManualDensityOp() : base(6108, "kmscnImageTypeDensity", 3)
        {
            setSnmpIndex(3);
            setMax(-3);
            setMax(3);
        }
    }

    public class ScanImagePhotoDensityOp : TemplateIntOp
    {
        public ScanImagePhotoDensityOp() : base(6111, "kmscnImageTypeDensity", 3)
        {
            setSnmpIndex(4);
            setMax(-3);
            setMax(3);
        }
    }

    public class ScanImageTextDensityOp : TemplateIntOp
    {
        public ScanImageTextDensityOp() : base(6110, "kmscnImageTypeDensity", 3)
        {
            setSnmpIndex(2);
            setMax(-3);
            setMax(3);
        }
    }

    public class ScanImageTextPhotoDensityOp : TemplateIntOp
    {
        public ScanImageTextPhotoDensityOp() : base(6109, "kmscnImageTypeDensity", 3)
        {
            setSnmpIndex(3);
            setMax(-3);
            setMax(3);
        }
    }

    /// <summary>
    /// Read-only list of image-type names taken from kmscnImageTypeName.
    /// </summary>
    public class ScanImageTypeOp : TemplateStringArrayOp
    {
        public  ScanImageTypeOp() : base(0, "kmscnImageTypeName", 3)
        {
            AllowSet = false;
        }
    }
    

    /// <summary>
    /// Reads the scanner firmware version string over SNMP, using OID index 3.
    /// </summary>
    public class ScannerFirmwareOp : OperatorImpl
    {
        private string[] keyArray;
        private ContextData[] cxDataArray;
        private int hrDeviceIndex = 3;
        private const int INDEX_SCANNERFIRMWARE = 0;
        public ScannerFirmwareOp()
        {
            propID = 5048;
            keyArray = new string [] { "kmscnFirmWareVersion" };
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        /// <summary>
        /// Reads the reply stored by the last GetProperty; cxDataArray is null until GetProperty
        /// has run.
        /// </summary>
        public virtual String ScannerFirmware
        {
            get
            {
                return cxDataArray[INDEX_SCANNERFIRMWARE].getStringAt(0);
            }
        }

        /// <summary>
        /// Sends one GET; on failure the ErrorResult from sendMessage is returned, and on success
        /// the stored reply is converted.
        /// </summary>
        public override RequestResult GetProperty(Object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            cxDataArray = new ContextData[keyArray.Length];
            RequestResult result = null;

            result = sendMessage(INDEX_SCANNERFIRMWARE, (Hashtable)idparam, target);
            if (result != null)
            {
                return result;
            }
            return toRequestResult();
        }
        /// <summary>
        /// The firmware string becomes the value and the reply's SubList becomes the Index; a null
        /// string is reported as an unexpected response.
        /// </summary>
        private RequestResult toRequestResult()
        {
            RequestResult result;

            ArrayList index = cxDataArray[INDEX_SCANNERFIRMWARE].SubList;
            String info = ScannerFirmware;
            if (info != null)
            {
                result = new RequestResult(info);
                result.Index = index;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }

        /// <summary>
        /// Returns null on success and an ErrorResult wrapping the context error otherwise; the
        /// reply is stored in cxDataArray either way.
        /// </summary>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType(AdaptorMessage.GET);
            message.addIndex(hrDeviceIndex);
            message.setParameter(idparam);
            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            ErrorObject error = context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }
            return null;
        }
    }

    /// <summary>
    /// Writes scanner offset settings by sending a command string over a TCP connection instead of
    /// through SNMP.
    /// </summary>
    public class ScannerOffsetOp : OperatorImpl
    {
        public override string[] GetAdaptorType()
        {
            return new string[] { "Tcp" };
        }

        /// <summary>
        /// Only the model name is kept; propID is ignored and 0 is always returned.
        /// </summary>
        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;

            return 0;
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return new ErrorResult(Operator_Fields.OP_NOT_SUPPORTED);
            }
            // Any value that is not a ScannerOffsetValue, including null, is rejected as an
            // invalid parameter.
            var offsetValue = value as ScannerOffsetValue;
            if (offsetValue == null)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // The TCP adaptor comes from AdaptorFactory, not from the adaptor set through
            // SetAdaptor; the connection parameters are built from idparam, which must be a
            // Hashtable.
            var tcpAdaptor = AdaptorFactory.Instance.GetTcpAdaptor();
            // A return of 0 from Connect is treated as success; any other value leads to an
            // unexpected-response error with nothing written.
            if (tcpAdaptor.Connect(new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Tcp.TcpParams((Hashtable)idparam)) == 0)
            {
                // The command text produced by ScannerOffsetValue.ToString is written, and then
                // the connection is closed.
                tcpAdaptor.Write(offsetValue.ToString());
                tcpAdaptor.Disconnect();
            }
            else
            {
                return new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            return new RequestResult();
        }
    }

    /// <summary>
    /// Immutable set of offset values for one original source, turned into a device command by
    /// ToString.
    /// </summary>
    public class ScannerOffsetValue
    {
        /// <summary>
        /// The numeric value of this enum (Platen 0, DocumentProcessor 1) is written as the first
        /// field of each KCFG entry.
        /// </summary>
        public enum Original
        {
            Platen,
            DocumentProcessor
        }
        public enum Unit
        {
            mm,
            inch,
        }

        private readonly Original original;
        private readonly Unit unit;
        private readonly double timing;
        private readonly double center;

        public ScannerOffsetValue(Original original, double timing, double center, Unit unit)
        {
            this.original = original;
            this.timing = timing;
            this.center = center;
            this.unit = unit;
        }

        public override string ToString()
        {
            // Numbers are formatted to three decimals with en-US number formatting, so the decimal
            // separator is a period whatever the current culture is.
            return "!R! "
                + "UNIT " + (unit == Unit.mm ? "C" : "I") + "; "
                + string.Format("KCFG \"SRSV\", {0},{1},{2}; ", (int) original, 0, (unit == Unit.mm ? timing/10 : timing).ToString("0.000", new System.Globalization.CultureInfo("en-US").NumberFormat))
                + string.Format("KCFG \"SRSV\", {0},{1},{2}; ", (int) original, 1, (unit == Unit.mm ? center/10 : center).ToString("0.000", new System.Globalization.CultureInfo("en-US").NumberFormat))
                + "EXIT;";
        }
    }

    /// <summary>
    /// Orientation operator using SNMP index 1, with labels for device values 1 and 2.
    /// </summary>
    public class ScanOrientationOp : TemplateIntOp
    {
        public ScanOrientationOp()
            : base(6112, "kmscnOrientation", 3)
        {
            setSnmpIndex(1);
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 1, "Top edge top" }, { 2, "Top edge left" } };
            setValuesTable(valuesDic);
        }

    }
    /// <summary>
    /// Copy original-quality operator. Writes of "Custom 1" and "Custom 2" are accepted only when
    /// the matching entry in the firmware dictionary is present.
    /// </summary>
    public class ScanOriginalImageCopyOp : TemplateIntAutoLoadOp
    {
        public ScanOriginalImageCopyOp()
            : base(6131, "kmcpyOrigianalQuality", 2, 2104401)
        {
        }

        /// <summary>
        /// Only the exact strings "Custom 1" and "Custom 2" are checked; every other value goes
        /// straight to the base write.
        /// </summary>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            //Different from network scan destination.
            const int copyQuality1Index = 33;
            // Firmware-dictionary keys for the copy custom entries are 33 and 34; the send/store
            // operator below uses 76 and 77.
            const int copyQuality2Index = 34;

            if (value.ToString() == "Custom 1")
            {
                return SetCustomValue(idparam, value, copyQuality1Index);
            }
            else if (value.ToString() == "Custom 2")
            {
                return SetCustomValue(idparam, value, copyQuality2Index);

            }
            else
            {
                return base.SetProperty(idparam, value);
            }
        }

        /// <summary>
        /// Builds a fresh AllFirmwaresOp with ID 5399 and points it at this operator's adaptor and
        /// target. The write passes through only if the returned dictionary has a non-empty string
        /// at colorTableIndex.
        /// </summary>
        RequestResult SetCustomValue(Object idparam, Object value, int colorTableIndex)
        {
            //Check whether the custom value is existing.
            AllFirmwaresOp getOp = new AllFirmwaresOp();
            getOp.init(modelName, 5399);
            getOp.SetAdaptor(adaptor);
            getOp.SetTarget(target);
            var getResult = getOp.GetProperty(idparam);
            // A null result, an error, a non-dictionary value, a missing key or an empty entry all
            // give an invalid-parameter error, and nothing is written.
            if (getResult != null && !getResult.isError())
            {
                var firmwares = getResult.getValue() as Dictionary<int, string>;
                if (firmwares != null && firmwares.ContainsKey(colorTableIndex) && !String.IsNullOrEmpty(firmwares[colorTableIndex]))
                {
                    return base.SetProperty(idparam, value);
                }
            }
            return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
    }

    /// <summary>
    /// Read-only names of the two copy custom-quality entries. An empty name is shown as "Custom 1"
    /// or "Custom 2".
    /// </summary>
    public class ScanOriginalImagesCustomNameCopy : TemplateStringArrayOp
    {
        readonly String[] keyArray;

        const int index_custom1 = 0;
        const int index_custom2 = 1;
        public ScanOriginalImagesCustomNameCopy()
            : base(6137, "kmcpyOriginalQualityCustomName", 2)
        {
            AllowSet = false;
            UseIndexes = false;
            // Both keys are chosen per call by getMessageKey and set right before sending, so the
            // base key given in the constructor is overridden.
            keyArray = new String[] { "kmcpyOriginalQualityCustomName", "kmcpyOriginalQualityDownloadCustomName"};
        }

        /// <summary>
        /// sendMessage returns null on success; any non-null result is returned as the error. An
        /// operator that is not valid, or not readable, yields null.
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            if (IsValid() && AllowGet)
            {
                string key = getMessageKey();
                SetKey(key);
                RequestResult result = sendMessage(idparam, target, null);
                if (result != null)
                {
                    return result;
                }
                return toRequestResult(false);
            }
            return null;
        }

        /// <summary>
        /// logicType 1 picks the first key and 2 picks the download key; any other value falls back
        /// to the first key.
        /// </summary>
        private string getMessageKey()
        {
            string key = "";
            switch (logicType)
            {
                case 1:
                    key = keyArray[index_custom1];
                    break;
                case 2:
                    key = keyArray[index_custom2];
                    break;
                default:
                    key = keyArray[index_custom1];
                    break;
            }
            return key;
        }

        /// <summary>
        /// Replaces empty names at list positions 0 and 1 with defaults. For example, ["", "Fine"]
        /// becomes ["Custom 1", "Fine"]. Non-empty names and non-string entries are left unchanged,
        /// and the reply's SubList is attached as the Index.
        /// </summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            RequestResult result;

            ArrayList index = vh.SubList;
            ArrayList info = vh.StringList;
            if (info[index_custom1] is string &&  string.Equals(info[index_custom1] as string, string.Empty))
            {
                info[index_custom1] = "Custom 1";
            }
            if (info[index_custom2] is string && string.Equals(info[index_custom2] as string, string.Empty))
            {
                info[index_custom2] = "Custom 2";
            }
            if (info != null)
            {
                result = new RequestResult(info);
                result.Index = index;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }
    }

    /// <summary>
    /// Send/store counterpart of the copy custom-name operator, with a single key.
    /// </summary>
    public class ScanOriginalImagesCustomNameSend : TemplateStringArrayOp
    {
        readonly String[] keyArray;
        const int index_custom = 0;
        public ScanOriginalImagesCustomNameSend()
            : base(60605, "kmStoreSendingOriginalImageCustomName", 2)
        {
            AllowSet = false;
            UseIndexes = false;
            keyArray = new String[] { "kmStoreSendingOriginalImageCustomName" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (IsValid() && AllowGet)
            {
                string key = keyArray[index_custom];
                SetKey(key);
                RequestResult result = sendMessage(idparam, target, null);
                if (result != null)
                {
                    return result;
                }
                return toRequestResult(false);
            }
            return null;
        }

        /// <summary>
        /// The same substitution as the copy variant, applied to positions 0 and 1 of the returned
        /// string list.
        /// </summary>
        protected override RequestResult toRequestResult(bool isSetOperation)
        {
            RequestResult result;

            ArrayList index = vh.SubList;
            ArrayList info = vh.StringList;
            if (info[index_custom] is string && string.Equals(info[index_custom] as string, string.Empty))
            {
                info[index_custom] = "Custom 1";
            }
            if (info[index_custom + 1] is string && string.Equals(info[index_custom + 1] as string, string.Empty))
            {
                info[index_custom + 1] = "Custom 2";
            }
            if (info != null)
            {
                result = new RequestResult(info);
                result.Index = index;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }
            return result;
        }
    }

    /// <summary>
    /// Send/store original-quality operator with a ten-entry label table; custom-entry writes are
    /// checked against firmware-dictionary keys 76 and 77.
    /// </summary>
    public class ScanOriginalImageSendStore : TemplateIntOp
    {
        public ScanOriginalImageSendStore()
            : base(6132, "kmscnOrigianalQuality", 3)
        {
            //Different from copy destination.
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 1, "Text" }, { 2, "Photo" }, { 3, "Text + Photo" }, { 4, "Printed Photo" }, 
                                                                                { 5, "Map" }, { 6, "OCR"}, { 7, "Printed Document"}, { 8, "Light Text/Fine Line" }, {9, "Custom 1"}, { 10, "Custom 2" } };
            setValuesTable(valuesDic);
        }

        public override RequestResult SetProperty(object idparam, object value)
        {
            //Different from copy destination.
            const int copyQuality1Index = 76;
            const int copyQuality2Index = 77;

            if (value.ToString() == "Custom 1")
            {
                return SetCustomValue(idparam, value, copyQuality1Index);
            }
            else if (value.ToString() == "Custom 2")
            {
                return SetCustomValue(idparam, value, copyQuality2Index);
            }
            else
            {
                return base.SetProperty(idparam, value);
            }
        }

        /// <summary>
        /// The same presence check as in ScanOriginalImageCopyOp.SetCustomValue: a non-empty
        /// firmware entry at colorTableIndex is required before the base write.
        /// </summary>
        RequestResult SetCustomValue(Object idparam, Object value, int colorTableIndex)
        {
            //Check whether the custom value is existing.
            AllFirmwaresOp getOp = new AllFirmwaresOp();
            getOp.init(modelName, 5399);
            getOp.SetAdaptor(adaptor);
            getOp.SetTarget(target);
            var getResult = getOp.GetProperty(idparam);
            if (getResult != null && !getResult.isError())
            {
                var firmwares = getResult.getValue() as Dictionary<int, string>;
                if (firmwares != null && firmwares.ContainsKey(colorTableIndex) && !String.IsNullOrEmpty(firmwares[colorTableIndex]))
                {
                    return base.SetProperty(idparam, value);
                }
            }
            return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
    }

    /// <summary>
    /// Read-only original-size operator whose values pass through the model handler's paper-size
    /// lookup in both directions.
    /// </summary>
    public class ScanOrigSizeOp : TemplateIntOp
    {
        private const string mediaNameKey = "kmMediaName";
        
        public ScanOrigSizeOp()
            : base(6100, "kcscnInputCurrentSize", 3)
        {
            AllowSet = false;
        }

        /// <summary>
        /// String sizes become the model handler's paper-size code; other value types pass through
        /// unchanged.
        /// </summary>
        protected override void parseSetValue(ref Object o)
        {
            if (o is String)
            {
                o = ModelHandler.getModelHandler().getPaperSizeCode(o as String);
            }
            
        }

        /// <summary>
        /// Turns the device integer into the paper-size value the model handler returns for it.
        /// </summary>
        protected override Object convertGetValue(int val)
        {
            return ModelHandler.getModelHandler().getPaperSize(val);
        }
    }

    /// <summary>
    /// PDF/A type operator; 0 means Off and 1 to 5 select a PDF/A level and part.
    /// </summary>
    public class ScanPdfASettingsOp : TemplateIntOp
    {
        public ScanPdfASettingsOp()
            : base(6138, "kmscnPDFfileType", 3)
        {
           
            Dictionary<int, string> valuesDic = new Dictionary<int, string>();
            valuesDic.Add(0, "Off");
            valuesDic.Add(1, "PDF/A-1a");
            valuesDic.Add(2, "PDF/A-1b");
            valuesDic.Add(3, "PDF/A-2a");
            valuesDic.Add(4, "PDF/A-2b");
            valuesDic.Add(5, "PDF/A-2u");
            setValuesTable(valuesDic);
        }
    }

    /// <summary>
    /// The three bleed-through operators pass On1Off0Enum to the base instead of a label table; the
    /// copy one uses 2 as the third argument and the others use 3.
    /// </summary>
    public class ScanPreventBleedThroughCopyOp : TemplateIntOp
    {
        public ScanPreventBleedThroughCopyOp() : base(6135, "kmcpyPreventShowThrough", 2, typeof(On1Off0Enum))
        {
        }
    }
    public class ScanPreventBleedThroughOp : TemplateIntOp
    {
        public ScanPreventBleedThroughOp() : base(6129, "kmscnPreventShowThrough", 3, typeof(On1Off0Enum))
        {
        }
    }

    public class ScanPreventBleedThroughSendStoreOp : TemplateIntOp
    {
        public ScanPreventBleedThroughSendStoreOp()
            : base(6136, "kmscnPreventShowThrough", 3, typeof(On1Off0Enum))
        {
        }
    }

    /// <summary>
    /// Original-quality operator whose key and device index are chosen by logicType on every call,
    /// so the base is built with an empty key.
    /// </summary>
    public class ScanQualityOp : TemplateIntAutoLoadOp
    {
        private string[] keys;
        public ScanQualityOp()
            : base(6104, "", 3, 2104174)
        {
            keys = new string[] { "kmscnOrigianalQuality", "kmGrowthModelDeviceConfigCommonOrigianalQuality" };
        }

        public override RequestResult SetProperty(Object idparam, Object value)
        {
            // logicType 1 uses the first key with device index 3, and 2 uses the second key with
            // index 1. Any other logicType makes keys[logicType - 1] throw
            // IndexOutOfRangeException.
            SetKey(keys[logicType - 1]);
            setDeviceIndex((logicType == 1) ?  3 : 1);
            return base.SetProperty(idparam, value);
        }

        public override RequestResult GetProperty(Object idparam)
        {
            // Repeated here so a read uses the key for the current logicType even if no write
            // happened first.
            SetKey(keys[logicType - 1]);
            setDeviceIndex((logicType == 1) ? 3 : 1);
            return base.GetProperty(idparam);
        }
    }

    public class ScanResolutionOp : TemplateIntAutoLoadOp
    {
        
        public ScanResolutionOp() : base(6105, "kmscnReaderResolution", 3, 2104175)
        {
        }
    }

    public class ScanZoomOp : TemplateIntOp
    {
        
        public ScanZoomOp() : base(6101, "kmscnDefaultMagnifyMode", 3)
        {
            Dictionary<int, string> valuesDic = new Dictionary<int, string> { { 1, "Auto" }, { 2, "100%" } };
            setValuesTable(valuesDic);
        }
    }

    public class ScnAdditionalInfoOp : TemplateIntAutoLoadOp
    {
        public ScnAdditionalInfoOp()
            : base(6119, "kmOperationJobNameAdditionalInfo", 1, 2104305, true)
        {
        }
    }

    /// <summary>
    /// Job file-name operator. Reads return a two-item list: the name, followed by a code chosen by
    /// logicType.
    /// </summary>
    public class ScnFileNameOp : TemplateStringOp
    {
        private const string destination = "kmDestinationInfoSetting";
        /// <summary>
        /// Holds the reply of the last destination query; it is read only in the logicType 2 branch
        /// of GetProperty.
        /// </summary>
        ContextData cxData;
        public ScnFileNameOp()
            : base(6118, "kmOperationJobName", 1)
        {
        }
        public override RequestResult GetProperty(object idparam)
        {
            RequestResult result = base.GetProperty(idparam);
            // base.GetProperty is assumed to return non-null here; an error result is returned
            // unchanged.
            if (!result.isError())
            {
                ArrayList list = new System.Collections.ArrayList();
                list.Add(result.StringValue);
                if (logicType == 2)
                {
                    // The error returned by sendMessage is ignored, and the reply is inspected
                    // whatever happened.
                    sendMessage(destination, (Hashtable)idparam, target);
                    int destinationType = 0;
                    // Any exception while reading the reply, such as cxData being null, leaves
                    // destinationType at 0.
                    try
                    {
                        if (cxData.IntegerList != null && cxData.IntegerList.Count > 0)
                        {
                            destinationType = (int)cxData.IntegerList[0];
                        }
                    }
                    catch { }
                    // A first destination integer of 4 adds "U5"; anything else, including the
                    // fallback 0, adds "A9".
                    if (destinationType == 4)
                    {
                        list.Add("U5");
                    }
                    else
                    {
                        list.Add("A9");
                    }
                }
                else
                {
                    // For logicType values other than 2, the first entry of supported UI parameter
                    // 2104360 is appended, if there is one; it is queried with a null idparam.
                    UiSupportedParameterOp op = new UiSupportedParameterOp();
                    op.init(modelName, 2104360);
                    RequestResult reqResult = op.GetProperty(null);
                    if (reqResult.VectorValue != null && reqResult.VectorValue.Count > 0)
                    {
                        list.Add(reqResult.VectorValue[0]);
                    }
                }
                result.setValue(list);
            }
            return result;
        }

        /// <summary>
        /// Accepts the list shape returned by GetProperty and writes only its first item as the
        /// name. An empty list writes null, and non-list values pass through unchanged.
        /// </summary>
        public override RequestResult SetProperty(object idparam, object value)
        {
            ArrayList list = value as ArrayList;
            if (list != null)
            {
                if (list.Count > 0)
                {
                    value = list[0];
                }
                else
                {
                    value = null;
                }
            }
            return base.SetProperty(idparam, value);
        }

        /// <summary>
        /// Stores the reply in the cxData field, so GetProperty can read it after this returns.
        /// </summary>
        private ErrorResult sendMessage(string key, Hashtable idparam, Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = key;
            message.setType(AdaptorMessage.GET);
            message.setParameter(idparam);
            cxData = context.sendMessage(adaptor, dt, message);
            ErrorObject error = context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }
            return null;
        }
    }

    /// <summary>
    /// File-separation operator whose label table is rebuilt from supported parameter 2104365
    /// before every read and write.
    /// </summary>
    public class ScnFileSeparationOp : TemplateIntOp
    {
        Dictionary<int, string> valuesDic = new Dictionary<int, string>();
        public ScnFileSeparationOp()
            : base(6128, "kmscnFileSeparation", 3)
        {
            valuesDic.Clear();
        }

        public override RequestResult GetProperty(Object idparam)
        {
            setValuesTable(getSupportedParams(2104365));
            return base.GetProperty(idparam);
        }

        public override RequestResult SetProperty(Object idparam, Object value)
        {
            valuesDic = getSupportedParams(2104365);
            setValuesTable(valuesDic);
            // If the given label is not in the device's table, "Each page" and "Each specified
            // page" are swapped, so either wording can be passed in. Other unknown labels go to
            // the base unchanged.
            if (!valuesDic.ContainsValue(value.ToString()))
            {
                switch (value.ToString())
                {
                    case "Each page" :
                        value = "Each specified page";
                        break;
                    case "Each specified page" :
                        value = "Each page";
                        break;
                    default:
                        break;
                }
            }

            return base.SetProperty(idparam, value);
        }
    }
}
