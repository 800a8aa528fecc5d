using Microsoft.Extensions.DependencyInjection;
using Quasaren.Common.Interfaces.ServiceLocator;

namespace Quasaren.Common.ServiceLocator
{
    /// <summary>
    /// Service locator over Microsoft.Extensions.DependencyInjection: the collection given is
    /// built into a provider once; unregistered services give null.
    /// </summary>
    public class QuasarenServiceLocator : IQuasarenServiceLocator
    {
        private readonly IServiceProvider provider;

        public QuasarenServiceLocator(IServiceCollection collection)
        {
            provider = collection.BuildServiceProvider();
        }

        public IServiceProvider Provider => provider;

        public T GetService<T>()
        {
            return provider.GetService<T>();
        }

        public object GetService(Type serviceType)
        {
            return provider.GetService(serviceType);
        }
    }
}
