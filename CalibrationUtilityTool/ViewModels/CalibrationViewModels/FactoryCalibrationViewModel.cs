/*
 * Runs factory calibration on the input channels of a selected sensor and shows the result on the
 * main window. DoCalibration takes each channel in turn: it backs up and initializes the channel,
 * then for every calibration point records the reference value and measures the signal in a modal
 * dialog, and it calculates coefficients after the last point. Once all channels are done,
 * coefficients without errors are written to the device. Any failed step ends the run through
 * Cancel, which calls the shared Restorer and returns to settings. Most properties re-query the
 * calibration tree for CurrentChannelName on every read, so changing that name switches the
 * channel they describe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Calibration.Calculation;
using Calibration.Calculation.Models;
using Calibration.Configuration;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using CalibrationUtilityTool.Scaling;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using DevExpress.Mvvm;
using UIThemes;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class FactoryCalibrationViewModel : CalibrationStepViewModel
    {
     
        CalibrationTreeSelector CalibrationTreeSelector { get; }
        Sensor SensorTCJ { get; }
        string CurrentChannelName { get; set; }
        string SelectedChannel { get; }
        int CurrentCalibrationPointIndex { get; set; }
        /// <summary>
        /// The properties below are recomputed on every access from SensorTCJ and
        /// CurrentChannelName, so they always describe whichever channel is current at the moment
        /// of the read.
        /// </summary>
        string CalibrationServiceType => CalibrationTreeSelector.GetCalibrationServiceType();
        List<ChannelSetting> ChannelSettings => CalibrationTreeSelector.GetChannelSettings(SensorTCJ, CurrentChannelName);
        List<CalibrationCoefficient> CalibrationCoefficients => CalibrationTreeSelector.GetCalibrationCoefficients(SensorTCJ, CurrentChannelName);
        Channel CurrentChannel => CalibrationTreeSelector.GetCurrentChannel(SensorTCJ, CurrentChannelName);
        /// <summary>
        /// Indexes the current channel's point list with CurrentCalibrationPointIndex, so the index
        /// must stay below that list's count.
        /// </summary>
        CalibrationPoint CurrentCalibrationPoint => CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentCalibrationPointIndex];
        List<string> ChannelsList => CalibrationTreeSelector.GetChannelsList(SensorTCJ, SelectedChannel);
        public IDialogService SignalErrorDialogService => ParentViewModel.ServiceContainer.GetService<IDialogService>("SignalErrorDialogService");
        public IDialogService WaitingProcessDialogService => ParentViewModel.ServiceContainer.GetService<IDialogService>("MeasuringProcessDialogService");
        int Timeout => CalibrationTreeSelector.GetTimeout(ChannelSettings);
        Signal Signal => CalibrationTreeSelector.GetSignal(SensorTCJ, CurrentChannelName);
        List<CheckPoint> CheckPoints => CalibrationTreeSelector.GetCheckPoints(SensorTCJ, CurrentChannelName);
        TypeAlgorithm AlgorithmType => CalibrationTreeSelector.GetTypeAlgorithm(SensorTCJ, CurrentChannelName);
        /// <summary>
        /// Starts false and is only ever set to true in SetCoefficients; it decides which screen
        /// follows the run.
        /// </summary>
        bool AreCalibratedChannelsExist { get; set; }
        Device Device { get; }

        protected FactoryCalibrationViewModel(MainWindowViewModel parentViewModel, Restorer restorer, Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
        {
            ParentViewModel = parentViewModel;
            Restorer = restorer;
            // Marks the calibrator as busy; both Cancel and the no-success branch of CalibrateTCJ
            // clear this flag again.
            ParentViewModel.CalibratorInProgress = true;
            Device = ParentViewModel.Model.Device;
            CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, IOType.Inputs);
            SensorTCJ = selectedSensor;
            SelectedChannel = selectedChannel;
            // Starts on the first channel of the list, or null when the list is empty.
            CurrentChannelName = ChannelsList.FirstOrDefault();
        }

        public static FactoryCalibrationViewModel Create(MainWindowViewModel parentViewModel, Restorer restorer, Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
        {
            // The constructor is protected, so instances come only from this factory, which lets
            // DevExpress ViewModelSource build its generated POCO subclass.
            return ViewModelSource.Create(() => new FactoryCalibrationViewModel(parentViewModel, restorer, selectedSensor, selectedChannel, selectedCalibrationCase));
        }

        public async Task DoCalibration()
        {
            await CalibrateTCJ();
        }

        async Task CalibrateTCJ()
        {
            foreach (var channel in ChannelsList)
            {
                CurrentChannelName = channel;
                // A channel is backed up and initialized before its first point is measured; if
                // either step fails the whole run is cancelled.
                if (!await PrepareChannelForCalibration())
                {
                    await Cancel();
                    return;
                }
                // Every point of the channel is measured before its coefficients are calculated.
                do
                {
                    if (!await StartCalibrationAsync())
                    {
                        await Cancel();
                        return;
                    }
                    if (!IsNextCalibrationPointExist())
                    {
                        if (!await CalculateCoefficientsOnChannel())
                        {
                            await Cancel();
                            return;
                        }
                        // Resetting the index to 0 both ends the do-while and leaves the index
                        // ready for the next channel; with three points the index goes 0, 1, 2,
                        // then coefficients are calculated and it returns to 0.
                        CurrentCalibrationPointIndex = 0;
                    }
                    else
                    {
                        CurrentCalibrationPointIndex++;
                    }
                } while (CurrentCalibrationPointIndex != 0);
            }
            // Runs only after every channel has finished its points without a cancel, because
            // every failure above returns early.
            await SetCoefficients();
            if (AreCalibratedChannelsExist)
            {
                var viewModel = ApplyingCoefficientsViewModel.Create(Timeout);
                // Shows the applying dialog with the Timeout of whichever channel was last made
                // current in SetCoefficients, then moves on to signal checking.
                WaitingProcessDialogService.ShowDialog(new List<UICommand>(), Resources.ApplyingCoefficientsProcessTitle, viewModel);
                ParentViewModel.CalibrationStepContentControl = SignalCheckingViewModel.Create(ParentViewModel, Restorer, SensorTCJ, SelectedChannel);
            }
            else
            {
                // No channel was written, so the run ends here without calling the Restorer and
                // goes back to settings.
                ParentViewModel.CalibratorInProgress = false;
                ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
            }
        }

        public async Task Cancel()
        {
            // Awaits the Restorer before leaving the step, so the settings screen is shown only
            // after restoring finishes.
            await Restore();
            ParentViewModel.CalibratorInProgress = false;
            ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
        }

        async Task Restore()
        {
            await Restorer.Restore();
        }

        async Task<bool> PrepareChannelForCalibration()
        {
            // Backup runs before initialization so the values being overwritten can be put back by
            // the restorers.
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

        bool IsNextCalibrationPointExist()
        {
            // Compares the current point to the last element of the point list; a channel with a
            // single point is at its last point as soon as index 0 is measured.
            return CurrentCalibrationPoint != CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentChannel.CalibrationAlgorithm.CalibrationPoints.Count - 1];
        }

        async Task<bool> StartCalibrationAsync()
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

        async Task<bool> BackupChannel()
        {
            var calibrationBackuper = new CalibrationBackuper(Device, CurrentChannelName, CalibrationServiceType);
            try
            {
                await calibrationBackuper.BackupChannelSettings(ChannelSettings);
                // The channel settings call is awaited only for exceptions, while the coefficient
                // backup call's result decides the return value.
                return await calibrationBackuper.BackupCalibrationCoefficients(CalibrationCoefficients);
            }
            catch (Exception)
            {
                await ShowErrorNotification();
                return false;
            }
        }

        async Task<bool> InitializeChannel()
        {
            var calibrationInitializer = new CalibrationInitializer(Device, CurrentChannelName, CalibrationServiceType);
            try
            {
                // Settings and coefficients are initialized in separate try blocks, so a failure
                // in settings skips coefficient initialization and both cases show the same
                // notification.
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

        bool GetYValue()
        {
            // Copies the reference value of the current point into the coefficient at the same
            // index, so the coefficient list must have at least as many entries as the channel has
            // points. Always returns true.
            CalibrationCoefficients[CurrentCalibrationPointIndex].YValue = CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentCalibrationPointIndex].Value;
            return true;
        }

        async Task<bool> GetXValue()
        {
            return await ProcessSignal();
        }

        async Task<bool> ProcessSignal()
        {
            MeasuringProcessViewModel viewModel;
            do
            {
                // A new measuring view model is built on each retry; its dialog runs
                // GetSignalOnChannel with the channel Timeout and reports the outcome in
                // FuncResult.
                viewModel = MeasuringProcessViewModel.Create(GetSignalOnChannel, Timeout);
                WaitingProcessDialogService.ShowDialog(new List<UICommand>(), Resources.MeasuringSignalProcessTitle, viewModel);
                if (!viewModel.FuncResult)
                {
                    // With no signal value there is nothing to show, so the method fails at once
                    // and leaves restoring to Cancel in the caller.
                    if (Signal.Value == null)
                    {
                        return false;
                    }
                    var errorViewModel = SignalErrorViewModel.Create(Signal.Value.ToString());
                    SignalErrorDialogService.ShowDialog(new List<UICommand>(), Resources.Error, errorViewModel);
                    // Cancelling the error dialog restores this channel's settings and
                    // coefficients before failing; otherwise the loop measures the same point
                    // again.
                    if (errorViewModel.IsCanceled)
                    {
                        var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                        await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
                        await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                        return false;
                    }
                }
                else
                {
                    return true;
                }
            } while (!viewModel.FuncResult);
            
            return true;
        }

        async Task<bool> GetSignalOnChannel()
        {
            var calibrationSignalMeasurer = new CalibrationSignalMeasurer(Device, SensorTCJ, CurrentChannelName, IOType.Inputs);
            // Waits Timeout milliseconds before taking the reading, then measures into the
            // coefficient at the current point index with no scaling.
            await Task.Delay(Timeout);
            return await calibrationSignalMeasurer.GetSignal(Signal, CalibrationCoefficients, CurrentCalibrationPointIndex, ScalingType.None);
        }

        async Task<bool> CalculateCoefficientsOnChannel()
        {
            var calibrationCalculator = new CalibrationCalculator(CurrentChannelName, AlgorithmType);
            // Uses the measured and reference values gathered for every point, plus the channel's
            // check points, with the algorithm type of the current channel.
            if (!calibrationCalculator.CalculateCoefficients(CalibrationCoefficients, CheckPoints))
            {
                // ShowAsync is not awaited, so restoring the channel starts while the notification
                // is still being shown.
                ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationCalculationErrorTitle, Resources.NotificationCalculationErrorMessage, false)).ShowAsync();
                var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
                await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                return false;
            }
            return true;
        }

        async Task ShowErrorNotification()
        {
            // Contains no await, so it runs synchronously and only starts the notification; backup
            // and initialization failures share this message.
            ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationInitializeErrorTitle, Resources.NotificationInitializeErrorMessage, false)).ShowAsync();
        }

        async Task SetCoefficients()
        {
            var calibratedChannels = new List<string>();
            var errorChannels = new List<string>();
            // Walks the channel list again and reassigns CurrentChannelName, so
            // CalibrationCoefficients and the setter and restorer below all refer to the same
            // channel on each pass.
            foreach (var channel in ChannelsList)
            {
                CurrentChannelName = channel;
                var check = true;
                var calibrationSetter = new CalibrationSetter(Device, CurrentChannelName, CalibrationServiceType);
                var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                // A channel passes only if none of its coefficients is flagged as an error; an
                // empty coefficient list passes.
                foreach (var coefficient in CalibrationCoefficients)
                {
                    check &= !coefficient.IsError;
                }
                if (check)
                {
                    if (await calibrationSetter.SetCalibrationCoefficients(CalibrationCoefficients))
                    {
                        AreCalibratedChannelsExist = true;
                        calibratedChannels.Add(CurrentChannelName);
                    }
                    else
                    {
                        errorChannels.Add(CurrentChannelName);
                        // A write that fails puts back only the backed-up coefficients; the
                        // channel settings are not restored here.
                        await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                    }
                }
                else
                {
                    errorChannels.Add(CurrentChannelName);
                    // Channels with error coefficients are never written and get their backed-up
                    // coefficients restored.
                    await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                }
            }
            if (calibratedChannels.Any())
            {
                var builder = new System.Text.StringBuilder();
                foreach (var calibratedChannel in calibratedChannels)
                {
                    // Lists each channel on its own line prefixed with a dash; the text fills the
                    // success message together with the device name.
                    builder.AppendLine("- " + calibratedChannel);
                }
                ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationSetCoefficientsSuccessTitle, string.Format(Resources.NotificationSetCoefficientsSuccessMessage, builder, Device.DeviceName), true)).ShowAsync();
            }
            if (errorChannels.Any())
            {
                var builder = new System.Text.StringBuilder();
                foreach (var errorChannel in errorChannels)
                {
                    builder.AppendLine("- " + errorChannel);
                }
                // Built the same way as the success list and shown as a separate notification, so
                // a run with mixed results shows both.
                ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationSetCoefficientsErrorTitle, string.Format(Resources.NotificationSetCoefficientsErrorMessage, builder), false)).ShowAsync();
            }
        }
    }
}
