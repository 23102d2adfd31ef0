/*
 * Main wires the program up without XAML. The window is created before the services because
 * CurrentWindowService wraps it, and the view model's commands are hooked to window events and a
 * key binding before Run starts the message loop.
 */
using System;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Windows;
using System.Windows.Input;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.ViewModels;
using CalibrationUtilityTool.Views;
using DevExpress.Mvvm.UI;

namespace CalibrationUtilityTool
{
    /// <summary>
    /// The program's start: logging, the MEF composition of this assembly and the protocol plug-ins
    /// in Communications beside the exe, and the main window with its view model and services; the
    /// views are the view models' templates.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            // Logging is reconfigured first, before composition builds any view model or plug-in.
            JalmenexLogging.ReconfigLoggers(Default.LoggingPath);

            var catalog = new AggregateCatalog(
                new AssemblyCatalog(typeof(App).Assembly),
                new DirectoryCatalog(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Default.CommunicationFolderPath)));
            // The container is local to this call, and MainWindowViewModel is resolved with its
            // imports satisfied from both catalogs.
            var viewModel = new CompositionContainer(catalog).GetExportedValue<MainWindowViewModel>();

            var window = new Window { Title = viewModel.WindowTitle, Content = viewModel, DataContext = viewModel };
            viewModel.ServiceContainer.RegisterService(new NotificationService());
            viewModel.ServiceContainer.RegisterService(new DispatcherService());
            viewModel.ServiceContainer.RegisterService(new CurrentWindowService(window));
            // Six separate DialogService instances are registered, each under its own key, so each
            // one is looked up by its key rather than by type.
            foreach (var key in new[] { "CommunicationDialogService", "CalibrationCoefficientsService", "SignalErrorDialogService", "MeasuringProcessDialogService", "ApplyingCoefficientsDialogService", "RecalibrationDialogService" })
            {
                viewModel.ServiceContainer.RegisterService(key, new DialogService());
            }
            window.Loaded += (sender, e) => viewModel.LoadedCommand.Execute(null);
            // The Closing event arguments are passed on, so the command can set Cancel to keep the
            // window open.
            window.Closing += (sender, e) => viewModel.ClosingCommand.Execute(e);
            // HelpButton.KeyGesture is text parsed by KeyGestureConverter, and text it cannot
            // parse throws at start-up.
            window.InputBindings.Add(new KeyBinding(viewModel.HelpButton.Command, (KeyGesture)new KeyGestureConverter().ConvertFromString(viewModel.HelpButton.KeyGesture)));

            var app = new App();
            app.Resources.MergedDictionaries.Add(new ViewTemplates());
            app.Run(window);
        }
    }
}
