/*
 * Main window view model that builds the ribbon toolbar, connects to a device and opens the setup
 * and coefficient dialogs. The constructor parses the command line to decide whether the tool runs
 * embedded. In embedded mode it applies the culture from a parameter file and hides the ribbon,
 * and on window load it starts the embedded view model and signals a named wait handle.
 * ConnectionToDevicesAsync retries fetching a device, stores it on the imported model and checks
 * whether it is online. It then swaps the calibration step content or shows a notification.
 * Closing restores state, clears, then signals and disposes the same wait handle.
 */
using DevExpress.Mvvm;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using CalibrationUtilityTool.Common;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.CommonTools.Serialization;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Interaction;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Models;
using CalibrationUtilityTool.ViewModels.CalibrationViewModels;
using CalibrationUtilityTool.ViewModels.RibbonViewModels;
using CommandLine;
using UIThemes;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using System.Collections.ObjectModel;

namespace CalibrationUtilityTool.ViewModels
{
    [Export(typeof (MainWindowViewModel))]
    [POCOViewModel]
    public class MainWindowViewModel : ViewModelBase, ISupportServices
    {
        /// <summary>
        /// Named, auto-reset event "Adjustment", created unsignaled in the constructor. Because it
        /// is named, another process opening the same name sees the Set calls made after the
        /// embedded start and on closing. Auto-reset means each Set releases a single waiter.
        /// </summary>
        private EventWaitHandle hSync;
        /// <summary>
        /// Parsed command-line options; read by the constructor, by Loaded, by command CanExecute
        /// checks and for the device password.
        /// </summary>
        private CommandLineOptions _options;
        private EmbeddedViewModel _embeddedStartVm;

        private ApplicationModel _model;

        #region Service

        private IServiceContainer _serviceContainer;

        public virtual string WindowTitle
        {
            get { return Brand.Properties.Resources.ApplicationTitle; }
        }

        #region Services

        /// <summary>
        /// Created lazily on first access and bound to this view model. Each service property below
        /// resolves its service from it on every read, and the two dialog services are told apart
        /// by key.
        /// </summary>
        public IServiceContainer ServiceContainer
        {
            get { return _serviceContainer ?? (_serviceContainer = new ServiceContainer(this)); }
        }

        public INotificationService NotificationService
        {
            get { return ServiceContainer.GetService<INotificationService>(); }
        }

        public IDispatcherService DispatcherService
        {
            get { return ServiceContainer.GetService<IDispatcherService>(); }
        }

        public IDialogService CommunicationDialogService
        {
            get { return ServiceContainer.GetService<IDialogService>("CommunicationDialogService"); }
        }

        public IDialogService CalibrationCoefficientsService
        {
            get { return ServiceContainer.GetService<IDialogService>("CalibrationCoefficientsService"); }
        }

        public ICurrentWindowService CurrentWindowService
        {
            get { return ServiceContainer.GetService<ICurrentWindowService>(); }
        }

        #endregion

        #endregion

        #region Commands

        private DelegateCommand _loadedCommand;
        public DelegateCommand LoadedCommand
        {
            get { return _loadedCommand ?? (new DelegateCommand(Loaded)); }
        }
        /// <summary>
        /// Embedded mode hides the ribbon, hands the notification service, model and communications
        /// to the embedded view model, and only then signals the wait handle, so a waiter is
        /// released after the start call returns. The main window is activated in both modes.
        /// </summary>
        private void Loaded()
        {
            IsRibbonVisible = !_options.IsEmbedded;
            if (_options.IsEmbedded)
            {
                _embeddedStartVm?.Start(NotificationService, Model, Model.Communications);
                hSync.Set();
            }
            Application.Current.MainWindow.Activate();
        }


        private DelegateCommand<CancelEventArgs> _closingCommand;
        public DelegateCommand<CancelEventArgs> ClosingCommand
        {
            get { return _closingCommand ?? (new DelegateCommand<CancelEventArgs>(Closing)); }
        }

        /// <summary>
        /// e.Cancel is set before any await, because the window reads it as soon as this async void
        /// handler returns at its first await. After that, restore runs before Cleaner.Clear, and
        /// the handle is signaled and then disposed, so a waiter is released before the handle goes
        /// away.
        /// </summary>
        private async void Closing(CancelEventArgs e)
        {
            if (!PossibleToClose())
            {
                e.Cancel = true;
                return;
            }
            await Restore();
            Cleaner.Clear();

            hSync?.Set();
            hSync?.Dispose();
        }

        /// <summary>
        /// Restorer.GetInstance may return null, in which case there is nothing to restore and the
        /// task completes at once.
        /// </summary>
        private static async Task Restore()
        {
            var restore = Restorer.GetInstance();
            if (restore != null)
            {
                await restore.Restore();
            }
        }

        #endregion

