/*
 * Runs point-input calibration one point at a time for each channel listed in the device's
 * point-inputs tree. Points are sorted by code. Each point goes through three steps: write its
 * code to the point register, wait one second, then read the register back, which counts as
 * success only if it reads 0. CreateAsync builds the proxy and writes the first channel number,
 * returning an error step if that write fails. Next advances to the next point, or to the next
 * channel's first point, and rewrites the channel register. After the last channel it hands over
 * to the success step. Display texts are computed from the current point and sensor and
 * re-announced whenever the point index is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using Calibration.Configuration.CalibrationTree.PointsInputsCalibration;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    /// <summary>
    /// Virtual properties get change notification from the proxy that ViewModelSource.Create
    /// builds.
    /// </summary>
    [POCOViewModel]
    public class PointCalibrationViewModel : CalibrationStepViewModel
    {
        /// <summary>
        /// Holds a channel number taken from the tree's channel values, not a position in that
        /// list.
        /// </summary>
        private int _currentChannelValue;
        /// <summary>
        /// Position in CalibrationPoints, which is sorted by code; 0 is the lowest code.
        /// </summary>
        private int _currentCalibrationPointIndex;

        public virtual bool NextButtonIsEnabled { get; set; } = true;
        public virtual bool CancelButtonIsEnabled { get; set; } = true;
        /// <summary>
        /// The displayed channel is one more than the stored value, so channel 0 appears as 1.
        /// </summary>
        public virtual string CurrentCalibrationInfo => string.Format(Resources.CurrentCalibrationInfo, CurrentCalibrationPoint.Name, CurrentSensor.UnitValue, CurrentChannelValue + 1);
        public virtual string FirstStep => string.Format(Resources.PointCalibrationFirstStep, CurrentChannelValue + 1, CurrentSensor.EquipmentValue);
        public virtual string SecondStep
        {
            get
            {
                // Sensors named "R" get the resistor wording, which omits the sensor's full name.
                if (CurrentSensor.Name == "R")
                    return string.Format(Resources.PointCalibrationResistorStep, CurrentCalibrationPoint.Name, CurrentSensor.UnitValue);
                return string.Format(Resources.PointCalibrationMeasurerStep, CurrentSensor.FullNameValue, CurrentCalibrationPoint.Name, CurrentSensor.UnitValue);
            }
        }
        public virtual string CalibrationImagePath => CalibrationTreeSelector.GetCalibrationImagePath(CurrentCalibrationPoint);

        public SensorEquipment CurrentSensor => CalibrationTreeSelector.GetSensorEquipmentByPoint(CurrentCalibrationPoint);

        /// <summary>
        /// Throws if the index is outside CalibrationPoints; Next keeps it below the list's count.
        /// </summary>
        public SensorPoint CurrentCalibrationPoint => CalibrationPoints[CurrentCalibrationPointIndex];

        public int CurrentChannelValue
        {
            get => _currentChannelValue;
            // Only CurrentCalibrationInfo is announced here; when Next changes the channel it also
            // resets the point index, which refreshes the other texts.
            private set
            {
                _currentChannelValue = value;
                this.RaisePropertyChanged(vm => vm.CurrentCalibrationInfo);
            }
        }

        private Device Device { get; }
        private Register ChannelRegister { get; }
        private Register PointRegister { get; }
        private List<int> Channels { get; }
        private List<SensorPoint> CalibrationPoints { get; }

        private int CurrentCalibrationPointIndex
        {
            get => _currentCalibrationPointIndex;
            set
            {
                // Any assignment, even of the same value, re-announces all four display texts.
                _currentCalibrationPointIndex = value;
                RefreshCalibrationInfo();
            }
        }

        /// <summary>
        /// Read from the tree on every access; it is the same list the constructor stores in
        /// Channels.
        /// </summary>
        private List<int> ChannelsList => Device.CalibrationTree.PointsInputs.Channel.Values;
        private CalibrationTreeSelector CalibrationTreeSelector { get; }
        private PointsCalibrationSignalMeasurer CalibrationSignalMeasurer { get; }
        private INotificationService NotificationService { get; }
        /// <summary>
        /// The value the point register must read back after a measurement for the point to count
        /// as calibrated.
        /// </summary>
        private const int SuccessCode = 0;

        /// <summary>
        /// First throws if the tree has no register of type "channel" or "point", and Channels[0]
        /// throws on an empty channel list. The view model starts in the first channel at the
        /// lowest point code.
        /// </summary>
        protected PointCalibrationViewModel(MainWindowViewModel parentViewModel) : base()
        {
            ParentViewModel = parentViewModel;
            NotificationService = parentViewModel.NotificationService;
            ParentViewModel.CalibratorInProgress = true;
            Device = ParentViewModel.Model.Device;
            CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, IOType.PointsInputs);
            CalibrationSignalMeasurer = new PointsCalibrationSignalMeasurer(Device);
            Channels = Device.CalibrationTree.PointsInputs.Channel.Values;
            CurrentChannelValue = Channels[0];
            ChannelRegister = Device.CalibrationTree.PointsInputs.Registers.First(x => x.Type == "channel");
            PointRegister = Device.CalibrationTree.PointsInputs.Registers.First(x => x.Type == "point");
            CalibrationPoints = Device.CalibrationTree.PointsInputs.Points.OrderBy(x => x.Code).ToList();
        }

        /// <summary>
        /// Use this factory instead of the constructor: it returns this view model once the channel
        /// is set, or an error step if the device write fails.
        /// </summary>
        public static Task<CalibrationStepViewModel> CreateAsync(MainWindowViewModel parentViewModel)
        {
            return ViewModelSource.Create(() => new PointCalibrationViewModel(parentViewModel)).Initialize();
        }

        private async Task<CalibrationStepViewModel> Initialize()
        {
            // Buttons stay disabled for the whole device write so Next and Cancel cannot run
            // meanwhile.
            DisableUI();
            var isInitialized = await InitializeSignal();
            EnableUI();
            return isInitialized ? this : PointCalibrationErrorViewModel.Create(ParentViewModel, this);
        }

        internal async Task<bool> InitializeSignal()
        {
            return await SetChannelNumber();
        }

        /// <summary>
        /// Example with points coded 1, 2, 3 and channels [0, 1]: success at index 2 on channel 0
        /// moves to channel 1 and resets the index to 0; success at index 2 on channel 1 shows the
        /// success step.
        /// </summary>
        public async Task Next()
        {
            DisableUI();
            var wereAllPointsCalibrated = false;
            var isNextChannelExist = false;
            // On a failed measurement the error step replaces this one and nothing advances;
            // buttons are re-enabled at the end.
            if (!await StartCalibrationAsync())
            {
                ParentViewModel.CalibrationStepContentControl = PointCalibrationErrorViewModel.Create(ParentViewModel, this);
            }
            else
            {
                ShowPointCalibrationSuccessNotification();
                if (!IsNextCalibrationPointExist())
                {
                    wereAllPointsCalibrated = true;
                    if (IsNextChannelExist())
                    {
                        // Moves to the entry after the current channel in list order.
                        CurrentChannelValue = ChannelsList[ChannelsList.FindIndex(item => item == CurrentChannelValue) + 1];
                        isNextChannelExist = true;
                    }

                    CurrentCalibrationPointIndex = 0;
                }
                else if (CurrentCalibrationPoint.Type == SensorPointType.ResistanceMin)
                {
                    CalibrationPoints.Remove(CurrentCalibrationPoint);
                    RefreshCalibrationInfo();
                }
                else
                {
                    CurrentCalibrationPointIndex++;
                }

                if (wereAllPointsCalibrated && !isNextChannelExist)
                {
                    // The step is replaced and the method returns before EnableUI.
                    ParentViewModel.CalibrationStepContentControl = PointsCalibrationSuccessViewModel.Create(ParentViewModel);
                    return;
                }

                // The channel number is written again after every advance, even when the channel
                // did not change.
                if (!await InitializeSignal())
                {
                    ParentViewModel.CalibrationStepContentControl = PointCalibrationErrorViewModel.Create(ParentViewModel, this);
                }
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

        public void Cancel()
        {
            ParentViewModel.CalibrationStepContentControl = CalibrationManualFinishViewModel.Create(ParentViewModel, this);
        }

        private bool IsNextChannelExist()
        {
            // True unless the current channel is the last entry of ChannelsList.
            return ChannelsList.FindIndex(item => item == CurrentChannelValue) != ChannelsList.Count - 1;
        }

        private bool IsNextCalibrationPointExist()
        {
            // With 3 points, index 1 gives true and index 2 gives false.
            return CalibrationPoints.Count - 1 > CurrentCalibrationPointIndex;
        }

        private async Task<bool> StartCalibrationAsync()
        {
            // The order is: write the point code, wait one second, read the register, then compare
            // it with SuccessCode.
            if (!await SetSignalOnChannel())
                return false;

            await Task.Delay(TimeSpan.FromSeconds(1));

            if (!await GetCalibrationPointValue())
                return false;
            // The register's value is cast to int, so only a read-back of exactly 0 passes.
            return (int)PointRegister.Value == SuccessCode;
        }

        private void RefreshCalibrationInfo()
        {
            this.RaisePropertyChanged(vm => vm.CurrentCalibrationInfo);
            this.RaisePropertyChanged(vm => vm.FirstStep);
            this.RaisePropertyChanged(vm => vm.SecondStep);
            this.RaisePropertyChanged(vm => vm.CalibrationImagePath);
        }

        private async Task<bool> GetCalibrationPointValue()
        {
            try
            {
                // Passes a five-second interval and a count of 3 to Retry.Do; any exception is
                // turned into false.
                return await Retry.Do(() => CalibrationSignalMeasurer.GetSignal(PointRegister), TimeSpan.FromSeconds(5), 3);
            }
            catch 
            {
                return false;
            }
        }

        private async Task<bool> SetChannelNumber()
        {
            // Writes the current channel number to the channel register.
            return await CalibrationSignalMeasurer.SetSignal(ChannelRegister, CurrentChannelValue);
        }

        private async Task<bool> SetSignalOnChannel()
        {
            // Writes the current point's code to the point register.
            return await CalibrationSignalMeasurer.SetSignal(PointRegister, CurrentCalibrationPoint.Code);
        }

        private void ShowPointCalibrationSuccessNotification()
        {
            // ShowAsync is not awaited, so Next continues while the notification is showing.
            ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(CurrentCalibrationInfo, Resources.CalibrationSuccessNotification, true)).ShowAsync();
        }
    }
}
