// Stand-in for DevExpress MVVM: a plain WPF INotificationService (DevExpress's
// NotificationService). A notification shows its view model in a small non-modal window at the
// bottom right of the screen, which closes by itself after a few seconds.
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;

namespace DevExpress.Mvvm.UI
{
    /// <summary>
    /// ShowAsync queues a topmost window that does not take focus on the application dispatcher,
    /// keeps it at the work area's bottom right as it resizes, closes it after five seconds, and
    /// returns a task that completes when it closes.
    /// </summary>
    public class NotificationService : INotificationService
    {
        public INotification CreateCustomNotification(object viewModel) => new Notification(viewModel);

        private sealed class Notification : INotification
        {
            private static readonly TimeSpan ShowTime = TimeSpan.FromSeconds(5);
            private readonly object _viewModel;

            public Notification(object viewModel)
            {
                _viewModel = viewModel;
            }

            public Task ShowAsync()
            {
                var closed = new TaskCompletionSource<object>();
                Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    var window = new Window
                    {
                        Content = _viewModel,
                        DataContext = _viewModel,
                        SizeToContent = SizeToContent.WidthAndHeight,
                        WindowStyle = WindowStyle.ToolWindow,
                        ResizeMode = ResizeMode.NoResize,
                        ShowInTaskbar = false,
                        ShowActivated = false,
                        Topmost = true,
                    };
                    var timer = new DispatcherTimer { Interval = ShowTime };
                    timer.Tick += (sender, e) => window.Close();
                    window.SizeChanged += (sender, e) =>
                    {
                        window.Left = SystemParameters.WorkArea.Right - window.ActualWidth;
                        window.Top = SystemParameters.WorkArea.Bottom - window.ActualHeight;
                    };
                    window.Closed += (sender, e) =>
                    {
                        timer.Stop();
                        closed.TrySetResult(null);
                    };
                    window.Show();
                    timer.Start();
                }));
                return closed.Task;
            }
        }
    }
}
