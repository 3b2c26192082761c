// Stands in for SimStore.ServiceLocator (outside library, the SimStore user interface).
using System;
using System.Collections.Generic;

namespace SimStore
{
    public class ServiceLocator
    {
        public static readonly ServiceLocator Instance = new ServiceLocator();
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public void Register<T>(T service)
        {
            services[typeof(T)] = service;
        }

        public T GetService<T>()
        {
            object service;
            return services.TryGetValue(typeof(T), out service) ? (T)service : default(T);
        }
    }
}
