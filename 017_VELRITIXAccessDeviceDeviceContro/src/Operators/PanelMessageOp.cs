/*
 * Reads the text on the device console display over SNMP and decodes it with the character set the
 * device reports. GetProperty sends three reads in order: the display buffer, the console
 * localization, and the localization character set. The localization value from the second read is
 * stored in prtLocalizationIndex, and sendMessage appends it to the third read's index. Failures
 * on the first two reads end the call. A failed charset read ends it only on timeout; otherwise a
 * default charset is used. PanelMessage then remaps high bytes for three ISO-8859 charsets and
 * decodes each message with Encoding.
 */
using System;
using System.Collections;
using System.Text;

using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Common;

using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class PanelMessageOp : OperatorImpl
    {
        private static readonly ILogger<PanelMessageOp> logger = OBROVIK.Utility.Common.Log.Logger.Create<PanelMessageOp>();

        const string PARAM_INDEX = AIOConst.PARAM_INDEX;
        /// <summary>
        /// These indices serve both keyArray and cxDataArray and follow the key order in the
        /// constructor. The three reads must also go out in this order.
        /// </summary>
        const int INDEX_CONSOLEDISPLAYBUFFERTEXT = 0;
        const int INDEX_CONSOLELOCALIZATION = 1;
        const int INDEX_LOCALIZATIONCHARACTERSET = 2;

        readonly string[] keyArray;
        // true: contains the no. of index in param. false: not contains the no. in param.
        bool containsIndex = false;
        private ContextData[] cxDataArray;
        // HR: Device index, OFFSET = 1
        private const int hrDeviceIndex = AIOConst.HR_DEVICE_INDEX;

        /// <summary>
        /// A value of 0 means no localization index. GetProperty resets it to 0 before the first
        /// read and sets it after the second.
        /// </summary>
        private int prtLocalizationIndex;

        /// <summary>
        /// convertChars compares these with case-sensitive Equals, and the same string is passed to
        /// Encoding.GetEncoding. A charset name from the model table therefore has to match exactly
        /// to trigger remapping.
        /// </summary>
        const string CHARSET_LATIN1 = "ISO-8859-1";
        const string CHARSET_LATIN2 = "ISO-8859-2";
        const string CHARSET_CYRILLIC = "ISO-8859-5";

        //constructor
        public PanelMessageOp()
        {
            this.propID = FeatureID.PANEL_MESSAGE;
            this.keyArray = new string[3] 
            {
                AIOConst.prtConsoleDisplayBufferText,
                AIOConst.prtConsoleLocalization,
                AIOConst.prtLocalizationCharacterSet
            };
        }

        // HP LJ4250 device returns ISO-8859-15. In C#, ISO-8859-15 doesn't support Latin 0.
        // (if treat it is ISO-8859-1, will fail to display some message)
        // FB_Number: 165335
        const int CHAR_FLAG1 = 0xA0; // 101 00000 "No-block"
        /// <summary>
        /// Latin-2 remapping covers only codes 0xA0 through 0xBF, which is 32 codes and matches the
        /// 32 entries of CHARS_LATIN2.
        /// </summary>
        const int CHAR_FLAG2 = 0xBF; // 101 11111 "z-hacek" in Unicode conversion
        /// <summary>
        /// Indexed by code minus 0xA0 for every code from 0xA0 to 0xFF, so the table has 96 entries
        /// and code 0xFF reads index 95.
        /// </summary>
        static readonly byte[] CHARS_LATIN1 = new byte[] { 0xA0, 0xC0, 0xC2, 0xC8, 0xCA, 0xCB, 0xCE, 0xCF, 0xB4, 0x60,
                                                           0x88, 0xA8, 0x98, 0xD9, 0xDB, 0xA3, 0xAF, 0xDD, 0xFD, 0xB0,
                                                           0xC7, 0xE7, 0xD1, 0xF1, 0xA1, 0xBF, 0xA4, 0xA3, 0xA5, 0xA7,
                                                           0x83, 0xA2, 0xE2, 0xEA, 0xF4, 0xFB, 0xE1, 0xE9, 0xF3, 0xFA,
                                                           0xE0, 0xE8, 0xF2, 0xF9, 0xE4, 0xEB, 0xF6, 0xFC, 0xC5, 0xEE,
                                                           0xD8, 0xC6, 0xE5, 0xED, 0xF8, 0xE6, 0xC4, 0xEC, 0xD6, 0xDC,
                                                           0xC9, 0xEF, 0xDF, 0xD4, 0xC1, 0xC3, 0xE3, 0xD0, 0xF0, 0xCD,
                                                           0xCC, 0xD3, 0xD2, 0xD5, 0xF5, 0x8A, 0x9A, 0xDA, 0x9F, 0xFF,
                                                           0xDE, 0xFE, 0xB7, 0xB5, 0xB6, 0xBE, 0x96, 0xBC, 0xBD, 0xAA,
                                                           0xBA, 0xAB, 0x2E, 0xBB, 0xB1, 0x2E };

        static readonly byte[] CHARS_LATIN2 = new byte[] { 0xA0, 0xA5, 0xA2, 0xA3, 0xA4, 0xBC, 0x8C, 0xA7,
                                                           0xA8, 0x8A, 0xAA, 0x8D, 0x8F, 0x96, 0x8E, 0xAF,
                                                           0xB0, 0xB9, 0xB2, 0xB3, 0xB4, 0xBE, 0x9C, 0xA1,
                                                           0xB8, 0x9A, 0xBA, 0x9D, 0x9F, 0xBD, 0x9E, 0xBF };
        /// <summary>
        /// Also 96 entries, one for each code from 0xA0 to 0xFF, indexed the same way as
        /// CHARS_LATIN1.
        /// </summary>
        static readonly byte[] CHARS_CYRILLIC = new byte[] { 0xA0, 0xA8, 0x80, 0x81, 0xAA, 0xBD, 0xB2, 0xAF,
                                                             0xA3, 0x8A, 0x8C, 0x8E, 0x8D, 0x96, 0xA1, 0x8F,
                                                             0xC0, 0xC1, 0xC2, 0xC3, 0xC4, 0xC5, 0xC6, 0xC7,
                                                             0xC8, 0xC9, 0xCA, 0xCB, 0xCC, 0xCD, 0xCE, 0xCF,
                                                             0xD0, 0xD1, 0xD2, 0xD3, 0xD4, 0xD5, 0xD6, 0xD7,
                                                             0xD8, 0xD9, 0xDA, 0xDB, 0xDC, 0xDD, 0xDE, 0xDF,
                                                             0xE0, 0xE1, 0xE2, 0xE3, 0xE4, 0xE5, 0xE6, 0xE7,
                                                             0xE8, 0xE9, 0xEA, 0xEB, 0xEC, 0xED, 0xEE, 0xEF,
                                                             0xF0, 0xF1, 0xF2, 0xF3, 0xF4, 0xF5, 0xF6, 0xF7,
                                                             0xF8, 0xF9, 0xFA, 0xFB, 0xFC, 0xFD, 0xFE, 0xFF,
                                                             0xB9, 0xB8, 0x90, 0x83, 0xBA, 0xBE, 0xB3, 0xBF,
                                                             0xBC, 0x9A, 0x9C, 0x9E, 0x9D, 0xA7, 0xA2, 0x9F  };
        // HP LJ 4250 (Cyrilic) FB_Number: 180217

        //------------------------------------------------------
        // Abstract Methods
        //------------------------------------------------------
        public override string[] GetAdaptorType()
        {
            string[] strType = new string[1];
            strType[0] = AIOConst.SNMP;
            return strType;
        }

        private ArrayList PanelMessage
        {
            get
            {
                string charset;
                // The numeric charset ID is looked up in the model table for this feature. A
                // missing slot or a missing table entry falls back to the default charset.
                if (cxDataArray[INDEX_LOCALIZATIONCHARACTERSET] != null)
                {
                    int charsetID = cxDataArray[INDEX_LOCALIZATIONCHARACTERSET].getIntAt(0);
                    // The ID is converted to its decimal string for the lookup; for example, ID 4
                    // is looked up as "4".
                    charset = ModelHandler.getModelHandler().getTableData(this.propID, Convert.ToString(charsetID));
                    if (charset == null)
                    {
                        charset = this.GetDefaultCharSet();
                    }
                }
                else
                {
                    charset = this.GetDefaultCharSet();
                }

                // The list starts empty, and messages are added in the same order as the display
                // buffer's elements.
                ArrayList messages_ = ArrayList.Synchronized(new ArrayList(0));
                IEnumerator e = this.cxDataArray[INDEX_CONSOLEDISPLAYBUFFERTEXT].elements();
                while (e.MoveNext())
                {
                    // convertChars changes bmsg in place, so the remapped bytes are what get
                    // decoded next.
                    sbyte[] bmsg = this.cxDataArray[INDEX_CONSOLEDISPLAYBUFFERTEXT].getBytes(e);
                    this.convertChars(charset, bmsg);
                    string converted_char;
                    try
                    {
                        // Encoding.GetEncoding throws ArgumentException for an unknown name, and
                        // that exception is handled by the fallback below.
                        converted_char = Encoding.GetEncoding(charset).GetString(bmsg.ToByteArray());
                    }
                    catch (Exception ex) when (ex is System.IO.IOException || ex is ArgumentException)
                    {
                        // If the encoding lookup or decoding fails, the string is built from the
                        // raw bytes instead, and the exception is logged with that text. The
                        // message is still returned rather than dropped.
                        converted_char = new string(bmsg.ToByteArray().ToCharArray());
                        logger.LogError(ex, "PanelMessage: Exception caught trying to convert message: {msg}", converted_char);
                    }

                    messages_.Add(converted_char);
                }

                return messages_;
            }
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                logger.LogError("GetProperty: Not Valid");
                return null;
            }

            this.cxDataArray = new ContextData[this.keyArray.Length];
            // Cleared before the first send because sendMessage reads this field. A value left
            // from an earlier call would otherwise add a localization index to the display buffer
            // read.
            this.prtLocalizationIndex = 0;
            this.containsIndex = false;
            // A non-null idparam must be a Hashtable or the cast throws. PARAM_INDEX in it makes
            // every read carry the device index.
            if ((idparam != null) && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))

            {
                this.containsIndex = true;
            }

            RequestResult result = this.sendMessage(INDEX_CONSOLEDISPLAYBUFFERTEXT, (Hashtable)idparam, this.target);
            if (result != null)
            {
                logger.LogError("GetProperty: Invalid RequestResult(INDEX_CONSOLEDISPLAYBUFFERTEXT). ErrorString: {0}", result.ErrorString);
                return result;
            }

            result = this.sendMessage(INDEX_CONSOLELOCALIZATION, (Hashtable)idparam, this.target);
            if (result != null)
            {
                logger.LogError("GetProperty: Invalid RequestResult(INDEX_CONSOLELOCALIZATION). ErrorString: {0}", result.ErrorString);
                return result;
            }

            // This is set only after the second send, so only the third read, the character set,
            // carries the localization index.
            this.prtLocalizationIndex = this.cxDataArray[INDEX_CONSOLELOCALIZATION].getIntAt(0);

            result = this.sendMessage(INDEX_LOCALIZATIONCHARACTERSET, (Hashtable)idparam, this.target);
            if (result != null)
            {
                // Only a timeout aborts here. Any other charset error is logged, and decoding
                // continues with whatever charset PanelMessage resolves.
                if (result.getError() == Operator_Fields.OP_TIMEOUT)
                {
                    logger.LogError("GetProperty: Invalid RequestResult(INDEX_LOCALIZATIONCHARACTERSET). TIMEOUT. ErrorString: {0}", result.ErrorString);
                    return result;
                }
                else
                {
                    logger.LogError("GetProperty: Invalid RequestResult(INDEX_LOCALIZATIONCHARACTERSET). ErrorString: {0}", result.ErrorString);
                }
            }

            return this.toRequestResult();
        }

        //------------------------------------------------------
        // Private Methods
        //------------------------------------------------------
        private RequestResult toRequestResult()
        {
            ArrayList index = this.cxDataArray[INDEX_CONSOLEDISPLAYBUFFERTEXT].SubList;
            // PanelMessage is evaluated here, after all three reads, because it depends on the
            // charset slot filled by the third read.
            RequestResult result = new RequestResult(this.PanelMessage);
            result.Index = index;
            return result;
        }

        private RequestResult sendMessage(int index, Hashtable idparam, Target dt)
        {
            AdaptorMessage requestMessage = AdaptorMessage.create(this.adaptor);
            requestMessage.Key = this.keyArray[index];
            requestMessage.setType(AdaptorMessage.READ);
            // With PARAM_INDEX, the device index is always added, plus the localization index once
            // it is set. Without PARAM_INDEX, both are added only when a localization index is
            // set. For example, with localization 3 the charset read gets the device index and
            // then 3, either way.
            if (this.containsIndex)
            {
                requestMessage.addIndex(PanelMessageOp.hrDeviceIndex);
                if (this.prtLocalizationIndex != 0)
                {
                    requestMessage.addIndex(this.prtLocalizationIndex);
                }
            }
            else if (this.prtLocalizationIndex != 0)
            {
                requestMessage.addIndex(PanelMessageOp.hrDeviceIndex);
                requestMessage.addIndex(this.prtLocalizationIndex);
            }

            requestMessage.setParameter(idparam);
            // The response is stored before the error check, so the charset slot can be non-null
            // even when that read reported an error.
            this.cxDataArray[index] = this.context.sendMessage(this.adaptor, dt, requestMessage);
            ErrorObject error = this.context.getError();
            if (error.Error)
            {
                return new ErrorResult(error);
            }

            return null;
        }

        private void convertChars(string charset, sbyte[] bmsg)
        {
            // Any charset other than these three, including the UTF-8 default, leaves the bytes
            // untouched.
            if (charset.Equals(CHARSET_LATIN1))
            {
                for (int i = 0; i < bmsg.Length; i++)
                {
                    // Masking with 0xFF maps the signed byte onto 0 to 255, so a byte stored as
                    // -96 compares as 160 (0xA0).
                    int charCode = bmsg[i] & 0xFF;
                    if (charCode >= CHAR_FLAG1)
                    {
                        // Example: code 0xA5 is replaced by CHARS_LATIN1[5]. Codes below 0xA0 are
                        // left as they are.
                        bmsg[i] = (sbyte)CHARS_LATIN1[charCode - CHAR_FLAG1];
                    }
                }
            }
            else if (charset.Equals(CHARSET_LATIN2))
            {
                for (int i = 0; i < bmsg.Length; i++)
                {
                    int charCode = bmsg[i] & 0xFF;
                    // Codes above 0xBF are not remapped for Latin-2 and are decoded as sent.
                    if (charCode >= CHAR_FLAG1 && charCode <= CHAR_FLAG2)
                    {
                        bmsg[i] = (sbyte)CHARS_LATIN2[charCode - CHAR_FLAG1];
                    }
                }
            }
            else if (charset.Equals(CHARSET_CYRILLIC))
            {
                for (int i = 0; i < bmsg.Length; i++)
                {
                    int charCode = bmsg[i] & 0xFF;
                    if (charCode >= CHAR_FLAG1)
                    {
                        // Every code from 0xA0 up is replaced from CHARS_CYRILLIC, using the same
                        // offset as Latin-1.
                        bmsg[i] = (sbyte)CHARS_CYRILLIC[charCode - CHAR_FLAG1];
                    }
                }
            }
        }

        private string GetDefaultCharSet()
        {
            string charSet;
            // WC3 devices default to UTF-8, which skips byte remapping. All other generations
            // default to Latin-1, which also turns on the Latin-1 remapping in convertChars.
            if (DeviceController.GetDeviceGeneration(this.modelName) == DeviceControllerString.DeviceGeneration.WC3)
            {
                // FB_Number: 236985
                charSet = "UTF-8";
            }
            else
            {
                // FB_Number: 178996
                charSet = CHARSET_LATIN1;
            }
            return charSet;
        }
    }
}
