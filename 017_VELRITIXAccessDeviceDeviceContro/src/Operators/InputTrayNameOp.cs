/*
 * Reads the name of each input tray over SNMP. GetProperty tries prtInputTrayName, prtInputModel
 * and prtInputName in that order, decoding each reply with the encoding chosen from idparam. It
 * keeps the first list that has no empty name, and if every list has one, the last key's list is
 * used. toRequestResult returns those names with the SubList of the same reply as the index,
 * renaming "Multi Purpose Tray" to "MP Tray" unless the feature set is HmiPlus. cleanUp clears all
 * per-call state before each return.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Persistence;
using System.Collections;
using System.Text;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class InputTrayNameOp : OperatorImpl   //kcprtInputName 
    {
        private static readonly Microsoft.Extensions.Logging.ILogger<InputTrayNameOp> _logger =
            OBROVIK.Utility.Common.Log.Logger.Create<InputTrayNameOp>();

        private const string PARAM_INDEX = "index";

        private string[] keyArray;
        private ContextData[] cxDataArray;
        private bool containsIndex;
        private ArrayList inputList;
        private ArrayList indexList;

        private bool FeatureGateway
        {
            get
            {
                return lazyFeatureStateProvider.Value.GetFeatureState().FeatureSet == FeatureSet.HmiPlus;
            }
        }

        /// <summary>
        /// The feature-state provider is resolved from IoC on first access to FeatureGateway, not
        /// at construction.
        /// </summary>
        private readonly Lazy<IFeatureStateProvider> lazyFeatureStateProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();

        /// <summary>
        /// Added to a message only when idparam has an "index" entry.
        /// </summary>
        private int hrDeviceIndex = 1;

        public InputTrayNameOp()
        {
            propID = 5422;
            keyArray = new string[]{"prtInputTrayName",
                                    "prtInputModel",
                                    "prtInputName"};
        }

        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            cxDataArray = new ContextData[keyArray.Length];

            RequestResult requestResult = null;
            containsIndex = false;
            if (idparam != null && ((Hashtable)idparam).ContainsKey(PARAM_INDEX))
            {
                containsIndex = true;
            }

            var encoding = GetEncoding(idparam);
            if (encoding.BodyName.ToLowerInvariant() != "utf-8")
            {
                _logger.LogDebug("InputTrayNameOp Encoding is not a default encoding={0}", encoding.BodyName);
            }

            for (int i = 0; i < keyArray.Length; i++)
            {
                requestResult = sendMessage(i, (Hashtable)idparam, target);

                // An error on any key ends the call, even when an earlier key had already returned
                // names.
                if (requestResult != null)//first error will be treated as error
                {
                    cleanUp();
                    return requestResult;
                }

                inputList = getInputList(i, encoding);
                indexList = cxDataArray[i].SubList;

                // An empty name means this key did not name every tray, so the next key is tried.
                if (!inputList.Contains(""))
                {
                    break;
                }
            }

            return toRequestResult();
        }



        private RequestResult toRequestResult()
        {
            RequestResult result;

            if (inputList != null)
            {
                if (!FeatureGateway)
                {
                    for (int index = 0; index < inputList.Count; index++)
                    {
                        var inputName = inputList[index] as string;
                        // The comparison ignores case, so "multi purpose tray" is renamed too.
                        if (inputName != null && inputName.Equals("Multi Purpose Tray", StringComparison.OrdinalIgnoreCase))
                        {
                            inputList[index] = "MP Tray";
                        }
                    }
                }

                result = new RequestResult(inputList);

                result.Index = indexList;
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            }

            // Clearing the fields means no reply or list carries over into the next call.
            cleanUp();
            return result;
        }

        private ErrorResult sendMessage(int index, Hashtable idparam, VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Target dt)
        {
            AdaptorMessage message = AdaptorMessage.create(adaptor);
            message.Key = keyArray[index];
            message.setType(AdaptorMessage.ACTION_TYPE_GET);
            if (containsIndex)
            {
                message.addIndex(hrDeviceIndex);
            }
            message.setParameter(idparam);

            cxDataArray[index] = context.sendMessage(adaptor, dt, message);
            ErrorObject errorobj = context.getError();
            if (errorobj.Error)
            {
                return new ErrorResult(errorobj);
            }

            return null;
        }

        private ArrayList getInputList(int idx, Encoding encoding)
        {
            ContextData cd = cxDataArray[idx];
            int count = cd.Count;
            ArrayList list = new ArrayList(count);
            string name = string.Empty; //can't be null, or crash when compare

            for (int i = 0; i < count; i++)
            {
                name = cd.getStringAt(i, encoding,_logger);
                list.Add(name);
            }

            return list;
        }

        private void cleanUp()
        {
            inputList = null;
            indexList = null;
            cxDataArray = null;
        }
    }
}
