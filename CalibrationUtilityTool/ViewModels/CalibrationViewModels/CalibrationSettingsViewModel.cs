/*
 * Backs the screen where the user chooses what to calibrate on the current device. It lists the
 * I/O groups present in the device's calibration tree, then the sensors, channels and calibration
 * case for the chosen group. Choices cascade through property setters: selecting a group reloads
 * sensors, which sets SelectedSensor, which reloads channels and cases. Next passes the final
 * choices to a measurement or points step, which it places in the parent window's step content.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.Converters;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Models;
using Calibration.Configuration.CalibrationTree;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using UIThemes;
using CalibrationUtilityTool.CommonTools;
using Sensor = Calibration.Configuration.CalibrationTree.Sensor;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    /// <summary>
    /// DevExpress POCO view model: the runtime subclass built by ViewModelSource adds change
    /// notification to virtual auto-properties, so only the hand-written setters below raise it
    /// themselves.
    /// </summary>
    [POCOViewModel]
    public class CalibrationSettingsViewModel : CalibrationStepViewModel
    {
        private InOutputsModel _selectedInOutputs;
        private string _selectedSensor;
        private string _selectedChannel;
        private string _selectedCalibrationCase;
        public virtual string NextButtonName => Resources.Next;
        public virtual bool AreSensorsEnabled => true;
        public virtual bool AreChannelsEnabled => true;
        /// <summary>
        /// Set by LoadCalibrationCases; it becomes false only for the points-inputs group.
        /// </summary>
        public virtual bool AreCalibrationSettingsVisible { get; set; }
        /// <summary>
        /// A new converter runs and a new image is produced on every read.
        /// </summary>
        public virtual ImageSource AboutIcon => (ImageSource)new BitmapToImageSourceConverter()
            .Convert(Icons16Pixel.About, typeof(ImageSource), null, System.Globalization.CultureInfo.CurrentCulture);
        public virtual List<InOutputsModel> InOutputs { get; set; }

        public virtual InOutputsModel SelectedInOutputs
        {
            get { return _selectedInOutputs; }
            // The value must be non-null, because LoadSensors reads IoType through it. LoadSensors
            // already triggers LoadCalibrationCases through SelectedSensor, so cases are evaluated
            // twice and the second call wins.
            set
            {
                _selectedInOutputs = value;
                RaisePropertyChanged(() => SelectedInOutputs);
                LoadSensors();
                LoadCalibrationCases();
            }
        }

        public virtual List<string> Sensors { get; set; }

        public virtual List<string> Channels { get; set; }

        /// <summary>
        /// Rebuilt on each read. Index 0 is the reference-signal case and the last entry is the
        /// measuring-signal case; LoadCalibrationCases relies on that order.
        /// </summary>
        public virtual List<string> CalibrationCases => new List<string>() { Resources.ReferenceSignalCase, Resources.MeasuringSignalCase };

        public virtual bool AreCalibrationCasesVisible { get; set; }
        /// <summary>
        /// Every switch on this property requires a group to be selected.
        /// </summary>
        private IOType IoType => SelectedInOutputs.IoType;

        public virtual string SelectedSensor
        {
            get { return _selectedSensor; }
            // Channels are reloaded before cases, so a sensor change updates both lists for the
            // same sensor.
            set
            {
                _selectedSensor = value;
                RaisePropertyChanged(() => SelectedSensor);
                LoadChannels();
                LoadCalibrationCases();
            }
        }

        public virtual string SelectedChannel
        {
            get { return _selectedChannel; }
            set
            {
                _selectedChannel = value;
                RaisePropertyChanged(() => SelectedChannel);
            }
        }

        public virtual string SelectedCalibrationCase
        {
            get { return _selectedCalibrationCase; }
            set
            {
                _selectedCalibrationCase = value;
                RaisePropertyChanged(() => SelectedCalibrationCase);
            }
        }

        private Device Device { get; }
        public virtual string DeviceName => Device.DeviceName;

        public virtual string DeviceAddress => string.Format(Resources.Address, Device.DeviceCommunication.Address);

        public virtual string DeviceId => string.Format(Resources.DeviceId, Device.DeviceId);
       
        public virtual bool NextButtonIsEnabled { get; set; } = true;
        public virtual bool CancelButtonIsEnabled { get; set; } = true;


        /// <summary>
        /// Protected so that construction goes through Create. No group is selected here, so the
        /// sensor, channel and case lists stay unset until the view assigns SelectedInOutputs.
        /// </summary>
        protected CalibrationSettingsViewModel(MainWindowViewModel parentViewModel)
        {
            parentViewModel.CalibratorInProgress = false;
            ParentViewModel = parentViewModel;
            Device = ParentViewModel.Model.Device;
            LoadInOutputs();
        }

        public static CalibrationSettingsViewModel Create(MainWindowViewModel parentViewModel)
        {
            return ViewModelSource.Create<CalibrationSettingsViewModel>(() => new CalibrationSettingsViewModel(parentViewModel));
        }

        /// <summary>
        /// Adds up to three entries, always in the order Inputs, Outputs, PointsInputs, and skips
        /// any subtree that is null. For example, a tree with only Inputs and PointsInputs yields
        /// two entries.
        /// </summary>
        private void LoadInOutputs()
        {
            InOutputs = new List<InOutputsModel>();
            if (Device.CalibrationTree.Inputs != null)
            {
                InOutputs.Add(new InOutputsModel(Device.CalibrationTree.Inputs.Name, IOType.Inputs));
            }

            if (Device.CalibrationTree.Outputs != null)
            {
                InOutputs.Add(new InOutputsModel(Device.CalibrationTree.Outputs.Name, IOType.Outputs));
            }

            if (Device.CalibrationTree.PointsInputs != null)
            {
                InOutputs.Add(new InOutputsModel(Device.CalibrationTree.PointsInputs.Name, IOType.PointsInputs));
            }
        }

        /// <summary>
        /// Fills Sensors with the group's sensor full names, then selects the first one. That
        /// selection cascades into LoadChannels and LoadCalibrationCases.
        /// </summary>
        private void LoadSensors()
        {
            switch (IoType)
            {
                case IOType.Inputs:
                    Sensors = Device.CalibrationTree.Inputs.Sensors.Select(sensor => sensor.FullName).ToList();
                    break;
                case IOType.Outputs:
                    Sensors = Device.CalibrationTree.Outputs.Sensors.Select(sensor => sensor.FullName).ToList();
                    break;
                case IOType.PointsInputs:
                    // Points inputs have no sensors, so FirstOrDefault below gives a null
                    // SelectedSensor.
                    Sensors = new List<string>(0);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }

            SelectedSensor = Sensors.FirstOrDefault();
        }

        /// <summary>
        /// Builds the channel names of the selected sensor and puts the AllChannels entry at index
        /// 0. If no sensor matches, for example when SelectedSensor is null, Channels becomes null.
        /// </summary>
        private void LoadChannels()
        {
            switch (IoType)
            {
                case IOType.Inputs:
                    var inputsSensor = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == SelectedSensor);
                    var inputsChannels = inputsSensor?.Channels.Select(channel => channel.ChannelName.FullName).ToList();
                    inputsChannels?.Insert(0, Resources.AllChannels);
                    Channels = inputsChannels;
                    break;
                case IOType.Outputs:
                    var outputsSensor = Device.CalibrationTree.Outputs.Sensors.FirstOrDefault(sensor => sensor.FullName == SelectedSensor);
                    var outputsChannels = outputsSensor?.Channels.Select(channel => channel.ChannelName.FullName).ToList();
                    outputsChannels?.Insert(0, Resources.AllChannels);
                    Channels = outputsChannels;
                    break;
                case IOType.PointsInputs:
                    // Returns before the selection check, so Channels and SelectedChannel keep
                    // their earlier values.
                    return;
                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }

            // An earlier channel is kept when the new sensor has a channel with the same name.
            // Otherwise the first entry is chosen, which is AllChannels whenever the list exists.
            if (SelectedChannel == null || Channels == null || !Channels.Any(channel => channel == SelectedChannel))
            {
                SelectedChannel = Channels?.FirstOrDefault();
            }
        }

        /// <summary>
        /// Sets the visibility flags and the default case for the current group.
        /// </summary>
        private void LoadCalibrationCases()
        {
            switch (IoType)
            {
                case IOType.Inputs:
                // Any value other than Outputs and PointsInputs takes the Inputs path instead of
                // throwing, unlike the other switches.
                default:
                    AreCalibrationSettingsVisible = true;
                    if (string.IsNullOrEmpty(SelectedSensor))
                    {
                        AreCalibrationCasesVisible = true;
                    }
                    else
                    {
                        var inputsSensor = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == SelectedSensor);
                        // A sensor named TCJ hides the case choice. A missing sensor gives null
                        // here, which differs from "TCJ", so the choice stays visible.
                        AreCalibrationCasesVisible = inputsSensor?.SensorName != "TCJ";
                    }

                    // Input groups always restart at the reference-signal case.
                    SelectedCalibrationCase = CalibrationCases.FirstOrDefault();
                    break;
                case IOType.Outputs:
                    AreCalibrationSettingsVisible = true;
                    AreCalibrationCasesVisible = false;
                    // Outputs are fixed to the measuring-signal case, and the case choice is
                    // hidden.
                    SelectedCalibrationCase = CalibrationCases.Last();
                    break;
                case IOType.PointsInputs:
                    // SelectedCalibrationCase is left as it was, because Next does not use it for
                    // points inputs.
                    AreCalibrationSettingsVisible = false;
                    break;
            }
        }

        public void Cancel()
        {
            // The step content is cleared before the parent window closes.
            ParentViewModel.CalibrationStepContentControl = null;
            ParentViewModel.Close();
        }

        /// <summary>
        /// async void: an exception thrown after the await cannot be caught by the caller. Does
        /// nothing while no group is selected.
        /// </summary>
        public async void Next()
        {
            if (SelectedInOutputs == null) return;
            switch (IoType)
            {
                case IOType.Inputs:
                    // The sensor may be null if no name matches. The channel may be the
                    // AllChannels entry; both are passed on unchanged.
                    var sensorInput = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault(s => s.FullName == SelectedSensor);
                    var restorerInput = Restorer.GetInstance(ParentViewModel.Model.Device, IoType, sensorInput, SelectedChannel);
                    // The awaited step replaces this view model as the window's content.
                    ParentViewModel.CalibrationStepContentControl = await MeasurementViewModel
                        .CreateAsync(ParentViewModel, restorerInput, IoType, sensorInput, SelectedChannel, SelectedCalibrationCase);
                    break;
                case IOType.Outputs:
                    var sensorOutput = Device.CalibrationTree.Outputs.Sensors.FirstOrDefault(s => s.FullName == SelectedSensor);
                    var restorerOutput = Restorer.GetInstance(ParentViewModel.Model.Device, IoType, sensorOutput, SelectedChannel);
                    ParentViewModel.CalibrationStepContentControl = await MeasurementOutputsViewModel
                        .CreateAsync(ParentViewModel, restorerOutput, IoType, sensorOutput, SelectedChannel, SelectedCalibrationCase);
                    break;
                case IOType.PointsInputs:
                    // Points calibration takes only the parent and is created without awaiting.
                    ParentViewModel.CalibrationStepContentControl = CalibratePointsViewModel.Create(ParentViewModel);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
            }
        }
    }
}
