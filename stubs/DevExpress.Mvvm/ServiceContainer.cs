// Stand-in for DevExpress MVVM: DevExpress.Mvvm.IServiceContainer / ServiceContainer,
// ISupportServices and ISupportParentViewModel (services registered by type or by key, looked up
// locally first and then through the owner's parent view model).
using System.Collections.Generic;
using System.Linq;
using DevExpress.Mvvm.Native;

namespace DevExpress.Mvvm
{
    public interface IServiceContainer
    {
        void RegisterService(object service);
        void RegisterService(string key, object service);
        T GetService<T>() where T : class;
        T GetService<T>(string key) where T : class;
    }

    public interface ISupportServices
    {
        IServiceContainer ServiceContainer { get; }
    }

    public interface ISupportParentViewModel
    {
        object ParentViewModel { get; set; }
    }

    public class ServiceContainer : IServiceContainer
    {
        private readonly object _owner;
        private readonly List<object> _services = new List<object>();
        private readonly Dictionary<string, object> _keyedServices = new Dictionary<string, object>();

        /// <param name="owner">The view model whose parent view model is asked when nothing here matches.</param>
        public ServiceContainer(object owner)
        {
            _owner = owner;
        }

        public void RegisterService(object service) => RegisterService(null, service);

        /// <summary>A null key registers by type; the latest registration wins.</summary>
        public void RegisterService(string key, object service)
        {
            if (key == null) _services.Insert(0, service);
            else _keyedServices[key] = service;
        }

        public T GetService<T>() where T : class => GetService<T>(null);

        public T GetService<T>(string key) where T : class
            => FindLocal<T>(key) ?? ServiceLookup.Find<T>((_owner as ISupportParentViewModel)?.ParentViewModel, key);

        internal T FindLocal<T>(string key) where T : class
        {
            if (key == null) return _services.OfType<T>().FirstOrDefault();
            return _keyedServices.TryGetValue(key, out var service) ? service as T : null;
        }
    }
}
