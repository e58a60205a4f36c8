using System;
using System.Collections;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;

namespace VELRITIX.AccessDevice.DeviceController.Operators 
{

    public class DefaultInputOp : TemplateIntOp 
    {
        /// <summary>
        /// This operator supplies the tray names used to label the default-index values.
        /// </summary>
        private InputTrayNameOp parametOp;

        /// <summary>
        /// Constructor
        /// </summary>
        public DefaultInputOp()
            : base(5033, "prtInputDefaultIndex", 1)
        {
            // Only created here. It gets its adaptor, target and init through the overrides below.
            parametOp = new InputTrayNameOp();
        }

        /// <summary>
        /// Setting Adaptor.
        /// </summary>
        /// <param name="adaptor">Adaptor instance</param>
        public override void SetAdaptor(Adaptor adaptor)
        {
            // The inner operator has to share the adaptor and target, or its tray-name read would
            // have no connection.
            parametOp.SetAdaptor(adaptor);
            base.SetAdaptor(adaptor);
        }

        /// <summary>
        /// Setting the Target to send.
        /// </summary>
        /// <param name="target">target</param>
        public override void SetTarget(Target target)
        {
            parametOp.SetTarget(target);
            base.SetTarget(target);
        }

        /// <summary>
        /// Initialization for each model, specifying the model name and the property ID.
        /// </summary>
        /// <param name="modelName">Model Name</param>
        /// <param name="propID">Property ID</param>
        /// <returns>Initialization result</returns>
        public override int init(string modelName, int propID)
        {
            parametOp.init(modelName, propID);
            return base.init(modelName, propID);
        }

        /// <summary>
        /// Get property value.
        /// </summary>
        /// <param name="idparam">Identification parameters</param>
        /// <returns>Acquisition result</returns>
        public override RequestResult GetProperty(Object idparam)
        {
            // The name table is rebuilt before every get and every set, so the labels follow the
            // trays currently reported.
            InitPropertyParams(idparam);
            return base.GetProperty(idparam);
        }

        /// <summary>
        /// Setting the property value.
        /// </summary>
        /// <param name="idparam">Identification parameters</param>
        /// <param name="value">Setting value</param>
        /// <returns>Setting result</returns>
        public override RequestResult SetProperty(Object idparam, Object value)
        {
            InitPropertyParams(idparam);
            return base.SetProperty(idparam, value);
        }

        /// <summary>
        /// Initialize a list
        /// </summary>
        /// <param name="idparam">Identification parameters</param>
        private void InitPropertyParams(Object idparam)
        {
            // Asks the inner operator for property 5422, the tray-name list.
            this.parametOp.SetPropertyID(5422);
            RequestResult res = this.parametOp.GetProperty(idparam);
            // If the result is null or not an ArrayList, the earlier table is left in place.
            if (res != null)
            {
                ArrayList list = res.getValue() as ArrayList;
                if (list != null)
                {
                    Dictionary<int, string> keyValue = new Dictionary<int, string>();
                    for (int i = 0; i < list.Count; i++)
                    {
                        // Tray names are keyed from 1 in list order. For example, ["Cassette 1",
                        // "MP Tray"] gives {1: "Cassette 1", 2: "MP Tray"}. Each element must be a
                        // string, or the cast throws.
                        keyValue[i + 1] = (string)list[i];
                    }

                    this.setValuesTable(keyValue);
                }
            }
        }
    }
}
