/*
 * Steps the user through calibrating one or more channels of the selected sensor. Creation backs
 * up the first channel's settings and coefficients and then initializes them. Each Next call
 * stores the Y value for the current calibration point, measures X in a modal countdown dialog,
 * and moves to the next point. After a channel's last point it calculates coefficients, then
 * either prepares the next channel in ChannelsList or shows the results view after the final one.
 * Any failure goes to Cancel, which runs the Restorer and returns to the settings view. Channel
 * data is looked up again by CurrentChannelName on every access, so changing that name retargets
 * every derived property.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Calibration.Calculation;
using Calibration.Calculation.Models;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using CalibrationUtilityTool.Scaling;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    /// <summary>
    /// The DevExpress POCO proxy adds change notification to the virtual properties, and the
    /// protected constructors make ViewModelSource.Create, called by CreateAsync, the way to build
    /// an instance.
    /// </summary>
    [POCOViewModel]
    public class MeasurementViewModel : CalibrationStepViewModel
    {
        private string _currentChannelName;

        protected MeasurementViewModel(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
        {
            ParentViewModel = parentViewModel;
            Restorer = restorer;
            ParentViewModel.CalibratorInProgress = true;
            Device = ParentViewModel.Model.Device;
            IoType = ioType;
            CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, ioType);
            TargetSignalMaskSelector = new TargetSignalMaskSelector(Device.CalibrationTree, ioType);
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            SelectedCalibrationCase = selectedCalibrationCase;
            TargetSignal = new TargetSignal();
            // This must come after SelectedSensor, SelectedChannel and CalibrationTreeSelector are
            // set, because ChannelsList reads them. An empty list leaves the name null.
            CurrentChannelName = ChannelsList.FirstOrDefault();
        }

        /// <summary>
        /// The returned task completes only after the first channel has been backed up and
        /// initialized.
        /// </summary>
        public static Task<MeasurementViewModel> CreateAsync(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
        {
            return ViewModelSource.Create(() => new MeasurementViewModel(parentViewModel, restorer, ioType, selectedSensor, selectedChannel, selectedCalibrationCase)).Initialize();
        }
        
        /// <summary>
        /// A non-empty selectedChannels list replaces the channel list that would otherwise come
        /// from the calibration tree.
        /// </summary>
        protected MeasurementViewModel(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel, List<string> selectedChannels, string selectedCalibrationCase)
        {
            ParentViewModel = parentViewModel;
            Restorer = restorer;
            ParentViewModel.CalibratorInProgress = true;
            Device = ParentViewModel.Model.Device;
            IoType = ioType;
            CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, ioType);
            TargetSignalMaskSelector = new TargetSignalMaskSelector(Device.CalibrationTree, ioType);
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            SelectedChannels = selectedChannels;
            SelectedCalibrationCase = selectedCalibrationCase;
            TargetSignal = new TargetSignal();
            CurrentChannelName = ChannelsList.FirstOrDefault();
        }

        public static Task<MeasurementViewModel> CreateAsync(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel, List<string> selectedChannels, string selectedCalibrationCase)
        {
            return ViewModelSource.Create(() => new MeasurementViewModel(parentViewModel, restorer, ioType, selectedSensor, selectedChannel, selectedChannels, selectedCalibrationCase)).Initialize();
        }

        /// <summary>
        /// Cancel is async void and is not awaited, so on failure this still re-enables the buttons
        /// and returns the instance while the restore is still running.
        /// </summary>
        private async Task<MeasurementViewModel> Initialize()
        {
            DisableUI();

            if (!await PrepareChannelForCalibration())
            {
                Cancel();
            }

            EnableUI();

            return this;
        }

        /// <summary>
        /// The backup must run before initialization, which overwrites the channel's settings and
        /// coefficients. A false result from either step stops the sequence.
        /// </summary>
        private async Task<bool> PrepareChannelForCalibration()
        {
            if (!await BackupChannel())
            {
                return false;
            }

            if (!await InitializeChannel())
            {
                return false;
            }

            return true;
        }

        #region Bindings

        public virtual string CurrentSensorChannelInfo => string.Format(Resources.CurrentSensorChannelInfoTxt, SelectedSensor.FullName, CurrentChannelName);
        /// <summary>
        /// The index is zero-based and is shown one-based, so index 0 of 5 points reads as step 1
        /// of 5.
        /// </summary>
        public virtual string StepInfo => string.Format(Resources.StepInfoTxt, CurrentCalibrationPointIndex + 1, CurrentChannel.CalibrationAlgorithm.CalibrationPoints.Count);

        /// <summary>
        /// The text is chosen first by sensor name, with TCJ taking its own branch and R, R1, R2
        /// and R3 sharing another. Outside the TCJ branch, the calibration case then picks the
        /// reference or measuring variant, filled with the current point value and unit.
        /// </summary>
        public virtual string FirstStep
        {
            get
            {
                if (SelectedSensor.SensorName == "TCJ")
                {
                    return string.Format(Resources.FirstStepTCJReferenceSignalCaseTxt, CurrentChannelName);
                }

                if (SelectedSensor.SensorName == "R" || SelectedSensor.SensorName == "R1" || SelectedSensor.SensorName == "R2" || SelectedSensor.SensorName == "R3")
                {
                    return string.Format(SelectedCalibrationCase == Resources.ReferenceSignalCase ? Resources.FirstStepRReferenceSignalCaseTxt : Resources.FirstStepRMeasuringSignalCaseTxt, CurrentChannelName, CurrentCalibrationPoint.Value, SelectedSensor.Unit);
                }

                return string.Format(SelectedCalibrationCase == Resources.ReferenceSignalCase ? Resources.FirstStepReferenceSignalCaseTxt : Resources.FirstStepMeasuringSignalInputsCaseTxt, CurrentChannelName, CurrentCalibrationPoint.Value, SelectedSensor.Unit);
            }
        }

        public virtual string SecondStep => string.Format(SelectedSensor.SensorName != "TCJ" ? Resources.SecondStepTxt : Resources.SecondStepTCJTxt, Resources.Next);
        public virtual string ThirdStep => string.Format(Resources.ThirdStepTCJTxt, Resources.Next);
        /// <summary>
        /// Only TCJ sensors show a third instruction step.
        /// </summary>
        public virtual bool IsThirdStepVisible => SelectedSensor.SensorName == "TCJ";

        public virtual string MeasuredValue => string.Format(Resources.MeasuredValueTxt, SelectedSensor.Unit);
        public virtual string TargetSignalMask => TargetSignalMaskSelector.GetMask(SelectedSensor);
        /// <summary>
        /// The target value entered on this panel becomes the point's Y value in GetYValue when the
        /// measuring-signal case is selected.
        /// </summary>
        public virtual bool IsTargetSignalPanelVisible => SelectedCalibrationCase == Resources.MeasuringSignalCase;
        public TargetSignal TargetSignal { get; set; }

        public virtual bool NextButtonIsEnabled { get; set; } = true;
        public virtual bool CancelButtonIsEnabled { get; set; } = true;
        public virtual string CalibrationImagePath => CalibrationTreeSelector.GetCalibrationImagePath(SelectedSensor, SelectedCalibrationCase);

        #endregion

        #region Fields

        private Device Device { get; }
        private IOType IoType { get; }
        private string SelectedCalibrationCase { get; set; }
        private Sensor SelectedSensor { get; }
        private string SelectedChannel { get; }
        private List<string> SelectedChannels { get; }
        /// <summary>
        /// Only CurrentSensorChannelInfo is notified here. FirstStep and StepInfo refresh through
        /// the CurrentCalibrationPointIndex setter, which Next always assigns after switching
        /// channels.
        /// </summary>
        private string CurrentChannelName
        {
            get { return _currentChannelName; }
            set
            {
                _currentChannelName = value;
                this.RaisePropertyChanged(vm => vm.CurrentSensorChannelInfo);
            }
        }

        /// <summary>
        /// This throws if the index is outside the current channel's point list.
        /// </summary>
        private CalibrationPoint CurrentCalibrationPoint => CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentCalibrationPointIndex];

        private int _currentCalibrationPointIndex;

        /// <summary>
        /// The setter raises notifications on every assignment, even when the value is unchanged,
        /// so resetting 0 to 0 still refreshes the step texts.
        /// </summary>
        private int CurrentCalibrationPointIndex
        {
            get { return _currentCalibrationPointIndex; }
            set
            {
                _currentCalibrationPointIndex = value;
                this.RaisePropertyChanged(vm => vm.StepInfo);
                this.RaisePropertyChanged(vm => vm.FirstStep);
            }
        }

        /// <summary>
        /// This is recomputed on every read. A non-empty explicit selection wins; otherwise the
        /// channels come from the calibration tree for the sensor and SelectedChannel.
        /// </summary>
        private List<string> ChannelsList
        {
            get
            {
                if (SelectedChannels != null && SelectedChannels.Any())
                {
                    return SelectedChannels;
                }

                return CalibrationTreeSelector.GetChannelsList(SelectedSensor, SelectedChannel);
            }
        }

        /// <summary>
        /// Each of these asks the selector again, keyed by the current channel name, so each read
        /// reflects the channel that is current at that moment.
        /// </summary>
        private Channel CurrentChannel => CalibrationTreeSelector.GetCurrentChannel(SelectedSensor, CurrentChannelName);
        private List<ChannelSetting> ChannelSettings => CalibrationTreeSelector.GetChannelSettings(SelectedSensor, CurrentChannelName);
        private List<CalibrationCoefficient> CalibrationCoefficients => CalibrationTreeSelector.GetCalibrationCoefficients(SelectedSensor, CurrentChannelName);
        private string CalibrationServiceType => CalibrationTreeSelector.GetCalibrationServiceType();
        private Signal Signal => CalibrationTreeSelector.GetSignal(SelectedSensor, CurrentChannelName);
        private List<CheckPoint> CheckPoints => CalibrationTreeSelector.GetCheckPoints(SelectedSensor, CurrentChannelName);
        private TypeAlgorithm AlgorithmType => CalibrationTreeSelector.GetTypeAlgorithm(SelectedSensor, CurrentChannelName);
        /// <summary>
        /// Task.Delay in GetSignalOnChannel uses this value, so it is in milliseconds.
        /// </summary>
        private int Timeout => CalibrationTreeSelector.GetTimeout(ChannelSettings);
        private ScalingType ScalingType => CalibrationTreeSelector.GetScalingType(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// The dialog services are fetched by key from the parent's service container on each
        /// access.
        /// </summary>
        public IDialogService SignalErrorDialogService => ParentViewModel.ServiceContainer.GetService<IDialogService>("SignalErrorDialogService");
        public IDialogService WaitingProcessDialogService => ParentViewModel.ServiceContainer.GetService<IDialogService>("MeasuringProcessDialogService");

        private CalibrationTreeSelector CalibrationTreeSelector { get; }
        private TargetSignalMaskSelector TargetSignalMaskSelector { get; }

        #endregion

        #region Actions

        /// <summary>
        /// With 2 channels of 3 points each, the first two calls only advance the index. The third
        /// calls calculate coefficients, switch to channel two and reset to point 0. Three more
        /// calls finish channel two and show the results view. Being async void, exceptions here
        /// aren't returned to the caller.
        /// </summary>
        public async void Next()
        {
            DisableUI();

            var wereAllPointsCalibrated = false;
            var isNextChannelExist = false;

            if (!await StartCalibrationAsync())
            {
                Cancel();
                return;
            }

            if (!IsNextCalibrationPointExist())
            {
                wereAllPointsCalibrated = true;
                if (!await CalculateCoefficientsOnChannel())
                {
                    Cancel();
                    return;
                }

                if (IsNextChannelExist())
                {
                    // The name after the current one in ChannelsList becomes current, which
                    // retargets every channel-derived property before the new channel is prepared.
                    CurrentChannelName = ChannelsList[ChannelsList.FindIndex(item => item == CurrentChannelName) + 1];
                    isNextChannelExist = true;

                    if (!await PrepareChannelForCalibration())
                    {
                        Cancel();
                        return;
                    }
                }

                // The index is reset for the new channel, and also after the final channel just
                // before the view is replaced.
                CurrentCalibrationPointIndex = 0;
            }
            else
            {
                CurrentCalibrationPointIndex++;
            }

            // The method returns here without EnableUI because the results view replaces this one.
            if (wereAllPointsCalibrated && !isNextChannelExist)
            {
                ParentViewModel.CalibrationStepContentControl = CalibrationResultsViewModel.Create(ParentViewModel, Restorer, IoType, SelectedSensor, SelectedChannel, SelectedCalibrationCase);
                return;
            }

            if (SelectedCalibrationCase == Resources.MeasuringSignalCase)
            {
                // Clearing the entered target forces a new entry for the next point in the
                // measuring-signal case.
                TargetSignal.Value = 0;
            }

            EnableUI();
        }

        private void DisableUI()
        {
            NextButtonIsEnabled = false;
            CancelButtonIsEnabled = false;
        }

        private void EnableUI()
        {
            NextButtonIsEnabled = true;
            CancelButtonIsEnabled = true;
        }

        /// <summary>
        /// The Restorer runs before control returns to the settings view and the in-progress flag
        /// is cleared.
        /// </summary>
        public async void Cancel()
        {
            await Restore();

            ParentViewModel.CalibratorInProgress = false;
            ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
        }

        #endregion

        #region Methods

        private async Task Restore()
        {
            await Restorer.Restore();
        }

        /// <summary>
        /// This is true unless the current name is the last entry. For [A, B] with current A, index
        /// 0 differs from 1, so the result is true.
        /// </summary>
        private bool IsNextChannelExist()
        {
            return ChannelsList.FindIndex(item => item == CurrentChannelName) != ChannelsList.Count - 1;
        }

        /// <summary>
        /// The current point is compared with the last element of the channel's point list.
        /// </summary>
        private bool IsNextCalibrationPointExist()
        {
            return CurrentCalibrationPoint != CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentChannel.CalibrationAlgorithm.CalibrationPoints.Count - 1];
        }

        /// <summary>
        /// Y is recorded before the measurement, and GetYValue currently always succeeds.
        /// </summary>
        private async Task<bool> StartCalibrationAsync()
        {
            if (!GetYValue())
            {
                return false;
            }


            if (!await GetXValue())
            {
                return false;
            }

            return true;
        }

        private async Task<bool> BackupChannel()
        {
            // The backuper writes settings first, then coefficients. The coefficient backup's
            // result becomes the return value, and any exception shows the initialization error.
            var calibrationBackuper = new CalibrationBackuper(Device, CurrentChannelName, CalibrationServiceType);

            try
            {
                await calibrationBackuper.BackupChannelSettings(ChannelSettings);
                return await calibrationBackuper.BackupCalibrationCoefficients(CalibrationCoefficients);
            }
            catch (Exception)
            {
                await ShowErrorNotification();
                return false;
            }
        }

        /// <summary>
        /// Separate try blocks stop the process before coefficients are touched if initializing the
        /// settings fails.
        /// </summary>
        private async Task<bool> InitializeChannel()
        {
            var calibrationInitializer = new CalibrationInitializer(Device, CurrentChannelName, CalibrationServiceType);
            try
            {
                await calibrationInitializer.InitializeChannelSettings(ChannelSettings);
            }
            catch (Exception)
            {
                await ShowErrorNotification();
                return false;
            }

            try
            {
                await calibrationInitializer.InitializeCalibrationCoefficients(CalibrationCoefficients);
            }
            catch (Exception)
            {
                await ShowErrorNotification();
                return false;
            }

            return true;
        }

        private bool GetYValue()
        {
            // Coefficients and calibration points share an index, so the coefficient list must
            // have at least as many entries as there are points.
            CalibrationCoefficients[CurrentCalibrationPointIndex].YValue = SelectedCalibrationCase == Resources.ReferenceSignalCase
                ? CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentCalibrationPointIndex].Value
                : TargetSignal.Value;

            return true;
        }

        private async Task<bool> GetXValue()
        {
            return await ProcessSignal();
        }

        /// <summary>
        /// ShowDialog blocks until the measuring dialog closes. A failed measurement with a null
        /// signal value returns false without a channel restore. Otherwise the error dialog shows
        /// the value and either retries the loop or, if canceled, restores this channel's settings
        /// and coefficients and returns false.
        /// </summary>
        private async Task<bool> ProcessSignal()
        {
            while (true)
            {
                var viewModel = MeasuringProcessViewModel.Create(GetSignalOnChannel, Timeout);
                WaitingProcessDialogService.ShowDialog(new List<UICommand>(), Resources.MeasuringSignalProcessTitle, viewModel);

                if (viewModel.FuncResult)
                {
                    break;
                }

                if (Signal.Value == null)
                {
                    return false;
                }

                var signalErrorViewModel = SignalErrorViewModel.Create(Signal.Value.ToString());
                SignalErrorDialogService.ShowDialog(new List<UICommand>(), Resources.Error, signalErrorViewModel);
                if (signalErrorViewModel.IsCanceled)
                {
                    var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                    await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
                    await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                    return false;
                }
            }

            return true;
        }

        private async Task<bool> GetSignalOnChannel()
        {
            var calibrationSignalMeasurer = new CalibrationSignalMeasurer(Device, SelectedSensor, CurrentChannelName, IoType);

            // Waiting the full timeout before reading gives the signal time to settle while the
            // dialog counts down the same period.
            await Task.Delay(Timeout);
            return await calibrationSignalMeasurer.GetSignal(Signal, CalibrationCoefficients, CurrentCalibrationPointIndex, ScalingType);
        }

        private async Task<bool> CalculateCoefficientsOnChannel()
        {
            var calibrationCalculator = new CalibrationCalculator(CurrentChannelName, AlgorithmType);

            // On a failed calculation this channel is restored here, and Next then calls Cancel,
            // which also runs the Restorer.
            if (!calibrationCalculator.CalculateCoefficients(CalibrationCoefficients, CheckPoints))
            {
                ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationCalculationErrorTitle, Resources.NotificationCalculationErrorMessage)).ShowAsync();
                var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
                await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                return false;
            }

            return true;
        }

        private async Task ShowErrorNotification()
        {
            // The notification is shown without waiting for it, and this method contains no await.
            ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationInitializeErrorTitle, Resources.NotificationInitializeErrorMessage)).ShowAsync();
        }

        #endregion
    }
}
