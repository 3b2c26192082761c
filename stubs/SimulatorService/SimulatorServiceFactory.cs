// Stands in for SimulatorService's factory (outside library): one shared instance per service type.
using System;
using System.Collections.Generic;

namespace SimulatorService
{
    public class SimulatorServiceFactory
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>();

        public static SimulatorServiceFactory Instance { get; } = new SimulatorServiceFactory();

        public T GetService<T>() where T : class, new()
        {
            lock (services)
            {
                object service;
                if (!services.TryGetValue(typeof(T), out service))
                {
                    service = new T();
                    services[typeof(T)] = service;
                }
                return (T)service;
            }
        }
    }
}
