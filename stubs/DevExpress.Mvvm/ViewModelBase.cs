// Stand-in for DevExpress MVVM: DevExpress.Mvvm.ViewModelBase (change notification, the view
// model's own services and its parent view model). Written from the view models' calls only.
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using DevExpress.Mvvm.Native;

namespace DevExpress.Mvvm
{
    public abstract class ViewModelBase : INotifyPropertyChanged, ISupportServices, ISupportParentViewModel
    {
        private IServiceContainer _serviceContainer;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Created on first use; falls back to the parent view model's services.</summary>
        protected IServiceContainer ServiceContainer => _serviceContainer ?? (_serviceContainer = new ServiceContainer(this));

        IServiceContainer ISupportServices.ServiceContainer => ServiceContainer;

        object ISupportParentViewModel.ParentViewModel { get; set; }

        /// <summary>Goes through ISupportServices so a subclass that re-implements it is honoured.</summary>
        protected T GetService<T>() where T : class => ((ISupportServices)this).ServiceContainer.GetService<T>();

        /// <summary>Internal too, so the POCO extension RaisePropertyChanged can raise it.</summary>
        protected internal void RaisePropertyChanged([CallerMemberName] string propertyName = null)
            => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        protected void RaisePropertyChanged<T>(Expression<Func<T>> expression)
            => RaisePropertyChanged(ExpressionHelper.GetPropertyName(expression));
    }
}
