// Stand-in for DevExpress MVVM: the service interfaces of DevExpress.Mvvm that the view models
// look up (dialog, notification, current window, current dialog, dispatcher) and UICommand.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DevExpress.Mvvm
{
    /// <summary>A dialog button. The view models only ever pass an empty list, so it has no members.</summary>
    public class UICommand
    {
    }

    public interface IDialogService
    {
        /// <summary>Shows <paramref name="viewModel"/> modally; returns the chosen command, or null.</summary>
        UICommand ShowDialog(IEnumerable<UICommand> dialogCommands, string title, object viewModel);
    }

    public interface INotificationService
    {
        INotification CreateCustomNotification(object viewModel);
    }

    public interface INotification
    {
        /// <summary>Completes when the notification has gone away.</summary>
        Task ShowAsync();
    }

    public interface ICurrentWindowService
    {
        void Close();
    }

    public interface ICurrentDialogService
    {
        void Close();
    }

    public interface IDispatcherService
    {
        void BeginInvoke(Action action);
    }
}
