/*
 * Answers a UI attribute query for the current model through the shared UiModelHandler. The UI
 * property id is propID less 0x100000, with propID set by init or SetPropertyID. The caller's
 * Hashtable picks the mode: "multiset" reduces both lookups to ReadOnly, ReadWrite or
 * NotSupported, "wsdl" returns the WSDL attribute, and anything else returns the plain attribute.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    using Core;
    using Core.Constants;
    using PropertyContainer;
    using System;
    using System.Collections;

    public class UiAttributeOp : OperatorImpl
    {
        public UiAttributeOp()
        {
        }

        public override void SetPropertyID(int value)
        {
            propID = value;
        }
        public override int init(string modelName, int propID)
        {
            this.modelName = modelName;
            this.propID = propID;
            return 0;
        }

        public override RequestResult GetProperty(Object idparam)
        {
            // A non-Hashtable idparam becomes null here and falls through to the plain-attribute
            // lookup.
            Hashtable hashT = idparam as Hashtable;
            String wsdlString;

            // Example: propID 0x100005 gives uiPropID 5.
            int uiPropID = propID - 0x100000;

            UiModelHandler uiMHandler = UiModelHandler.getUiModelHandler();
            
            
            if (hashT != null && hashT.ContainsKey("multiset"))
            {
                String uiAttribute = uiMHandler.getUiWsdlAttribute(uiPropID, modelName);
                String uiConstraint = uiMHandler.getUiAttribute(uiPropID, modelName);
                wsdlString = "NotSupported";

                if ((uiAttribute != null && uiAttribute.Equals("ReadOnly")) ||
                    (uiConstraint != null && uiConstraint.Equals("ReadOnly")))
                {
                    wsdlString = "ReadOnly";
                }
                // Checked after ReadOnly, so ReadWrite from either lookup wins; WSDL ReadOnly with
                // constraint ReadWrite gives ReadWrite.
                if ((uiAttribute != null && uiAttribute.Equals("ReadWrite")) ||
                    (uiConstraint != null && uiConstraint.Equals("ReadWrite")))
                {
                    wsdlString = "ReadWrite";
                }
            }
            else if (hashT != null && hashT.ContainsKey("wsdl"))
            {
                wsdlString = uiMHandler.getUiWsdlAttribute(uiPropID, modelName);
            }
            else
            {
                wsdlString = uiMHandler.getUiAttribute(uiPropID, modelName);
            }

            if (wsdlString != null)
            {
                return new RequestResult(wsdlString);
            }
            // Only the wsdl and plain branches can yield null; that is reported as an invalid
            // parameter.
            return new ErrorResult(Operator_Fields.OP_INVALID_PARAMETER);
        }
    }
}
