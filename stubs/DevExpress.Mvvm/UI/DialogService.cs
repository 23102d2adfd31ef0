// Stand-in for DevExpress MVVM: a plain WPF IDialogService (DevExpress's DialogService). Shows the
// view model as the Content of a modal Window (a DataTemplate for its type draws it) and gives the
// view model an ICurrentDialogService / ICurrentWindowService that closes that window.
using System.Collections.Generic;
using System.Windows;

namespace DevExpress.Mvvm.UI
{
    public class DialogService : IDialogService
    {
        /// <summary>The commands are not drawn as buttons (the callers pass none), so this returns null.</summary>
        public UICommand ShowDialog(IEnumerable<UICommand> dialogCommands, string title, object viewModel)
        {
            var owner = Application.Current?.MainWindow;
            var hasOwner = owner != null && owner.IsLoaded;
            var window = new Window
            {
                Title = title,
                Content = viewModel,
                DataContext = viewModel,
                SizeToContent = SizeToContent.WidthAndHeight,
                ResizeMode = ResizeMode.NoResize,
                ShowInTaskbar = false,
                Owner = hasOwner ? owner : null,
                WindowStartupLocation = hasOwner ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
            };
            ((ISupportServices)viewModel).ServiceContainer.RegisterService(new CurrentDialogService(window));
            window.ShowDialog();
            return null;
        }
    }
}
