/*
 * Shows the calibration coefficients computed for each channel of a selected sensor. On Next, it
 * writes the valid coefficients to the device or sends the user back to measure the failed
 * channels again. Every lookup goes through a CalibrationTreeSelector built from the device's
 * calibration tree and the IO type. The per-channel lookups read the shared CurrentChannelName, so
 * each loop sets that name before reading ChannelSettings or CalibrationCoefficients. Next checks
 * for channels flagged as errors, then runs SetCoefficients, then picks the next step view by IO
 * type, while Cancel undoes the session through the Restorer.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
	[POCOViewModel]
	public class CalibrationResultsViewModel : CalibrationStepViewModel
	{
		#region Properties
		public virtual string SensorName
		{
			get { return string.Format(Resources.CalibrationResults_Sensor, SelectedSensor.FullName); }
		}

		public virtual string ActionToDo
		{
			get { return string.Format(Resources.CalibrationResults_ActionToDo, Resources.Next); }
		}

		public virtual string CancelTitle
		{
			get { return Resources.Cancel; }
		}

		public virtual string NextTitle
		{
			get { return Resources.Next; }
		}

		public virtual ObservableCollection<ChannelCoefficients> Coefficients { get; set; }

		/// <summary>
		/// The column flags and headers read CalibrationCoefficients for whichever channel
		/// CurrentChannelName last held, which after construction is the last channel in
		/// ChannelsList. For example, with two coefficients column 2 is visible and column 3 is
		/// not.
		/// </summary>
		public virtual bool IsCoefficient2ColumnVisible
		{
			get { return CalibrationCoefficients.Count > 1; }
		}

		public virtual bool IsCoefficient3ColumnVisible
		{
			get { return CalibrationCoefficients.Count > 2; }
		}

		public virtual string Coefficient1ColumnHeader
		{
			get { return string.Format(Resources.CoefficientTxt, CalibrationCoefficients[0].Name); }
		}

		/// <summary>
		/// Columns 2 and 3 use an empty coefficient name when the list is shorter, so the header is
		/// still formatted; column 1 reads the first entry directly.
		/// </summary>
		public virtual string Coefficient2ColumnHeader
		{
			get { return string.Format(Resources.CoefficientTxt, CalibrationCoefficients.Count > 1 ? CalibrationCoefficients[1].Name : string.Empty); }
		}

		public virtual string Coefficient3ColumnHeader
		{
			get { return string.Format(Resources.CoefficientTxt, CalibrationCoefficients.Count > 2 ? CalibrationCoefficients[2].Name : string.Empty); }
		}

		/// <summary>
		/// None of these lookups is cached: each access asks CalibrationTreeSelector again, and the
		/// channel-specific ones use the current value of CurrentChannelName.
		/// </summary>
		private List<string> ChannelsList
		{
			get { return CalibrationTreeSelector.GetChannelsList(SelectedSensor, SelectedChannel); }
		}

		private List<ChannelSetting> ChannelSettings
		{
			get { return CalibrationTreeSelector.GetChannelSettings(SelectedSensor, CurrentChannelName); }
		}

		private List<CalibrationCoefficient> CalibrationCoefficients
		{
			get { return CalibrationTreeSelector.GetCalibrationCoefficients(SelectedSensor, CurrentChannelName); }
		}

		private string CalibrationServiceType
		{
			get { return CalibrationTreeSelector.GetCalibrationServiceType(); }
		}

		/// <summary>
		/// Next reads this after SetCoefficients has run, so it comes from the settings of the last
		/// channel that loop visited.
		/// </summary>
		private int Timeout
		{
			get { return CalibrationTreeSelector.GetTimeout(ChannelSettings); }
		}

		private Device Device { get; }
		private IOType IoType { get; }
		private Sensor SelectedSensor { get; }
		private string SelectedChannel { get; }
		private string SelectedCalibrationCase { get; set; }
		/// <summary>
		/// Cursor shared by every per-channel loop; it must be set before ChannelSettings,
		/// CalibrationCoefficients or Timeout are read.
		/// </summary>
		private string CurrentChannelName { get; set; }
		private CalibrationTreeSelector CalibrationTreeSelector { get; }
		/// <summary>
		/// SetCoefficients sets this to true when at least one channel is written; nothing in this
		/// class sets it back to false.
		/// </summary>
		private bool AreCalibratedChannelsExist { get; set; }
		/// <summary>
		/// True when the recalibration dialog closed without being canceled and without choosing to
		/// recalibrate; Next then stops so the user stays on this view.
		/// </summary>
		private bool NeedToViewResults { get; set; }

		public IDialogService WaitingProcessDialogService
		{
			get
			{
				// The dialog services are resolved by key from the parent's service container on
				// every access.
				return ParentViewModel.ServiceContainer.GetService<IDialogService>("ApplyingCoefficientsDialogService");
			}
		}

		public IDialogService RecalibrationDialogService
		{
			get
			{
				return ParentViewModel.ServiceContainer.GetService<IDialogService>("RecalibrationDialogService");
			}
		}
		#endregion


		#region Initialization
		/// <summary>
		/// Protected so that instances come through Create. The coefficient rows are built last
		/// because they need the selector and the sensor already set.
		/// </summary>
		protected CalibrationResultsViewModel(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
		{
			ParentViewModel = parentViewModel;
			Restorer = restorer;
			Device = ParentViewModel.Model.Device;
			IoType = ioType;
			CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, ioType);
			SelectedSensor = selectedSensor;
			SelectedChannel = selectedChannel;
			SelectedCalibrationCase = selectedCalibrationCase;
			InitializeCoefficientsCollection();
		}

		public static CalibrationResultsViewModel Create(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
		{
			// ViewModelSource.Create builds the DevExpress POCO proxy, which adds change
			// notification to the virtual properties and commands for the public methods.
			return ViewModelSource.Create(() => new CalibrationResultsViewModel(parentViewModel, restorer, ioType, selectedSensor, selectedChannel, selectedCalibrationCase));
		}

		private void InitializeCoefficientsCollection()
		{
			int accuracy = CalibrationTreeSelector.GetAccuracy(SelectedSensor);
			Coefficients = new ObservableCollection<ChannelCoefficients>();
			// Builds one row per channel from that channel's coefficients, rounded to the sensor
			// accuracy; CurrentChannelName is set first because CalibrationCoefficients reads it.
			foreach (var channelName in ChannelsList)
			{
				CurrentChannelName = channelName;
				ChannelCoefficients channelCoefficients = ChannelCoefficientsInitializer.Initialize(CalibrationCoefficients, CurrentChannelName, accuracy);
				channelCoefficients.ChannelName = channelName;
				Coefficients.Add(channelCoefficients);
			}
		}
		#endregion


		#region Commands
		public async void Next()
		{
			// The recalibration dialog decides what happens to failed channels. Recalibrating
			// replaces this step and returns; closing without canceling keeps the user on this
			// view; canceling goes on to write only the valid channels.
			var errorChannels = GetErrorChannels();
			if (errorChannels.Any())
			{
				if (await NeedToRecalibrate(errorChannels))
				{
					return;
				}
			}
			if (NeedToViewResults)
				return;

			await SetCoefficients();
			switch (IoType)
			{
				// For inputs with at least one channel written, the applying dialog waits for
				// Timeout and then signal checking follows; otherwise the channel settings are
				// restored and the wizard returns to settings.
				case IOType.Inputs:
					if (AreCalibratedChannelsExist)
					{
						var applyingCoefficientsViewModel = ApplyingCoefficientsViewModel.Create(Timeout);
						WaitingProcessDialogService.ShowDialog(new List<UICommand>(), Localization.Properties.Resources.ApplyingCoefficientsProcessTitle, applyingCoefficientsViewModel);
						ParentViewModel.CalibrationStepContentControl = SignalCheckingViewModel.Create(ParentViewModel, Restorer, SelectedSensor, SelectedChannel);
					}
					else
					{
						await RestoreSettings();
						ParentViewModel.CalibratorInProgress = false;
						ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
					}
					break;
				// Outputs always restore the channel settings and return to the settings view,
				// whatever was written.
				case IOType.Outputs:
					await RestoreSettings();
					ParentViewModel.CalibratorInProgress = false;
					ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
			}
		}

		/// <summary>
		/// A channel fails when any of its coefficients has IsError set. For flags false then true,
		/// the AND chain ends false and the channel name is added.
		/// </summary>
		private List<string> GetErrorChannels()
		{
			List<string> errorChannels = new List<string>();
			foreach (var channelName in ChannelsList)
			{
				CurrentChannelName = channelName;
				bool isChannelValid = true;
				foreach (CalibrationCoefficient calibrationCoefficient in CalibrationCoefficients)
				{
					isChannelValid &= !calibrationCoefficient.IsError;
				}
				if (!isChannelValid)
					errorChannels.Add(CurrentChannelName);
			}
			return errorChannels;
		}

		private async Task<bool> NeedToRecalibrate(List<string> errorChannels)
		{
			var recalibrationViewModel = RecalibrationViewModel.Create(errorChannels);
			RecalibrationDialogService.ShowDialog(new List<UICommand>(), Brand.Properties.Resources.ApplicationTitle, recalibrationViewModel);
			// Records the dialog result before the recalibrate branch, so Next can tell whether it
			// should stop.
			NeedToViewResults = !recalibrationViewModel.WasCanceled;
			if (recalibrationViewModel.NeedToRecalibrate)
			{
				// The measurement view is chosen by IO type and receives only the failed channels
				// to measure again.
				switch (IoType)
				{
					case IOType.Inputs:
						ParentViewModel.CalibrationStepContentControl = await MeasurementViewModel.CreateAsync(ParentViewModel, Restorer, IoType, SelectedSensor, SelectedChannel, errorChannels, SelectedCalibrationCase);
						break;
					case IOType.Outputs:
						ParentViewModel.CalibrationStepContentControl = await MeasurementOutputsViewModel.CreateAsync(ParentViewModel, Restorer, IoType, SelectedSensor, SelectedChannel, errorChannels, SelectedCalibrationCase);
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(IoType), IoType, null);
				}

				return true;
			}
			return false;
		}

		private async Task RestoreSettings()
		{
			// Each channel gets its own CalibrationRestorer, which applies that channel's settings
			// from the calibration tree.
			foreach (var channelName in ChannelsList)
			{
				CurrentChannelName = channelName;
				CalibrationRestorer calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
				await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
			}
		}

		/// <summary>
		/// Undoes the session through the shared Restorer instead of per-channel restorers, then
		/// clears the in-progress flag and shows the settings view.
		/// </summary>
		public async void Cancel()
		{
			await Restore();
			ParentViewModel.CalibratorInProgress = false;
			ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
		}

		private async Task Restore()
		{
			await Restorer.Restore();
		}

		/// <summary>
		/// Each valid channel is written with CalibrationSetter. A channel that is invalid, or
		/// whose write returns false, goes to the error list and has its coefficients restored
		/// through CalibrationRestorer.
		/// </summary>
		private async Task SetCoefficients()
		{
			List<string> calibratedChannels = new List<string>();
			List<string> errorChannels = new List<string>();
			foreach (var channelName in ChannelsList)
			{
				CurrentChannelName = channelName;
				bool isChannelValid = true;
				CalibrationSetter calibrationSetter = new CalibrationSetter(Device, CurrentChannelName, CalibrationServiceType);
				CalibrationRestorer calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
				foreach (CalibrationCoefficient calibrationCoefficient in CalibrationCoefficients)
				{
					isChannelValid &= !calibrationCoefficient.IsError;
				}

				if (isChannelValid)
				{
					if (await calibrationSetter.SetCalibrationCoefficients(CalibrationCoefficients))
					{
						AreCalibratedChannelsExist = true;
						calibratedChannels.Add(CurrentChannelName);
					}
					else
					{
						errorChannels.Add(CurrentChannelName);
						await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
					}
				}
				else
				{
					errorChannels.Add(CurrentChannelName);
					await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
				}
			}

			// Each notification lists its channels as lines of "- name", so channels A and B give
			// two lines. ShowAsync is not awaited, so the method returns while the notification is
			// still showing.
			if (calibratedChannels.Any())
			{
				var calibratedChannelsBuilder = new StringBuilder();
				foreach (var calibratedChannel in calibratedChannels)
				{
					calibratedChannelsBuilder.AppendLine("- " + calibratedChannel);
				}
				ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationSetCoefficientsSuccessTitle, string.Format(Resources.NotificationSetCoefficientsSuccessMessage, calibratedChannelsBuilder, Device.DeviceName), true)).ShowAsync();
			}

			if (errorChannels.Any())
			{
				var errorChannelsBuilder = new StringBuilder();
				foreach (var errorChannel in errorChannels)
				{
					errorChannelsBuilder.AppendLine("- " + errorChannel);
				}
				ParentViewModel.NotificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationSetCoefficientsErrorTitle, string.Format(Resources.NotificationSetCoefficientsErrorMessage, errorChannelsBuilder), false)).ShowAsync();
			}
		}
		#endregion
	}
}
