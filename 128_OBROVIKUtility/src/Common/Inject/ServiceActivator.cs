using System;
using System.Collections.Generic;
using Microsoft.Extensions.DependencyInjection;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;

namespace OBROVIK.Utility.Common.Inject
{
    /// <summary>
    /// Base of every service module. The host calls Initialize while the service collection is
    /// being built, Activate once the container exists and Shutdown when the process stops; each
    /// runs its Internal part at most once, and Shutdown only after Activate. Which modules run
    /// is decided by the host from ServiceFeature.
    /// </summary>
    public abstract class ServiceActivator
    {
        private readonly List<ServiceRegistration> _registeredServices = new List<ServiceRegistration>();
        private readonly object _sync = new object();

        public abstract Feature ServiceFeature { get; }

        public bool IsInitialized { get; private set; }

        public bool IsActivated { get; private set; }

        /// <summary>
        /// The services this module registered during activation, in registration order.
        /// </summary>
        public IReadOnlyList<ServiceRegistration> RegisteredServices
        {
            get
            {
                lock (_sync)
                {
                    return _registeredServices.ToArray();
                }
            }
        }

        public void Initialize(IServiceCollection services)
        {
            if (services == null)
            {
                throw new ArgumentNullException(nameof(services));
            }

            lock (_sync)
            {
                if (IsInitialized)
                {
                    return;
                }

                InitializeInternal(services);
                IsInitialized = true;
            }
        }

        public void Activate(IDependencyInjection dependencyContainer)
        {
            if (dependencyContainer == null)
            {
                throw new ArgumentNullException(nameof(dependencyContainer));
            }

            lock (_sync)
            {
                if (IsActivated)
                {
                    return;
                }

                ActivateInternal(dependencyContainer);
                IsActivated = true;
            }
        }

        public void Shutdown()
        {
            lock (_sync)
            {
                if (!IsActivated)
                {
                    return;
                }

                IsActivated = false;
                ShutdownInternal();
            }
        }

        protected abstract void InitializeInternal(IServiceCollection services);

        /// <summary>
        /// Does nothing unless overridden: a module that only adds services needs no activation.
        /// </summary>
        protected virtual void ActivateInternal(IDependencyInjection dependencyContainer)
        {
        }

        protected abstract void ShutdownInternal();

        protected void RegisterService(string uriName, ServiceName serviceName, params OperationType[] operations)
        {
            RegisterService(uriName, serviceName, operations, Array.Empty<ApplicationEventType>());
        }

        protected void RegisterService(string uriName, ServiceName serviceName, ApplicationEventType[] events)
        {
            RegisterService(uriName, serviceName, Array.Empty<OperationType>(), events);
        }

        /// <summary>
        /// Records that this module serves uriName under serviceName, handling the given task
        /// operations and accepting the given application events. A second registration of the
        /// same uriName replaces the first.
        /// </summary>
        protected void RegisterService(string uriName, ServiceName serviceName, OperationType[] operations, ApplicationEventType[] events)
        {
            if (string.IsNullOrWhiteSpace(uriName))
            {
                throw new ArgumentException("The URI name of a service must not be empty.", nameof(uriName));
            }

            var registration = new ServiceRegistration(uriName, serviceName, operations, events);

            lock (_sync)
            {
                _registeredServices.RemoveAll(r => string.Equals(r.UriName, uriName, StringComparison.OrdinalIgnoreCase));
                _registeredServices.Add(registration);
            }
        }
    }
}
