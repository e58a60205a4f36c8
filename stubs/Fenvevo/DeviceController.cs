// Stand-in for the host program's API: the Fenvevo desktop program that loads part 111 as an
// add-in. That program is not rebuilt here; only the members part 111 calls are here.
//
// The host reads its model tables (models, their device files and static properties, OEM names)
// from files of its own installation, which are not part of this checkout. The table here holds
// one model, the maker's generic one (017's model-group.xml names it too), of a generation the
// editor offers; there are no OEM names.
using System;
using System.Collections;
using System.Collections.Generic;
using Fenvevo.Core.Adaptors;

namespace Fenvevo.Device.Controllers.DeviceController
{
    /// <summary>
    /// Answers property requests for one model. Built without adaptor parameters, it answers from
    /// the model's static properties instead of a live device.
    /// </summary>
    public interface IDeviceController
    {
        /// <summary>The property's <see cref="RequestResult"/>, or null when the model has no such property.</summary>
        object GetProperty(int propertyId);
    }

    /// <summary>
    /// The outcome of one property request; a property's values are a vector.
    /// </summary>
    public class RequestResult
    {
        public RequestResult(ArrayList vectorValue)
        {
            VectorValue = vectorValue;
        }

        public ArrayList VectorValue { get; }
    }

    /// <summary>
    /// Property ids the controllers answer.
    /// </summary>
    public class PropertyList
    {
        public enum PropId
        {
            /// <summary>Whether the model runs in limited mode ("Yes"/"No").</summary>
            LimitedMode = 2104750
        }
    }

    /// <summary>
    /// The host's table of models and of the OEM names that map to them.
    /// </summary>
    public class ModelHandler
    {
        private static ModelHandler instance;

        /// <summary>
        /// One model: its technical name, the device file it shares with models of its group, and
        /// its static properties by property id.
        /// </summary>
        public class Model
        {
            public string Name { get; set; }

            public string DevFile { get; set; }

            public Dictionary<int, ArrayList> Properties { get; } = new Dictionary<int, ArrayList>();
        }

        /// <summary>
        /// OEM brands, each mapping its model names to the technical model names.
        /// </summary>
        public class OemModelHandler
        {
            private static OemModelHandler instance;

            public static OemModelHandler Instance
            {
                get { return instance ?? (instance = new OemModelHandler()); }
            }

            /// <summary>Brand, then OEM model name to technical model name.</summary>
            public Dictionary<string, Dictionary<string, string>> OemToJalrovikModelNameMapping { get; } =
                new Dictionary<string, Dictionary<string, string>>();
        }

        /// <summary>Technical model name to <see cref="Model"/>.</summary>
        public Hashtable ModelTable { get; } = new Hashtable();

        private ModelHandler()
        {
            var model = new Model { Name = "JALROVIK", DevFile = "generic" };
            model.Properties[DeviceController.DeviceGenerationPropertyId] = new ArrayList { "Generic" };
            ModelTable[model.Name] = model;
        }

        public static ModelHandler getModelHandler()
        {
            return instance ?? (instance = new ModelHandler());
        }
    }

    /// <summary>
    /// The device controller of a model.
    /// </summary>
    public class DeviceController : IDeviceController
    {
        /// <summary>The property holding a model's generation name ("SF", "WC1", "GDI", ...).</summary>
        internal const int DeviceGenerationPropertyId = 2105152;

        private readonly ModelHandler.Model model;

        private DeviceController(ModelHandler.Model model)
        {
            this.model = model;
        }

        /// <summary>
        /// The controller of <paramref name="modelName"/>, or null when the model is not in the
        /// model table. No device is reached here (the host's adaptors are not part of this
        /// checkout), so the controller answers from the model's static values with or without
        /// adaptor parameters.
        /// </summary>
        public static IDeviceController GetController(string modelName, AdaptorParams adaptorParams)
        {
            var model = modelName == null ? null : ModelHandler.getModelHandler().ModelTable[modelName] as ModelHandler.Model;
            return model == null ? null : new DeviceController(model);
        }

        /// <summary>
        /// The model's generation name: the first value of its generation property, or "Unknown"
        /// when the model or the property is not known.
        /// </summary>
        public static string GetDeviceGeneration(string modelName)
        {
            var controller = GetController(modelName, null);
            var result = controller?.GetProperty(DeviceGenerationPropertyId) as RequestResult;
            if (result?.VectorValue != null && result.VectorValue.Count > 0)
            {
                return result.VectorValue[0].ToString();
            }

            return "Unknown";
        }

        public object GetProperty(int propertyId)
        {
            ArrayList values;
            return model.Properties.TryGetValue(propertyId, out values) ? new RequestResult((ArrayList)values.Clone()) : null;
        }
    }
}
