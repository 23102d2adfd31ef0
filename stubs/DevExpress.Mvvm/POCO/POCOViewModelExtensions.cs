// Stand-in for DevExpress MVVM: the extension methods of DevExpress.Mvvm.POCO that the view models
// call on themselves or on their parent (RaisePropertyChanged, GetService).
using System;
using System.Linq.Expressions;
using DevExpress.Mvvm.Native;

namespace DevExpress.Mvvm.POCO
{
    public static class POCOViewModelExtensions
    {
        /// <summary>Raises PropertyChanged on a ViewModelBase; any other object has nothing to raise.</summary>
        public static void RaisePropertyChanged<T, TProperty>(this T viewModel, Expression<Func<T, TProperty>> propertyExpression)
        {
            if (viewModel is ViewModelBase notifying)
                notifying.RaisePropertyChanged(ExpressionHelper.GetPropertyName(propertyExpression));
        }

        /// <summary>
        /// The view model's own services (ISupportServices, or those a DialogService handed it), then
        /// those of its ISupportParentViewModel.ParentViewModel, and so on up.
        /// </summary>
        public static T GetService<T>(this object viewModel) where T : class => ServiceLookup.Find<T>(viewModel, null);
    }
}
