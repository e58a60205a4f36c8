/*
 * String array property 6125 read from key "kmscnInputDescription", with AllowSet turned off and
 * UseIndexes turned on for the template base.
 */
using OBROVIK.Utility.Common;
using OBROVIK.Utility.DomainModel;
using OBROVIK.Utility.Common.Property;
using OBROVIK.Utility.Common.Attributes;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;


namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    public class OriginalDescriptionOp : TemplateStringArrayOp
    {
        public OriginalDescriptionOp()
            : base(6125, "kmscnInputDescription", 3)
        {
            AllowSet = false;
            UseIndexes = true;
        }
    }
}
