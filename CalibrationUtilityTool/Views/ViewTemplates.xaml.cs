using System.Windows;
using System.Windows.Input;

namespace CalibrationUtilityTool.Views
{
    /// <summary>
    /// The view models' templates. A view model whose work starts once its view is shown names
    /// that command in the view's Tag.
    /// </summary>
    public partial class ViewTemplates
    {
        public ViewTemplates()
        {
            InitializeComponent();
        }

        private void RunLoadedCommand(object sender, RoutedEventArgs e)
        {
            ((ICommand)((FrameworkElement)sender).Tag)?.Execute(null);
        }
    }
}