        /// <summary>
        /// Closes the hosting window through the window service resolved from ServiceContainer.
        /// </summary>
        public void Close()
        {
            CurrentWindowService.Close();
        }
        
        #region Properties

        private bool _isRibbonVisible;
        /// <summary>
        /// Raises the change explicitly so the ribbon binding updates when Loaded sets it.
        /// </summary>
        public virtual bool IsRibbonVisible
        {
            get { return _isRibbonVisible; }
            set
            {
                _isRibbonVisible = value;
                this.RaisePropertyChanged(vm => vm.IsRibbonVisible);
            }
        }

        /// <summary>
        /// Set only in the constructor, with a 25-unit top margin in embedded mode and the default
        /// otherwise.
        /// </summary>
        public virtual Thickness ContainerMargin { get; set; }

        /// <summary>
        /// MEF satisfies this property import after the constructor has run, so the constructor
        /// never touches Model, and the coefficients command guards against Model being null.
        /// </summary>
        [Import]
        public ApplicationModel Model
        {
            get { return _model; }
            set { _model = value; }
        }

        private CalibrationStepViewModel _calibrationStepContentControl;
        public CalibrationStepViewModel CalibrationStepContentControl
        {
            get { return _calibrationStepContentControl; }
            set
            {
                _calibrationStepContentControl = value;
                this.RaisePropertyChanged(vm => vm.CalibrationStepContentControl);
            }
        }

        public CalibrationStepViewModel SettingsViewModel { get; set; }

        /// <summary>
        /// Cleared on every successful device fetch and on every failure other than a password
        /// error.
        /// </summary>
        public virtual INotifyPropertyChanged MainRegionContentControl { get; protected set; }



        #endregion

        private bool PossibleToClose()
        {
            return true;
        }

        public MainWindowViewModel()
        {
            // The handle is created before the options are parsed, so it exists in both modes even
            // though Loaded sets it only when embedded.
            hSync = new EventWaitHandle(false, EventResetMode.AutoReset, "Adjustment");
            _embeddedStartVm = new EmbeddedViewModel(this);
            var result = new Parser().ParseArguments<CommandLineOptions>(Environment.GetCommandLineArgs());
            _options = result.Value;
            if (_options.IsEmbedded)
            {
                ContainerMargin = new Thickness(0, 25, 0, 0);
                // The culture is applied before any of the Resources strings below are read, so
                // button titles and tooltips come out in that language. Setting the default thread
                // cultures as well makes threads created later use it too. Nothing changes when
                // the file is missing or its culture is empty.
                if (File.Exists(Config.Default.AdjustmentToolParameterFilePath))
                {
                    var text = File.ReadAllText(Config.Default.AdjustmentToolParameterFilePath);
                    var info =
                        (AdjustmentParametersInfo)CalibrationUtilityTool.CommonTools.Serialization.Serialization.DeserializeJson
                            (text, typeof (AdjustmentParametersInfo), AdjustmentParametersInfo.KnownType);
                    if (!string.IsNullOrEmpty(info.Culture))
                    {
                        Thread.CurrentThread.CurrentUICulture = new CultureInfo(info.Culture);
                        Thread.CurrentThread.CurrentCulture = new CultureInfo(info.Culture);
                        CultureInfo.DefaultThreadCurrentCulture = new CultureInfo(info.Culture);
                        CultureInfo.DefaultThreadCurrentUICulture = new CultureInfo(info.Culture);
                    }
                }
            }
            // Help sits in the page header and is bound to F1; it is the only item in the header
            // collection.
            HelpButton = ViewModelSource.Create(() => new MenuButtonViewModel
            {
                Title = Resources.HelpTxt,
                EnabledTooltip = $"{Resources.HelpTxt} ({"F1"}) \n{Resources.HelpTooltip}",
                Command = new DelegateCommand(ShowHelp),
                SmallImageBitmap = Icons16Pixel.Help,
                IsVisible = true,
                IsEnabled = true,
                KeyGesture = "F1"
            });
            ToolbarPageHeaderItems = new ObservableCollection<MenuButtonViewModel> { HelpButton };
            CommunicationSetupButton = ViewModelSource.Create(() => new MenuButtonViewModel
            {
                Command = new DelegateCommand(OpenCommunicationSetup,() => !CalibratorInProgress && !_options.IsEmbedded, true),
                Title = Resources.CommunicationSetupTxt,
                EnabledTooltip = $"{Resources.CommunicationSetupTxt}" + "\n" + Resources.CommunicationSetupTooltip,
                SmallImageBitmap = Icons16Pixel.Renew,
                LargeImageBitmap = Icons32Pixel.Renew,
                IsVisible = true,
                IsEnabled = !_options.IsEmbedded
            });
            ToolbarConnectionItems = new ObservableCollection<MenuButtonViewModel> { CommunicationSetupButton };
            ViewCalibrationCoefficientsButton = ViewModelSource.Create(() => new MenuButtonViewModel
            {
                Command = new DelegateCommand(ViewCalibrationCoefficients, () => Model != null && Model.Device != null && Model.Device.IsDeviceOnline && !CalibratorInProgress, true),
                Title = Resources.ViewCalibrationCoefficientsTxt,
                EnabledTooltip = $"{Resources.ViewCalibrationCoefficientsTxt}" + "\n" + Resources.ViewCalibrationTooltip,
                IsVisible = true
            });
            ToolbarCalibrationItems = new ObservableCollection<MenuButtonViewModel> { ViewCalibrationCoefficientsButton };
            // The ribbon nests as category, then pages, then two unnamed groups (connection and
            // calibration), then buttons. The single page is hidden when embedded.
            ConnectionGroups = new ObservableCollection<PageGroupViewModel> { new PageGroupViewModel(ToolbarConnectionItems, string.Empty), new PageGroupViewModel(ToolbarCalibrationItems, string.Empty) };
            ConnectionPage = new PageViewModel(ConnectionGroups, Resources.CalibrationPageTxt) { IsVisible = !_options.IsEmbedded };
            ToolBarMainPages = new ObservableCollection<PageViewModel> { ConnectionPage };
            ToolBarPages = new ObservableCollection<CategoryViewModel> { new CategoryViewModel(ToolBarMainPages, string.Empty) };
        }

