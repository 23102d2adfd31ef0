// Stand-in for DevExpress MVVM: the extension methods of DevExpress.Mvvm.POCO that the view models
// call on themselves or on their parent (RaisePropertyChanged, GetService).
using System;
using System.Linq.Expressions;
using DevExpress.Mvvm.Native;

namespace DevExpress.Mvvm.POCO
{
    public static class POCOViewModelExtensions
    {
        /// <summary>Raises PropertyChanged on a ViewModelBase or on a view model that ViewModelSource built.</summary>
        public static void RaisePropertyChanged<T, TProperty>(this T viewModel, Expression<Func<T, TProperty>> propertyExpression)
        {
            var propertyName = ExpressionHelper.GetPropertyName(propertyExpression);
            if (viewModel is IPOCOViewModel proxy) proxy.RaisePropertyChanged(propertyName);
            else (viewModel as ViewModelBase)?.RaisePropertyChanged(propertyName);
        }

        /// <summary>
        /// The view model's own services (ISupportServices), then
        /// those of its ISupportParentViewModel.ParentViewModel, and so on up.
        /// </summary>
        public static T GetService<T>(this object viewModel) where T : class => ServiceLookup.Find<T>(viewModel, null);
    }

    /// <summary>Implemented by the subclasses that ViewModelSource builds.</summary>
    public interface IPOCOViewModel
    {
        void RaisePropertyChanged(string propertyName);
    }
}
