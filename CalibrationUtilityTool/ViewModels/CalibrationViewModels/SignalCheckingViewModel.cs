/*
 * Shows live signal readings for one selected channel of a sensor, or for all of its channels.
 * When the step loads it starts polling that loops over the channels until Next or Cancel clears
 * IsPolling. For each channel it creates a measurer, waits 100 ms, checks the signal, then copies
 * the tree's signal value into the Signals entry at the same position. Next waits five seconds and
 * restores each channel's settings with CalibrationRestorer. Cancel uses the Restorer passed in.
 * Both then clear CalibratorInProgress and return to the settings view. CurrentChannelName is
 * shared state: Signal and ChannelSettings resolve through it, so it is set before each
 * per-channel call.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using CalibrationSignalMeasurer = CalibrationUtilityTool.Managers.CalibrationSignalMeasurer;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class SignalCheckingViewModel : CalibrationStepViewModel
    {
        public virtual string SensorName => string.Format(Resources.CalibrationResults_Sensor, SelectedSensor.FullName);
        public virtual string ActionToDo => string.Format(Resources.CalibrationResults_ActionToDo, Resources.Next);
        public virtual string CancelTitle => Resources.Cancel;
        public virtual string NextTitle => Resources.Next;
        public virtual ObservableCollection<ChannelSignal> Signals { get; set; }

        private Device Device { get; }
        private Sensor SelectedSensor { get; }
        private string SelectedChannel { get; }
        private bool IsPolling { get; set; }
        /// <summary>
        /// Null when there are no sensors or channels. It is always taken from the first sensor's
        /// first channel, not from the selected sensor.
        /// </summary>
        private string CalibrationServiceType
        {
            get
            {
                var firstSensor = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault();
                if (firstSensor == null)
                    return null;
                var firstSensorChannel = firstSensor.Channels.FirstOrDefault();
                if (firstSensorChannel == null)
                    return null;
                return firstSensorChannel.CalibrationAlgorithm.CalibrationCoefficients.FirstOrDefault()?.AccessRule.Type;
            }
        }
        private string CurrentChannelName { get; set; }

        /// <summary>
        /// Recomputed on every access. It holds a single entry unless the selection equals the "all
        /// channels" text, and is null if no sensor has a matching full name.
        /// </summary>
        private List<string> ChannelsList
        {
            get
            {
                if (SelectedChannel != Resources.AllChannels)
                    return new List<string>{SelectedChannel};
                var foundSensor = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == SelectedSensor.FullName);
                return foundSensor?.Channels.Select(channel => channel.ChannelName.FullName).ToList();
            }
        }

        /// <summary>
        /// Looks up the channel named by CurrentChannelName; gives null if the sensor or the
        /// channel is not found.
        /// </summary>
        private Signal Signal
        {
            get
            {
                var foundSensor = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == SelectedSensor.FullName);
                return foundSensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == CurrentChannelName)?.Signal;
            }
        }
        
        private List<ChannelSetting> ChannelSettings {
            get
            {
                var foundSensor = Device.CalibrationTree.Inputs.Sensors.FirstOrDefault(sensor => sensor.FullName == SelectedSensor.FullName);
                return foundSensor?.Channels.FirstOrDefault(channel => channel.ChannelName.FullName == CurrentChannelName)?.Settings;
            }
        }

        /// <summary>
        /// Example: a main timeout of 1000 plus two "Timeout" settings of 200 and 300 gives 1500.
        /// Convert.ToInt32 throws on non-numeric values.
        /// </summary>
        private int Timeout
        {
            get
            {
                var channelMeasurementTimeouts = ChannelSettings.FindAll(setting => setting.Type == "Timeout").Select(setting => Convert.ToInt32(setting.Value)).Sum();
                return Device.CalibrationTree.MainTimeout.Value + channelMeasurementTimeouts;
            }
        }

        protected SignalCheckingViewModel(MainWindowViewModel parentViewModel, Restorer restorer, Sensor selectedSensor, string selectedChannel)
        {
            ParentViewModel = parentViewModel;
            Restorer = restorer;
            Device = ParentViewModel.Model.Device;
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            // Signals is built from ChannelsList, so its positions match the order that polling
            // walks.
            Signals = ChannelSignalInitializer.Initialize(SelectedSensor, ChannelsList);
        }

        public static SignalCheckingViewModel Create(MainWindowViewModel parentViewModel, Restorer restorer, Sensor selectedSensor, string selectedChannel)
        {
            return ViewModelSource.Create(() => new SignalCheckingViewModel(parentViewModel, restorer, selectedSensor, selectedChannel));
        }

        /// <summary>
        /// Because this is async void, the caller returns at the first await while polling keeps
        /// running.
        /// </summary>
        public async void Loaded()
        {
            await Polling();
        }

        /// <summary>
        /// IsPolling is checked only between channels, so a stop request takes effect once the
        /// current channel's check finishes.
        /// </summary>
        private async Task Polling()
        {
            IsPolling = true;
            while (true)
            {
                // Reset on every pass so each index matches the channel's position in ChannelsList
                // and in Signals.
                var channelIndex = 0;
                foreach (var channelName in ChannelsList)
                {
                    if (!IsPolling)
                        return;
                    CurrentChannelName = channelName;
                    await GetSignalValue();
                    // A null value leaves the channel's entry as it was; the index advances anyway.
                    if (Signal.Value != null)
                        Signals[channelIndex].Signal.Value = Signal.Value.ToString();
                    channelIndex++;
                }
            }
        }

        /// <summary>
        /// Polling ignores the returned value and reads Signal.Value from the tree afterwards.
        /// </summary>
        private async Task<object> GetSignalValue()
        {
            var calibrationSignalMeasurer = new CalibrationSignalMeasurer(Device, SelectedSensor, CurrentChannelName, IOType.Inputs);
            await Task.Delay(100);
            return await calibrationSignalMeasurer.CheckSignal(Signal);
        }

        /// <summary>
        /// Order: stop polling, wait five seconds, restore every listed channel, then hand control
        /// back to the settings view.
        /// </summary>
        public async void Next()
        {
            IsPolling = false;
            await Task.Delay(5000);
            await RestoreSettings();
            ParentViewModel.CalibratorInProgress = false;
            ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
        }

        private async Task RestoreSettings()
        {
            // Setting CurrentChannelName first makes ChannelSettings return this channel's
            // settings. CalibrationServiceType is the same for every channel.
            foreach (var channelName in ChannelsList)
            {
                CurrentChannelName = channelName;
                var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
            }
        }

        public async void Cancel()
        {
            // Cancel uses the Restorer given to the constructor rather than the per-channel
            // restore that Next uses. Polling stops before the restore.
            IsPolling = false;
            await Restore();
            ParentViewModel.CalibratorInProgress = false;
            ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
        }

        private async Task Restore()
        {
            await Restorer.Restore();
        }
    }
}