        #region ToolBar

        public MenuButtonViewModel HelpButton { get; }
        /// <summary>
        /// Builds a suffix from the two-letter UI language and formats it into the configured help
        /// file name. For example, UI culture de-DE gives ".de", while Russian gives an empty
        /// suffix and so the unsuffixed file. Any failure to start the process ends in a "can't
        /// show help" notification instead of an exception.
        /// </summary>
        private void ShowHelp()
        {
            try
            {
                var culture = $".{Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName}";

                if (culture == ".ru")
                {
                    culture = string.Empty;
                }
                Process.Start(string.Format(Config.Default.HelpFileName, culture));
            }
            catch (Exception)
            {
                NotificationService.CreateCustomNotification(new NotificationViewModel(
                                Resources.HelpCantShowTitle,
                                Resources.HelpCantShowTxt)).ShowAsync();
            }
        }

        public ObservableCollection<MenuButtonViewModel> ToolbarPageHeaderItems { get; }

        public ObservableCollection<CategoryViewModel> ToolBarPages { get; }

        public ObservableCollection<PageViewModel> ToolBarMainPages { get; }

        private ObservableCollection<PageGroupViewModel> ConnectionGroups { get; }

        private PageViewModel ConnectionPage { get; }

        public MenuButtonViewModel CommunicationSetupButton { get; }
        public MenuButtonViewModel ViewCalibrationCoefficientsButton { get; }

        public ObservableCollection<MenuButtonViewModel> ToolbarConnectionItems { get; }

        public ObservableCollection<MenuButtonViewModel> ToolbarCalibrationItems { get; }
        
        #endregion

        /// <summary>
        /// Plain auto-property with no change notification; the commands that read it pick up a new
        /// value only when the command manager requeries them.
        /// </summary>
        public bool CalibratorInProgress { get; set; }

