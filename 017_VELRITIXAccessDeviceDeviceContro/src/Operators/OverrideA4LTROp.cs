using VELRITIX.AccessDevice.DeviceController.OperatorFieldEnums;
using System;
using System.Collections;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// Operator of Override A4/Letter
    /// </summary>
    public class OverrideA4LTROp : OperatorImpl
    {
        /// <summary>
        /// Operation mode of Override A4/Letter
        /// </summary>
        public enum OverrideA4LTROptions
        {
            Off = 0,
            On = 1,
        }

        #region member variables

        /// <summary>
        /// Access key to EM
        /// </summary>
        private string key;

        /// <summary>
        /// Device control access result array to EM
        /// </summary>
        private ContextData cxData;

        // Hr Device Index definitions.
        private int hrDeviceIndex = 1;
        #endregion

        #region Constructor

        /// <summary>
        /// constructor
        /// </summary>
        public OverrideA4LTROp()
            : base()
        {
            propID = (int)PropertyID.PROP_OVERRIDE_A4_LTRSETTING;
            key = "kcprtOverrideA4LTR";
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
        /// Acquisition of property value
        /// </summary>
        /// <param name="idparam">Designates ID parameter</param>
        /// <returns>Acquired value</returns>
        public override RequestResult GetProperty(object idparam)
        {
            if (!IsValid())
            {
                return null;
            }

            // -- AdaptorMessage --
            AdaptorMessage adMsg = AdaptorMessage.create(adaptor);

            adMsg.Key = key;
            adMsg.setType(AdaptorMessage.SNMP_GET);
            adMsg.addIndex(hrDeviceIndex);
            adMsg.setParameter((Hashtable)idparam);

            cxData = context.sendMessage(adaptor, target, adMsg);

            ErrorObject err = context.getError();
            RequestResult ret;
            if (err.Error)
            {
                ret = new ErrorResult();
                ret.setValue(err);
            }
            else
            {
                ret = new RequestResult();
                ret.setValue(this.GetOverrideOption());
            }

            return ret;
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
			if (!(value is string))
			{
				ret = new ErrorResult( Operator_Fields.OP_INVALID_PARAMETER);
				return ret;
			}

            int set_value = this.SetOverrideOption((string)value);

			// Parameters transmitted at the time of error message creation
            if (-1 == set_value)
			{
				ret = new ErrorResult( Operator_Fields.OP_INVALID_PARAMETER);
				return ret;
			}

			// Prepare AdaptorMessage
			AdaptorMessage adMsg = AdaptorMessage.create(adaptor);
			adMsg.Key = key;
			adMsg.setType(AdaptorMessage.SNMP_SET);
            adMsg.addIndex(hrDeviceIndex);
			adMsg.setParameter((Hashtable)idparam);
            adMsg.Value = set_value;

            // Send Message
			cxData = context.sendMessage(adaptor, target, adMsg);            
            ErrorObject err = context.getError();
			if (err.Error)
            {
                ret = new ErrorResult(err);
			}
            else
            {
                ret = new RequestResult(this.GetOverrideOption());
		    }

			return ret;
        }

        #endregion

        #region private method

        /// <summary>
        /// Acquisition of device setting values by Override A4/Letter oid
        /// </summary>
        /// <returns>Current setting</returns>
        private string GetOverrideOption()
        {
            int err = cxData.getIntegerAt(0);

            // A device value outside Off=0 or On=1 gives null here instead of an error.
            return Enum.GetName(typeof(OverrideA4LTROp.OverrideA4LTROptions), err);
        }

        /// <summary>
        /// Conversion of setting values
        /// </summary>
        /// <param name="value">Command setting</param>
        /// <returns>Setting</returns>
        private int SetOverrideOption(string value)
        {
            int set_value = -1;

            try
            {
                // Enum.Parse also accepts digit strings such as "5", which pass through as 5. Only
                // an unknown name leads to -1.
                set_value = (int)Enum.Parse(typeof(OverrideA4LTROp.OverrideA4LTROptions), value);
            }
            catch (ArgumentException)
            {
            }

            return set_value;
        }

        #endregion
    }
}
