/*
 * Handles media path type (5503, key kcprtMediaPathType) through TemplateMediaOp with On0Off1Enum
 * values; only writes differ from the base behaviour.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.Common.Property;
using OBROVIK.Utility.Common.Attributes;
using System.Collections;
using OBROVIK.Utility.FeatureSupport;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    [PropDescription("P-5503", "P-4003")]
    public class MediaPathTypeOp : TemplateMediaOp
    {
        public MediaPathTypeOp()
            : base(5503, "kcprtMediaPathType", 1,typeof(On0Off1Enum))
        {
        }

        /// <summary>
        /// Before the base write, rows whose first element lacks "Custom" get their second element
        /// nulled, so [Plain, 1] becomes [Plain, null] and only custom rows keep a value.
        /// </summary>
        public override RequestResult SetProperty(object idparam, object value)
        {
            IList requestList = value as IList;
            if(requestList != null)
            {
                for(int i = 0; i < requestList.Count; i++)
                {
                    IList itemList = requestList[i] as IList;
                    if(itemList != null && itemList.Count > 1 &&
                    !(itemList[0] as string).Contains("Custom"))
                    {
                        itemList[1] = null;
                    }
                }
            }
            return base.SetProperty(idparam, value);
        }
    }
}