        /// <summary>
        /// settings may be a CommunicationChannel or an IDeviceCommunicationSettings. If it is
        /// neither, device stays null and only the cursor changes. The password from the options is
        /// sent only for the auto-detection protocol; every other protocol gets an empty string.
        /// Each fetch passes a one-second interval and a count of 3 to Retry.Do.
        /// </summary>
        public async Task ConnectionToDevicesAsync(object settings)
        {
            try
            {
                // The wait cursor goes through the dispatcher so it is set on the UI thread. The
                // finally block resets it the same way on every path.
                DispatcherService?.BeginInvoke(() =>
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    Mouse.UpdateCursor();
                });
                Device device = null;
                if (_model.Communication.ProtocolName == Config.Default.Protocols.AutoDetection)
                {
                    if (settings is CommunicationChannel)
                    {
                        var cc = settings as CommunicationChannel;
                        device = await CommonTools.Retry.Do(
                            () => _model.Communication.GetDevice(cc, _options.Password), TimeSpan.FromSeconds(1), 3);
                    }
                    if (settings is IDeviceCommunicationSettings)
                    {
                        var dcs = settings as IDeviceCommunicationSettings;
                        device = await CommonTools.Retry.Do(
                            () => _model.Communication.GetDevice(dcs, _options.Password), TimeSpan.FromSeconds(1), 3);
                    }
                }
                else
                {
                    if (settings is CommunicationChannel)
                    {
                        var cc = settings as CommunicationChannel;
                        device = await CommonTools.Retry.Do(
                            () => _model.Communication.GetDevice(cc, ""), TimeSpan.FromSeconds(1), 3);
                    }
                    if (settings is IDeviceCommunicationSettings)
                    {
                        var dcs = settings as IDeviceCommunicationSettings;
                        device = await CommonTools.Retry.Do(
                            () => _model.Communication.GetDevice(dcs, ""), TimeSpan.FromSeconds(1), 3);
                    }
                }
                
                // A device is stored even when it turns out to be offline. The page is selected
                // and the main region cleared before the online check, and command requery follows
                // so both ribbon buttons re-evaluate against the new device.
                if (device != null)
                {
                    _model.Device = device;

                    ConnectionPage.Selected = true;
                    MainRegionContentControl = null;

                    CommonResources.Extensions.UiExtension.RaiseInvalidateRequerySuggested(false);

                    // Online: the device is marked online, its name and version are announced, and
                    // a new settings view model becomes the calibration step. Offline: the device
                    // is marked offline and only an offline notice is shown.
                    if (await Model.Device.DeviceCommunication.CheckIsOnline())
                    {
                        Model.Device.IsDeviceOnline = true;

                        NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationDeviceInfoTitle, String.Format(Resources.NotificationDeviceInfoMessage, Model.Device.DeviceName, Model.Device.DeviceVersion), true)).ShowAsync();
                        SettingsViewModel = CalibrationSettingsViewModel.Create(this);
                        CalibrationStepContentControl = SettingsViewModel;
                    }
                    else
                    {
                        Model.Device.IsDeviceOnline = false;

                        NotificationService.CreateCustomNotification(
                            new NotificationViewModel(Resources.NotificationDeviceInfoErrorTitle, Resources.NotificationDeviceOfflineMessage)).ShowAsync();
                    }
                }
            }
            catch (Exception ex) when ((ex as AggregateException)?.InnerException is CryptographicException)
            {
                // The filter matches only an AggregateException whose inner exception is a
                // CryptographicException, which this code treats as a wrong password. The device
                // state and main region are left as they were.
                NotificationService.CreateCustomNotification(
                    new NotificationViewModel(Resources.NotificationDevicePasswordErrorTitle, Resources.NotificationDevicePasswordErrorMessage)).ShowAsync();
            }
            catch (Exception ex)
            {
                // Retry.Do reports the failure of every try together.
                ex = (ex as AggregateException)?.InnerException ?? ex;
                // Model.Device may still hold a device from an earlier connection; it is marked
                // offline so the coefficients command disables.
                if (Model.Device != null)
                {
                    Model.Device.IsDeviceOnline = false;
                }
                MainRegionContentControl = null;
                if (ex is ArchiveFileErrorException)
                {
                    NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationErrorHeader, Resources.NotificationArchiveFileError)).ShowAsync();
                }
                else if (ex is DeviceMetaDataException)
                {
                    // A metadata error replaces the calibration step with an error view that
                    // receives the original settings object.
                    SettingsViewModel = DeviceMetaDataNameErrorViewModel.Create(this, settings);
                    CalibrationStepContentControl = SettingsViewModel;
                }
                else if (ex is TimeoutException)
                {
                    NotificationService.CreateCustomNotification(
                        new NotificationViewModel(Resources.NotificationDeviceInfoErrorTitle, Resources.NotificationDeviceOfflineMessage)).ShowAsync();
                }
                else
                {
                    // Unexpected errors are logged with this type and method name, then shown
                    // using the same archive-file message as the first case.
                    JalmenexLogging.LogErrorException(typeof(MainWindowViewModel), "ConnectionToDevicesAsync", "", ex, "");
                    NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationErrorHeader, Resources.NotificationArchiveFileError)).ShowAsync();
                }
            }
            finally
            {
                DispatcherService?.BeginInvoke(() =>
                {
                    Mouse.OverrideCursor = null;
                    Mouse.UpdateCursor();
                });
            }
        }

        /// <summary>
        /// Opens the setup dialog without extra buttons, passing the model, its communications and
        /// this view model to the setup view model.
        /// </summary>
        private void OpenCommunicationSetup()
        {
            var viewModel =
                ViewModelSource.Create(
                    () => new CommunicationViewModels.CommunicationSetupViewModel(_model, _model.Communications, this));
            CommunicationDialogService.ShowDialog(new List<UICommand>(), Resources.CommunicationSetupTxt, viewModel);
        }

        private void ViewCalibrationCoefficients()
        {
            // The coefficients view model is built from this view model and shown in the dialog
            // service resolved by key, again without extra buttons.
            var viewModel = CoefficientsViewModel.Create(this);

            CalibrationCoefficientsService.ShowDialog(new List<UICommand>(), Resources.ViewCalibrationCoefficientsTxt, viewModel);
        }
    }
}
