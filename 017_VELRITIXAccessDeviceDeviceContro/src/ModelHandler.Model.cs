namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class ModelHandler
    {
        /// <summary>
        /// One entry of the model table: a model name and the definition files that describe it.
        /// </summary>
        public class Model
        {
            /// <summary>
            /// Model name.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Device definition file (logic tables); models sharing it share one logic table.
            /// </summary>
            public string devFile;

            public string DevFile
            {
                get { return devFile; }
                set { devFile = value; }
            }

            /// <summary>
            /// UI definition file (supported properties).
            /// </summary>
            public string UiFile { get; set; }

            /// <summary>
            /// Flag file of the model.
            /// </summary>
            public string FlagFile { get; set; }

            /// <summary>
            /// Vendor ID.
            /// </summary>
            public int Vid { get; set; }

            /// <summary>
            /// Model ID.
            /// </summary>
            public int Mid { get; set; }
        }
    }
}
