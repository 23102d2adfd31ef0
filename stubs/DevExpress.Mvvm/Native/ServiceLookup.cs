// Part of the stand-in for DevExpress MVVM (namespace DevExpress.Mvvm.Native): internal service
// lookup through a view model and its parents.
namespace DevExpress.Mvvm.Native
{
    internal static class ServiceLookup
    {
        internal static T Find<T>(object viewModel, string key) where T : class
        {
            for (; viewModel != null; viewModel = (viewModel as ISupportParentViewModel)?.ParentViewModel)
            {
                var container = (viewModel as ISupportServices)?.ServiceContainer;
                var service = container is ServiceContainer own ? own.FindLocal<T>(key) : container?.GetService<T>(key);
                if (service != null) return service;
            }
            return null;
        }
    }
}
