// Stand-in for DevExpress MVVM: a plain WPF IDispatcherService (DevExpress's DispatcherService)
// over the Application's Dispatcher.
using System;
using System.Windows;

namespace DevExpress.Mvvm.UI
{
    public class DispatcherService : IDispatcherService
    {
        public void BeginInvoke(Action action) => Application.Current.Dispatcher.BeginInvoke(action);
    }
}
