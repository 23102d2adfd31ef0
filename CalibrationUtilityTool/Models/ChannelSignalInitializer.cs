/*
 * Builds the bindable signal list for a sensor. For each requested channel name, it finds the
 * sensor's channel with the same full name and copies that channel's current signal value into a
 * new signal object as text. The result keeps the order of the names passed in.
 */
namespace CalibrationUtilityTool.Models
{
	using Configurations;

	using Calibration.Configuration.CalibrationTree;

	using System.Collections.Generic;
	using System.Linq;
	using System.Collections.ObjectModel;

	/// <summary>
	/// Представляет методы инициализации измеряемых сигналов
	/// </summary>
	public static class ChannelSignalInitializer
	{
		/// <summary>
		/// Возвращает коллекцию измеряемых сигналов, инициализированных
		/// </summary>
		/// <param name="selectedSensor">Выбранный датчик дерева калибровок</param>
		/// <param name="channelsList">Список каналов выбранного канала</param>
		/// <returns>Коллекция измеряемых сигналов, инициализированных</returns>
		public static ObservableCollection<ChannelSignal> Initialize(Sensor selectedSensor, List<string> channelsList)
		{
			var measuringSignalCollection = new ObservableCollection<ChannelSignal>();
			foreach (var channel in channelsList)
			{
				// First throws InvalidOperationException if a name has no matching channel in the
				// sensor, so the whole call fails rather than skipping that name.
				measuringSignalCollection.Add(new ChannelSignal
				{
					ChannelName = channel,
					Signal = new MeasuringSignal
					{
						Value = selectedSensor.Channels.First(ch => ch.ChannelName.FullName == channel).Signal.Value.ToString()
					}
				});
			}

			return measuringSignalCollection;
		}
	}
}
