/*
 * Writes previously backed-up channel settings and calibration coefficients back to a device, one
 * channel at a time. The four-argument GetInstance creates and stores a new instance on every call,
 * and the parameterless overload returns the one stored last. Restore walks the channel list
 * taken from the calibration tree and sets CurrentChannelName for each channel. The backed-up
 * settings and coefficients are then read through properties keyed on that name and handed to a
 * CalibrationRestorer.
 */
namespace CalibrationUtilityTool.Models
{
	using Configurations;
	using DataTypes;
	using CommonObject;
	using Managers;

	using Calibration.Configuration.CalibrationTree;
	using Calibration.Configuration.CalibrationTree.Base;

	using System.Threading.Tasks;
	using System.Collections.Generic;

	/// <summary>
	/// Представляет классы и методы для востановления ранее сохранённых настроек каналов
	/// </summary>
	public class Restorer
	{
		#region Instance

		/// <summary>
		/// Null until the four-argument GetInstance runs, so the parameterless GetInstance returns
		/// null if it is called first.
		/// </summary>
		private static Restorer RestorerInstance
		{
			get;
			set;
		}

		#endregion

		#region Properties

		/// <summary>
		/// The constructor sets this to true, and Restore returns at once without touching the
		/// device while it is false.
		/// </summary>
		private bool IsReadyForBackup
		{
			get;
			set;
		}

		private Device Device
		{
			get;
			set;
		}

		private CalibrationTreeSelector CalibrationTreeSelector
		{
			get;
			set;
		}

		private Sensor SelectedSensor
		{
			get;
			set;
		}

		private string SelectedChannel
		{
			get;
			set;
		}

		private string CurrentChannelName
		{
			get;
			set;
		}

		/// <summary>
		/// Recomputed from the selector on every read; Restore reads it once when its foreach
		/// starts.
		/// </summary>
		private List<string> ChannelsList =>
			CalibrationTreeSelector.GetChannelsList(SelectedSensor, SelectedChannel);

		private string CalibrationServiceType => CalibrationTreeSelector.GetCalibrationServiceType();

		/// <summary>
		/// Keyed on CurrentChannelName, so it yields the backup of whichever channel Restore is
		/// processing at the moment of the read.
		/// </summary>
		private List<ChannelSetting> ChannelSettings =>
			CalibrationTreeSelector.GetBackupedChannelSettings(SelectedSensor, CurrentChannelName);

		private List<CalibrationCoefficient> CalibrationCoefficients =>
			CalibrationTreeSelector.GetBackupedCalibrationCoefficients(SelectedSensor, CurrentChannelName);

		#endregion

		#region Constructors

		private Restorer(Device device, IOType ioType, Sensor selectedSensor, string selectedChannel)
		{
			Device = device;
			CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, ioType);
			SelectedSensor = selectedSensor;
			SelectedChannel = selectedChannel;
			IsReadyForBackup = true;
		}

		#endregion

		#region Methods

		#region SingletonMethods

		/// <summary>
		/// Возвращает экземпляр класса для оперирования. Используется при условии, что экземпляр класса не был пересоздан
		/// </summary>
		/// <returns>Экземпляр класса для оперирования</returns>
		public static Restorer GetInstance()
		{
			return RestorerInstance;
		}

		/// <summary>
		/// Возвращает экземпляр класса для оперирования. Создаёт новый экземпляр класса с переданными параметрами
		/// и сохраняет его вместо ранее созданного
		/// </summary>
		/// <param name="device">Прибор, выбранных для оперирования</param>
		/// <param name="ioType">Тип параметров измерений</param>
		/// <param name="selectedSensor">Выбранный датчик дерева калибровок устройства</param>
		/// <param name="selectedChannel">Выбранный канал устройства</param>
		/// <returns>Стартовый экземпляр класса</returns>
		public static Restorer GetInstance(Device device, IOType ioType, Sensor selectedSensor, string selectedChannel)
		{
			// Every call replaces the stored instance, so the parameterless GetInstance returns the
			// Restorer of the calibration started last.
			return RestorerInstance = new Restorer(device, ioType, selectedSensor, selectedChannel);
		}

		#endregion

		/// <summary>
		/// Выполняет восстановление ранее созданного бэкапа настроек каналов
		/// </summary>
		public async Task Restore()
		{
			if (!IsReadyForBackup)
				return;

			foreach (var channel in ChannelsList)
			{
				// Must be set before the two restore calls below, because ChannelSettings and
				// CalibrationCoefficients read this name to pick the backup.
				CurrentChannelName = channel;

				var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
					// Settings are awaited before coefficients, and channels are handled strictly
					// one after another. An exception from either call ends the loop, leaving the
					// remaining channels unrestored.
					await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
					await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
			}
		}

		#endregion
	}
}
