using System.Collections.Generic;
using NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface.Enum;

namespace NetGW.Utility.DomainModel.Gateway.VELVIRELHttpInterface
{
    /// <summary>
    /// Which parts of a configuration an update carries.
    /// </summary>
    public class UpdateListEntry
    {
        public List<UpdateItemType> Update { get; set; }
    }
}
