/*
 * Returns, for each input tray, the list of media types it accepts. The normal path reads
 * kcprtInputMediaTypeMatrix through the string-array base class and treats every byte of each
 * tray's string as a code looked up in MediaNameOp.TypeValues. When that read fails, the lists
 * come from four UiSupportedParameterOp reads instead, chosen per tray by the names from
 * InputTrayNameOp. On either path, a non-null "dic" entry in idparam switches each tray's entry
 * from a list of names to a dictionary.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Persistence;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using OBROVIK.Utility.Common;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// kcprtInputMediaTypeMatrix
    /// Translate byte to enum type. e.g.: byte 05 to Custom enum
    /// </summary>
    public class InputTrayMediaMatrixOp : TemplateStringArrayOp
    {
        private static readonly Microsoft.Extensions.Logging.ILogger<InputTrayMediaMatrixOp> logger =
            Log.Logger.Create<InputTrayMediaMatrixOp>();
        /// <summary>
        /// Key in idparam whose non-null value asks for dictionaries instead of lists.
        /// </summary>
        public const string PARAM_DIC = "dic";

        private UiSupportedParameterOp comListOp = new UiSupportedParameterOp();
        private UiSupportedParameterOp casListOp = new UiSupportedParameterOp();
        private UiSupportedParameterOp bfListOp = new UiSupportedParameterOp();
        private UiSupportedParameterOp efListOp = new UiSupportedParameterOp();
        private InputTrayNameOp inputName = new InputTrayNameOp();

        /// <summary>
        /// Constructor
        /// </summary>
        public InputTrayMediaMatrixOp()
            : base(5423, "kcprtInputMediaTypeMatrix", 1)
        {
            AllowSet = false;
        }
        /// <summary>
        /// Input: value - string[]
        /// Output: ArrayList of mediaSize (Int type)
        /// </summary>
        public override RequestResult GetProperty(object idparam)
        {
            RequestResult ret = base.GetProperty(idparam);//Default return a string[],each item is an ASCII value
            ArrayList supValues = new ArrayList();
            if (!ret.isError())
            {//Normal printing output

                foreach (string str in ret.VectorValue)
                {
                    ArrayList traySupportValue = new ArrayList();
                    Dictionary<int, string> dic = new Dictionary<int, string>();
                    // Each character becomes its UTF-8 bytes, and each byte is treated as one
                    // media code; for example a tray string with bytes 1, 5, 0 yields up to three
                    // entries.
                    byte[] bytes = Encoding.UTF8.GetBytes(str);
                    var sb = new StringBuilder("InputTrayMediaMatrixOp.GetProperty(): byteIndex:", 100);
                    int i = 0;
                    foreach (byte index in bytes)
                    {
                        sb.Append(Environment.NewLine);
                        try
                        {
                            if (MediaNameOp.TypeValues.ContainsKey((int)index))
                            {
                                sb.Append(index.ToString()).Append(" gotFromDictionary: ").Append(MediaNameOp.TypeValues[(int) index]);
                            }
                            else
                            {
                                sb.Append(index.ToString()).Append(" dont have value from Dictionary");
                            }
                        }
                        catch
                        {
                        }
                        // Under logic 2, zero bytes stand for empty slots and are kept as
                        // "Value_Holder". Their keys are offset by a running multiple of 100 so
                        // that repeated zeros don't clash. A nonzero code that is not in
                        // TypeValues is skipped; one repeated within a tray throws here.
                        if (logicType == 2)
                        {
                            if (index != 0x00)
                            {
                                if (MediaNameOp.TypeValues.ContainsKey((int)index))
                                {
                                    traySupportValue.Add(MediaNameOp.TypeValues[(int)index]);
                                    dic.Add(index, MediaNameOp.TypeValues[(int)index]);
                                }
                            }
                            else
                            {
                                traySupportValue.Add("Value_Holder");
                                dic.Add(index+i, "Value_Holder");
                            }
                            i += 100;
                        }
                        else
                        {
                            // For other logic types, codes not in TypeValues are dropped, zero
                            // included when it has no entry, and a code repeated within one tray
                            // makes Dictionary.Add throw.
                            if (MediaNameOp.TypeValues.ContainsKey((int)index))
                            {
                                traySupportValue.Add(MediaNameOp.TypeValues[(int)index]);
                                dic.Add(index, MediaNameOp.TypeValues[(int)index]);
                            }
                        }
                    }

                    // On this path the dictionary keys are the raw byte codes.
                    if (idparam != null && (idparam as Hashtable)[PARAM_DIC] != null)
                    {
                        supValues.Add(dic);
                    }
                    else
                    {
                        supValues.Add(traySupportValue);
                    }
                }
            }
            else
            {
                // Fallback when the matrix read fails: each operator is bound to this model and a
                // property id before it is read.
                casListOp.init(modelName, 2104337);
                bfListOp.init(modelName, 2104338);
                efListOp.init(modelName, 2104336);
                comListOp.init(modelName, 2104168);
                inputName.init(modelName, 5422);
                // The tray-name operator needs this operator's target and adaptor before its
                // GetProperty call.
                inputName.SetTarget(GetTarget());
                inputName.SetAdaptor(adaptor);

                RequestResult inputNameResult = inputName.GetProperty(idparam);
                RequestResult casResult = casListOp.GetProperty(idparam);
                RequestResult bfResult = bfListOp.GetProperty(idparam);
                RequestResult efResult = efListOp.GetProperty(idparam);
                RequestResult comResult = comListOp.GetProperty(idparam);

                if (!inputNameResult.isError())
                {//Normal printing output

                    foreach (string item in inputNameResult.VectorValue)
                    {
                        ArrayList traySupportValue = GetSpecialList(item, casResult,
                                                                    efResult,
                                                                    bfResult,
                                                                    comResult);
                        if (idparam != null && (idparam as Hashtable)[PARAM_DIC] != null)
                        {
                            supValues.Add(convert(traySupportValue));
                        }
                        else
                        {
                            supValues.Add(traySupportValue);
                        }
                    }
                }
                else
                {
                    // When the tray names fail too, ten entries are returned, each holding
                    // casResult's list.
                    for (int i = 0; i < 10; i++)
                    {
                        if (idparam != null && (idparam as Hashtable)[PARAM_DIC] != null)
                        {
                            supValues.Add(convert(casResult.VectorValue));
                        }
                        else
                        {
                            supValues.Add(casResult.VectorValue);
                        }
                    }
                }
            }

            ret = new RequestResult(supValues);
            return ret;
        }

        private Dictionary<int, string> convert(ArrayList list)
        {
            // Keys are 1-based positions, not byte codes: ["a", "b"] becomes {1: ToTypeName("a"),
            // 2: ToTypeName("b")}; a null list gives an empty dictionary.
            Dictionary<int, string> re = new Dictionary<int, string>();
            if (list != null)
            {
                for (var i = 0; i < list.Count; i++)
                {
                    re[i+1] = MediaTypeMapper.ToTypeName((string) list[i]);
                }
            }
            return re;
        }

        private ArrayList GetSpecialList(string trayName, RequestResult casLists, RequestResult efLists,
                                         RequestResult bfLists, RequestResult comLists)
        {
            ArrayList list = null;
            // Names starting with "Cassette" use casLists; "Envelope Feeder" and "Bulk Feeder"
            // must match whole, ignoring case; every other name, "MP Tray" included, uses
            // comLists.
            if (trayName.IndexOf("Cassette") == 0)
            {
                list = casLists.VectorValue;
            }
            else if (string.Compare(trayName, "Envelope Feeder", true) == 0)
            {
                list = efLists.VectorValue;
            }
            else if (string.Compare(trayName, "Bulk Feeder", true) == 0)
            {
                list = bfLists.VectorValue;
            }
            else
            {
                list = comLists.VectorValue;
            }
            return list;
        }
    }
}
