// Part of the stand-in for DevExpress MVVM (namespace DevExpress.Mvvm.Native): internal service
// lookup through a view model and its parents, and the services a DialogService hands to a view
// model that has no ServiceContainer of its own (DevExpress's generated POCO proxy would have one).
using System.Runtime.CompilerServices;

namespace DevExpress.Mvvm.Native
{
    internal static class ServiceLookup
    {
        private static readonly ConditionalWeakTable<object, ServiceContainer> Attached = new ConditionalWeakTable<object, ServiceContainer>();

        internal static IServiceContainer ContainerOf(object viewModel)
            => (viewModel as ISupportServices)?.ServiceContainer ?? Attached.GetValue(viewModel, vm => new ServiceContainer(vm));

        internal static T Find<T>(object viewModel, string key) where T : class
        {
            for (; viewModel != null; viewModel = (viewModel as ISupportParentViewModel)?.ParentViewModel)
            {
                IServiceContainer container = (viewModel as ISupportServices)?.ServiceContainer;
                if (container == null && Attached.TryGetValue(viewModel, out var attached)) container = attached;
                var service = container is ServiceContainer own ? own.FindLocal<T>(key) : container?.GetService<T>(key);
                if (service != null) return service;
            }
            return null;
        }
    }
}
