using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    /// <summary>
    /// The brand under which a model is sold, from the OEM model table (def/common/oem-model.xml,
    /// read by ModelHandler.OemModelHandler).
    /// </summary>
    public sealed class BrandNameHandler
    {
        private static readonly BrandNameHandler instance = new BrandNameHandler();

        private BrandNameHandler()
        {
        }

        public static BrandNameHandler Instance => instance;

        /// <summary>The brand whose model names include the model, or null when none does.</summary>
        public string GetOemBrandName(string modelName)
        {
            if (string.IsNullOrEmpty(modelName))
            {
                return null;
            }
            foreach (KeyValuePair<string, Dictionary<string, string>> brand in ModelHandler.OemModelHandler.Instance.OemToJalrovikModelNameMapping)
            {
                if (brand.Value.ContainsKey(modelName))
                {
                    return brand.Key;
                }
            }
            return null;
        }
    }
}
