// Stands in for SimStore's service locator (outside library): hands out the store's services by
// interface.
using System;
using System.Collections.Generic;

namespace SimStore
{
    public class ServiceLocator
    {
        private readonly Dictionary<Type, object> services = new Dictionary<Type, object>
        {
            { typeof(IMessageBoxService), new MessageBoxService() }
        };

        public static ServiceLocator Instance { get; } = new ServiceLocator();

        public T GetService<T>()
        {
            return (T)services[typeof(T)];
        }
    }
}
