using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.ImportMinezo
{
    /// <summary>
    /// Registers this service under its service name, the single operation it handles and the
    /// "import-minezo" route segment used by ApplicationRoute.
    /// </summary>
    public class ImportMinezoDescriptior : ApplicationServiceDescriptor
    {
        public override ServiceName Name
        {
            get
            {
                return ServiceName.ImportMinezo;
            }
        }

        /// <summary>
        /// A new set is built on every read, so callers cannot change what later reads return.
        /// </summary>
        public override IEnumerable<OperationType> Operations
        {
            get
            {
                HashSet<OperationType> operations = new HashSet<OperationType>();
                operations.Add(OperationType.ImportMinezoDevices);
                return operations;
            }
        }

        public override string UriName
        {
            get
            {
                return "import-minezo";
            }
        }
    }
}
