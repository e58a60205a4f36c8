using System.Collections;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Net;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The Operator to get and set timezon setting.
    /// </summary>
    public class TimeTimeZoneNameOp : TemplateIntOp
    {
        /// <summary>
        /// TimeZone key
        /// </summary>
        private string[] keyArray;

        /// <summary>
        /// Holds the last reply for each key, indexed by INDEX_TIMEZONECODE or INDEX_TIMEZONENAME,
        /// and filled by sendMessage.
        /// </summary>
        private ContextData[] cxDataArray;

        private bool containsIndex;

        private int kmTimeZoneIndex;

        /// <summary>
        /// Index of the key kmTimeZone.
        /// </summary>
        private const int INDEX_TIMEZONECODE = 0;

        /// <summary>
        /// Index of the key kmTimeZoneName.
        /// </summary>
        private const int INDEX_TIMEZONENAME = 1;

        /// <summary>
        /// hrDeviceIndex
        /// </summary>
        private int hrDeviceIndex = 1;

        /// <summary>
        /// An instance logger.
        /// </summary>
        private static readonly ILogger<TimeTimeZoneNameOp> logger = OBROVIK.Utility.Common.Log.Logger.Create<TimeTimeZoneNameOp>();

        /// <summary>
        /// The Constructor.
        /// </summary>
        public TimeTimeZoneNameOp()
            : base(31201, "kmTimeZone", (int)IntegerValues.On)
        {
            // The Timezone property reads base.propID for its table lookups, so this must stay
            // 31201.
            propID = 31201;
            keyArray = new string[] { "kmTimeZone", "kmTimeZoneName" };
        }

        /// <summary>
        /// Get the communication method
        /// </summary>
        /// <returns>The communication method</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { AdaptorType.SNMP };
        }

        /// <summary>
        /// Get and set a hrDeviceIndex
        /// </summary>
        public int HrDeviceIndex
        {
            // Only derived types can read the index, but any caller can set it. Every SET is
            // addressed with it.
            protected get { return this.hrDeviceIndex; }
            set { this.hrDeviceIndex = value; }
        }

        /// <summary>
        /// Get an instance of ArrayList from the timeZone information stored in TimeZoneTable.
        /// </summary>
        private ArrayList Timezone
        {
            get
            {
                string timezoneKey = null;
                string timezoneName = null;
                ModelHandler modelHandler = ModelHandler.getModelHandler();
                // Needs cxDataArray to exist and its name slot to hold a reply before this runs.
                int arrayCount = cxDataArray[INDEX_TIMEZONENAME].Count;
                ArrayList arrayList = ArrayList.Synchronized(new ArrayList(arrayCount));

                for (int i = 0; i < arrayCount; i++)
                {
                    timezoneKey = cxDataArray[INDEX_TIMEZONENAME].getStringAt(i);
                    timezoneName = modelHandler.getTableData(base.propID, timezoneKey);

                    // A key with no table entry yields INVALID_VALUE, so the list keeps one item
                    // per reply element.
                    if (timezoneName == null)
                    {
                        timezoneName = INVALID_VALUE;
                    } // end of if

                    arrayList.Add(timezoneName);
                } // end of for

                return arrayList;
            } // end of get
        } // end of property Timezone

        /// <summary>
        /// Set the TimeZone to device.
        /// </summary>
        /// <param name="idparam">Communication ID</param>
        /// <param name="value">value to set</param>
        /// <returns>The true if setting time zone to device was successful, else false.</returns>
        /// 
        public override RequestResult SetProperty(object idparam, object value)
        {
            // An invalid operator returns null, not an ErrorResult.
            if (!IsValid())
            {
                return null;
            }

            // The reply array is recreated on every set, which drops earlier replies.
            cxDataArray = new ContextData[keyArray.Length];
            if (!isWritable)
            {
                return new ErrorResult(Operator_Fields.OP_READ_ONLY);
            }

            // A null value throws here, before the empty check runs.
            string timezoneKey = value.ToString();

            logger.LogDebug("TimeTimeZoneNameOp.TimezoneKey(Value to SET): {TimezoneKey}", timezoneKey);

            // Check input
            if (string.Empty.Equals(timezoneKey))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }
            // Processing

            int timezoneIndex = GetTimezoneIndex(timezoneKey);

            logger.LogDebug("TimeTimeZoneNameOp.TimezoneIndex(Value to SET): {TimezoneIndex}", timezoneIndex);

            // Check input
            if (!timezoneKey.Equals(GetTimezoneName(timezoneIndex)))
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // Passing a value makes this a SET on the kmTimeZone key at hrDeviceIndex.
            RequestResult operatorResult = sendMessage(INDEX_TIMEZONECODE, (Hashtable)idparam, target, null, timezoneIndex);

            // A non-null result means the device reported an error.
            if (operatorResult != null)
            {
                return operatorResult;
            }

            // The index sent is echoed back, and only a negative index becomes an error.
            return toRequestResult(timezoneIndex);
        }

        /// <summary>
        /// Get the TimeZone to device.
        /// </summary>
        /// <param name="idparam">Communication ID</param>
        /// <returns>The true if setting time zone to device was successful, else false.</returns>
        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            RequestResult result = sendMessage(idparam, target, null) ?? toRequestResult(true);

            // The integer code read from the device is returned as its table name, not as the
            // code.
            return new RequestResult(this.GetTimezoneName(result.IntegerValue));
        }

        /// <summary>
        /// Convert a timezone key to RequestResult.
        /// </summary>
        /// <param name="timezoneKey">timezoneKey</param>
        /// <returns>RequestResult </returns>
        private RequestResult toRequestResult(int timezoneKey)
        {
            RequestResult result;

            // Zero counts as valid, and only negative keys map to OP_UNEXPECTED_RESPONSE.
            if (timezoneKey >= 0)
            {
                result = new RequestResult(timezoneKey);
            }
            else
            {
                result = new ErrorResult(Operator_Fields.OP_UNEXPECTED_RESPONSE);
            } // end of if

            return result;
        } // end of method toRequestResult

        /// <summary>
        /// Get a timezone index value from the data table proID:31201
        /// </summary>
        /// <param name="timezoneKey"> </param>
        /// <returns>a TIMEZONEGMTLIST_ENTRY </returns>
        public int GetTimezoneIndex(string timezoneKey)
        {
            int timezoneIndex = 0;
            // The first entry whose value equals the name wins. For strings this comparison is
            // case-sensitive.
            foreach (DictionaryEntry timezoneEntry in ModelHandler.getModelHandler().getTable(31201))
            {
                if (timezoneEntry.Value.Equals(timezoneKey))
                {
                    timezoneIndex = (System.Convert.ToInt32(timezoneEntry.Key));
                    break;
                }
            }

            return timezoneIndex;
        }

        /// <summary>
        /// Get a timezone name value which use the key timezoneKey from the data table proID:31201.
        /// </summary>
        /// <param name="timezoneKey">The timezone key value.</param>
        /// <returns>TimezoneName which match the timezoneKey</returns>
        public string GetTimezoneName(object timezoneKey)
        {
            // A null key throws on ToString.
            string timezoneName = ModelHandler.getModelHandler().getTableData(31201, timezoneKey.ToString());
            logger.LogDebug("TimeTimeZoneNameOp.TimezoneName: {TimezoneName}", timezoneName);

            return timezoneName;
        }

        /// <summary>
        /// Communication between a task and the operator.
        /// </summary>
        /// <param name="index"></param>
        /// <param name="idparam"></param>
        /// <param name="dt"></param>
        /// <param name="indexes"></param>
        /// <param name="valueToSet"></param>
        /// <returns></returns>
        private ErrorResult sendMessage(int index, Hashtable idparam, Target dt, int[] indexes, object valueToSet)
        {
            AdaptorMessage msg = AdaptorMessage.create(adaptor);

            msg.Key = keyArray[index];
            msg.setParameter(idparam);
            // A null value selects GET. Indexes apply only to GET, and SET ignores them.
            if (valueToSet == null)
            {
                msg.setType(AdaptorMessage.GET);
                if (indexes != null && indexes.Length != 0)
                {
                    foreach (int ind in indexes)
                    {
                        msg.addIndex(ind);
                    }
                } // end of if
            }
            else
            {
                msg.setType(AdaptorMessage.SET);
                // A SET always addresses hrDeviceIndex, which defaults to 1.
                msg.addIndex(hrDeviceIndex);
                msg.Value = valueToSet;
            } // end of if

            // The reply is stored in its key slot before the error check, so a failed call still
            // overwrites the slot.
            cxDataArray[index] = context.sendMessage(adaptor, dt, msg);
            ErrorObject err = context.getError();

            // Returns null on success, and callers treat null as no error.
            if (err.Error)
            {
                return new ErrorResult(err);
            }

            return null;
        }
    }
} // end of namespace
