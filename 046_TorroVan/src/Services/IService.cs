namespace TorroVan.Services
{
    /// <summary>
    /// Marker of every service the factory hands out; IServiceFactory.GetService takes only these.
    /// </summary>
    public interface IService
    {
    }
}
