using System;
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;

namespace OBROVIK.Utility.Common.Inject
{
    /// <summary>
    /// One service as a ServiceActivator registered it: its route name, its service name, the task
    /// operations it handles and the application events it accepts.
    /// </summary>
    public sealed class ServiceRegistration
    {
        public ServiceRegistration(string uriName, ServiceName name, IEnumerable<OperationType> operations, IEnumerable<ApplicationEventType> events)
        {
            UriName = uriName;
            Name = name;
            Operations = new List<OperationType>(operations ?? Array.Empty<OperationType>()).AsReadOnly();
            Events = new List<ApplicationEventType>(events ?? Array.Empty<ApplicationEventType>()).AsReadOnly();
        }

        public string UriName { get; }

        public ServiceName Name { get; }

        public IReadOnlyList<OperationType> Operations { get; }

        public IReadOnlyList<ApplicationEventType> Events { get; }
    }
}
