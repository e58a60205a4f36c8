using VELRITIX.AccessDevice.DeviceController.Core.Properties.Search;

namespace VELRITIX.AccessDevice.DeviceController.Operators.Search
{
    public class OmniSupportCheck
    {
        public OmniSupportCheck()
        { }

        /// <summary>
        /// A property counts as supported when either attribute is exactly "ReadOnly" or
        /// "ReadWrite", compared case-sensitively. Any other value, including null for both, means
        /// unsupported.
        /// </summary>
        public bool GetPropSupported(int propID, System.String modelName)
        {
            // Read the property attributes for the model
            UiModelHandler uiModelHandler = UiModelHandler.getUiModelHandler();
            string support = uiModelHandler.getUiWsdlAttribute(propID, modelName);
            string suppress = uiModelHandler.getUiAttribute(propID, modelName);
            bool ret = false;

            // "support" and "suppress" may each be null.
            // The property is supported if either of them is ReadOnly or ReadWrite.
            ret = false;
            if ((support != null && support.Equals("ReadOnly"))
                || (suppress != null && suppress.Equals("ReadOnly")))
            {
                ret = true; // ReadOnly Suppression defined.
            }
            if ((support != null && support.Equals("ReadWrite"))
                || (suppress != null && suppress.Equals("ReadWrite")))
            {
                ret = true;
            }

            return ret;
        }

        /// <summary>
        /// Returns true if any listed property is supported. An empty list also returns true,
        /// because the loop never runs.
        /// </summary>
        public bool GetMultiPropSupported(System.Collections.Generic.List<int> propIDs, System.String modelName)
        {
            bool ret = true;

            // Stop at the first supported property
            foreach (int propID in propIDs)
            {
                ret = GetPropSupported(propID, modelName);
                if (ret)
                {
                    break;
                }
            }
            return ret;
        }
    }
}
