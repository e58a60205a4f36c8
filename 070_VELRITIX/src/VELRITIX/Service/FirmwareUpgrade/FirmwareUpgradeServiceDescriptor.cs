using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;


namespace VELRITIX.Service.FirmwareUpgrade;

/// <summary>
/// Represents the FirmwareUpgradeServiceDescriptor object.
/// </summary>
public class FirmwareUpgradeServiceDescriptor : ApplicationServiceDescriptor
{
    #region Service Descriptor Members
    /// <summary>
    /// Gets the name of the service.
    /// </summary>
    /// <value>The name of the service.</value>
    public override ServiceName Name
    {
        get { return ServiceName.FirmwareUpgradeService; }
    }

    /// <summary>
    /// Gets the service uri name.
    /// </summary>
    /// <value>The service uri name.</value>
    public override string UriName
    {
        // This fixed name forms the service's segment in web addresses; changing it changes every
        // address the service is reached at.
        get { return "fwu-service"; }
    }

    /// <summary>
    /// Gets the OperationTypes groupings that are supported by the
    /// FirmwareUpgradeService.
    /// </summary>
    /// <value>The supported operations types.</value>
    public override IEnumerable<OperationType> Operations
    {
        // A new empty list is returned on each read, so callers always get no operation groupings
        // and changes to one result never reach another.
        get { return new List<OperationType> { }; }
    }
    #endregion
}
