namespace VELRITIX.AccessDevice.DeviceController
{
    public partial class ModelHandler
    {
        /// <summary>
        /// One entry of a logic table: how a model reaches a property.
        /// </summary>
        public class Logic
        {
            /// <summary>
            /// Logic type; 0 or less means the property is not supported.
            /// </summary>
            public int type;

            /// <summary>
            /// Access over SNMP: "rw", "ro" or "na".
            /// </summary>
            public string access;

            public string Access
            {
                get { return access; }
                set { access = value; }
            }

            /// <summary>
            /// Access over the web service: "rw", "ro", "na", or null when not given.
            /// </summary>
            public string WsdlAccess { get; set; }

            /// <summary>
            /// Where the web service controller finds the value: the web service entry and the path
            /// of the value in its answer (e.g. message_board_list.Information), or null.
            /// </summary>
            public string WsdlEntry { get; set; }
        }
    }
}
