namespace Quasaren.Common.Interfaces.ServiceLocator
{
    /// <summary>
    /// Services of the running program, built once from the service collection.
    /// </summary>
    public interface IQuasarenServiceLocator
    {
        T GetService<T>();

        object GetService(Type serviceType);
    }
}
