using IOperatorForCalculation = VELRITIX.AccessDevice.DeviceController.Operators.IRelatedPropOp;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System.Collections;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator to show, acquire and change Low Power Timer.
    /// </summary>
    public class LowPowerTimerOp : OperatorImpl, IOperatorForCalculation
    {
        #region const variables
        public const string OFF_VALUE_STRING = "Off";
        public const string ON_VALUE_STRING = "On";

        private const int VALUE_OFF = 0;
        private const int VALUE_ON = 1;

        /// <summary>
        /// Index of the lowPowerTimer key.
        /// </summary>
        private const int INDEX_LOWPOWERTIMER = 0;
        private const int INDEX_BAM_MODE = 1;

        private const int MAX_TIMER = 240;
        private const int MIN_TIMER = 1;
        #endregion
        #region member variables

        /// <summary>
        /// Hr Device Index definitions.
        /// </summary>
        private int hrDeviceIndex = 1;

        /// <summary>
        /// Access key array to EM
        /// </summary>
        private string[] keyArray;

        /// <summary>
        /// Device control access result array to EM
        /// </summary>
        private ContextData[] cxDataArray;

        /// <summary>
        /// Set of Related property
        /// </summary>
        private Dictionary<int, RequestResult> _relatedProperties;

        /// <summary>
        /// Value of track per unit.
        /// </summary>
        private int _track_unit = 1;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public LowPowerTimerOp()
            : base()
        {
            propID = (int)PropertyID.PROP_LOWPOWERTIMER;

            keyArray = new string[2];
            keyArray[INDEX_LOWPOWERTIMER] = "kcprtLowPowerTimer";
            keyArray[INDEX_BAM_MODE] = "kmBAMMode";
        }
        #endregion

        #region Property properties
        /// <summary>
        /// Props Set.
        /// </summary>
        Dictionary<int, RequestResult> IOperatorForCalculation.RelatedProps
        {
            set { _relatedProperties = value; }
        }


        /// <summary>
        /// ID get of Property of reference required for time value calculation
        /// </summary>
        public List<int> RelatedPropIDs
        {
            get
            {
                List<int> retRelatedPropIDs = new List<int>();
                // For logicType 2 the caller must supply these three related properties.
                // getMinMaxValueFromDevice reads all three without a key check.
                if (2 == logicType)
                {
                    retRelatedPropIDs.AddRange(new int[] {
                        (int)PropertyID.PROP_TIMERREMAINING,
                        (int)PropertyID.PROP_BAM_MAXTIMER,
                        (int)PropertyID.PROP_BAM_MINTIMER,
                    });
                }
                else
                {
                    retRelatedPropIDs.Add((int)PropertyID.PROP_BAM_MAXTIMER);
                }
                return retRelatedPropIDs;
            }
        }
        #endregion

        #region private method

        /// <summary>
        /// Check to see if BAM Mode is effective.
        /// </summary>
        /// <param name="idparam">Argument</param>
        /// <returns>Result</returns>
        private bool isBAMModeEnabled(object idparam)
        {
            RequestResult ret = this.SendMessage(INDEX_BAM_MODE, (Hashtable)idparam, target, null);
            // If reading the mode fails, the code treats it as enabled, so the maximum-timer check
            // still applies.
            bool isEnabled = (ret != null);
            if (ret == null)
            {
                string bam_value = this.getStringValue(INDEX_BAM_MODE);
                isEnabled = ((bam_value != null) && bam_value.Equals(LowPowerTimerOp.ON_VALUE_STRING));
            }
            return isEnabled;
        }

        /// <summary>
        /// Value acquisition (version to return by character string)
        /// </summary>
        /// <param name="index">index</param>
        /// <returns>Character string after value conversion</returns>
        private string getStringValue(int index)
        {
            string ret = null;
            int intValue = cxDataArray[index].getIntegerAt(0);

            if (VALUE_OFF.Equals(intValue))
            {
                ret = LowPowerTimerOp.OFF_VALUE_STRING;
            }
            else if (VALUE_ON.Equals(intValue))
            {
                ret = LowPowerTimerOp.ON_VALUE_STRING;
            }
            return ret;
        }

        /// <summary>
        /// Acquisition of minimum value and maximum value
        /// </summary>
        /// <returns>Minimum and maximum value to be acquired (10 - 0 dimensional minimum and maximum -> duplicate minimum and maximum)</returns>
        private ArrayList getMinMaxValueFromDevice()
        {
            ArrayList ret = new ArrayList();
            RequestResult maxMin_RRes = new RequestResult();

            if (2 == logicType)
            {
                // When the related properties were never supplied, the list stays empty. In that
                // case logicType 2 responses carry an empty range entry.
                if (_relatedProperties != null && _relatedProperties.Count > 0)
                {
                    RequestResult trem_RRes = _relatedProperties[(int)PropertyID.PROP_TIMERREMAINING];
                    // The order is fixed as logicType, timer remaining, maximum, then minimum.
                    // Consumers read these values by position.
                    ret.Add(logicType);
                    ret.Add(trem_RRes.IntegerValue);
                    RequestResult max_RRes = _relatedProperties[(int)PropertyID.PROP_BAM_MAXTIMER];
                    ret.Add(max_RRes.IntegerValue);
                    RequestResult min_RRes = _relatedProperties[(int)PropertyID.PROP_BAM_MINTIMER];
                    ret.Add(min_RRes.IntegerValue);
                }
                if (ret.Count > 0)
                {
                    maxMin_RRes.setValue(ret);
                }
            }
            return ret;
        }
        #endregion

        #region Method init

        /// <summary>
        /// Get UI supported Parameters(The number of tracks that constitute apower off timeout)
        /// </summary>
        /// <param name="modelName">Model name</param>
        /// <param name="propID">ID</param>
        /// <returns>Processing result</returns>
        public override int init(string modelName, int propID)
        {
            UiSupportedParameterOp op = new UiSupportedParameterOp();
            if (0 == op.init(modelName, (int)PropertyID.PROP_POWEROFFTIMECALCULATECONSTANT))
            {
                RequestResult rres = op.GetProperty(null);
                if (rres != null && !rres.isError() && rres.VectorValue.Count > 0)
                {
                    // If parsing fails, TryParse leaves _track_unit at 0, and the check below
                    // resets it to 1.
                    int.TryParse((string)(rres.VectorValue[0]), out _track_unit);
                }
            }
            // A unit of 1 or more is required, because SetLowPowerTimer divides by this value.
            if (_track_unit <= 0)
            {
                _track_unit = 1;
            }
            return base.init(modelName, propID);
        }

        #endregion
        #region Method getAdaptorType

        /// <summary>
        /// Useable adaptor's acquisition kind
        /// </summary>
        /// <returns>Useable adaptor type</returns>
        public override string[] GetAdaptorType()
        {
            return new string[] { "Snmp" };
        }

        #endregion

        #region Method getProperty

        /// <summary>
        /// Actual acquisition of value
        /// </summary>
        /// <param name="idparam">Designation of Property up request</param>
        /// <returns>Results of client's request</returns>
        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }
            cxDataArray = new ContextData[keyArray.Length];

            RequestResult ret = null;

            // Read low power timer
            ret = SendMessage(INDEX_LOWPOWERTIMER, (Hashtable)idparam, target, null);
            if (ret != null)
            {
                return ret;
            }

            return ToRequestResult();
        }

        /// <summary>
        /// Acquired value and creation of Render Results for response
        /// </summary>
        /// <returns>Results of client's request</returns>
        private RequestResult ToRequestResult()
        {
            RequestResult result;

            ArrayList alist = cxDataArray[INDEX_LOWPOWERTIMER].SubList;
            ArrayList maxMin = getMinMaxValueFromDevice();
            int languageProperty = GetLowPowerTimer();
            result = new RequestResult(languageProperty);
            result.Index = alist;

            if (2 == logicType)
            {
                // In logicType 2, the range list is appended as one extra element after the device
                // index entries.
                result.Index.Add(maxMin);
            }
            return result;
        }

        /// <summary>
        /// Acquired value and creation of Render Results for response
        /// </summary>
        /// <returns>Results of client's request</returns>
        private int GetLowPowerTimer()
        {
            int languageProperty = 0;   //Comparison prohibition - A value to be acquired(The maximum value of LowPowerTimer that should be transmitted to EM is below. - -)
            int DataValue = cxDataArray[INDEX_LOWPOWERTIMER].getIntegerAt(0);
            switch (this.logicType)
            {
                case 1:
                    {
                        // For logicType 1 the device stores the timer in units of _track_unit
                        // minutes. With a unit of 5, a stored 6 reads as 30.
                        languageProperty = DataValue * _track_unit;
                        break;
                    }
                case 2:
                    {
                        languageProperty = DataValue;
                        break;
                    }
            }
            return languageProperty;
        }

        #endregion

        #region Method setProperty

        /// <summary>
        /// Actual Property value set
        /// </summary>
        /// <param name="idparam">Designation of Property set request</param>
        /// <param name="value">Value set</param>
        /// <returns>Results of client's request</returns>
        public override RequestResult SetProperty(object idparam, object value)
        {
            if (!IsValid())
            {
                return null;
            }

            RequestResult ret;


            if (!isWritable)
            {
                ret = new ErrorResult(Operator_Fields.OP_READ_ONLY);
                return ret;
            }

            // Parameter of the type check
            if (!(value is int))
            {
                ret = new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                return ret;
            }

            cxDataArray = new ContextData[keyArray.Length];

            // The BAM check requires _relatedProperties to contain the maximum timer, or the
            // dictionary lookup throws. A maximum of 0 or less disables the limit.
            if (isBAMModeEnabled(idparam))
            {
                RequestResult rreMax = _relatedProperties[(int)PropertyID.PROP_BAM_MAXTIMER];
                if (rreMax != null && rreMax.IntegerValue > 0 && rreMax.IntegerValue < (int)value)
                {
                    return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
                }
            }

            value = SetLowPowerTimer(value);

            // Parameters transmitted at the time of error message creation
            if (null == value)
            {
                return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
            }

            // Device access
            ret = SendMessage(INDEX_LOWPOWERTIMER, (Hashtable)idparam, target, value);
            if (ret != null)
            {
                return ret;
            }

            return ToRequestResult();
        }

        /// <summary>
        /// SetProperty Processing
        /// </summary>
        /// <param name="value">Processing parameters</param>
        /// <returns>Processing result</returns>
        private object SetLowPowerTimer(object value)
        {
            int languageProperty = 0;
            int settingValue = System.Convert.ToInt32(value);
            // Stage of meter use value comparison is 1 - - 240
            if ((MIN_TIMER.CompareTo(settingValue) > 0) || (MAX_TIMER.CompareTo(settingValue) < 0))
            {
                return null;
            }
            // Creation of parameters preceding time
            switch (this.logicType)
            {
                case 1:
                    {
                        // Integer division truncates the value. With a unit of 5, a value of 32 is
                        // stored as 6, so reading it back gives 30.
                        languageProperty = settingValue / this._track_unit;
                        break;
                    }
                case 2:
                    {
                        languageProperty = settingValue;
                        break;
                    }
            }

            return languageProperty;
        }

        /// <summary>
        /// Full access to transmit message
        /// </summary>
        /// <param name="index">Independence number</param>
        /// <param name="idparam">ID parameter</param>
        /// <param name="dt">Transmission destination</param>
        /// <param name="value">Transmission value</param>
        /// <returns>Error Information</returns>
        private RequestResult SendMessage(int index, Hashtable idparam, Target dt, object value)
        {
            // Prepare AdaptorMessage
            AdaptorMessage adMsg = AdaptorMessage.create(adaptor);
            adMsg.Key = keyArray[index];

            if (null == value)
            {
                adMsg.setType(AdaptorMessage.SNMP_GET);
                adMsg.setParameter(idparam);
            }
            else
            {
                adMsg.setType(AdaptorMessage.SNMP_SET);
                // A set always uses the hrDevice index. A get sends no index at all.
                adMsg.addIndex(hrDeviceIndex);
                adMsg.setParameter(idparam);
                adMsg.Value = value;
            }

            // Send Message
            cxDataArray[index] = context.sendMessage(adaptor, dt, adMsg);
            ErrorObject err = context.getError();
            if (err.Error)
            {
                return new ErrorResult(err);
            }

            return null;
        }
        #endregion
    }
}
