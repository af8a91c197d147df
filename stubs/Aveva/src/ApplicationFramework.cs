// Stand-in for the AVEVA application framework's add-in contract and service manager (the members the add-in calls).
using System;
using System.Linq;

namespace Aveva.ApplicationFramework
{
    /// <summary>An add-in the host loads: it calls Start once with its services.</summary>
    public interface IAddin
    {
        string Name { get; }
        string Description { get; }
        void Start(ServiceManager serviceManager);
        void Stop();
    }

    /// <summary>The host's services; GetService answers the one of the asked type.</summary>
    public class ServiceManager
    {
        private readonly object[] services;

        public ServiceManager(params object[] services)
        {
            this.services = services;
        }

        public object GetService(Type serviceType)
        {
            return services.FirstOrDefault(serviceType.IsInstanceOfType);
        }
    }
}
