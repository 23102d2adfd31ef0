// Stand-in for DevExpress MVVM: a plain WPF ICurrentWindowService (DevExpress.Mvvm.UI's
// CurrentWindowService) over a given Window, and the current-dialog service DialogService hands
// to the dialog's view model (it is both an ICurrentDialogService and an ICurrentWindowService).
using System;
using System.Windows;

namespace DevExpress.Mvvm.UI
{
    public class CurrentWindowService : ICurrentWindowService
    {
        private readonly Window _window;
        private bool _closed;

        public CurrentWindowService(Window window)
        {
            _window = window;
            _window.Closed += (sender, e) => _closed = true;
        }

        /// <summary>Closing an already closed window does nothing.</summary>
        public void Close()
        {
            if (!_closed) _window.Close();
        }
    }

    internal sealed class CurrentDialogService : CurrentWindowService, ICurrentDialogService
    {
        public CurrentDialogService(Window window) : base(window)
        {
        }
    }
}
