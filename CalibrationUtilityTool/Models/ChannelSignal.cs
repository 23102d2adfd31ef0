/*
 * Pairs a channel name with a bindable signal value. The name is a plain property. MeasuringSignal
 * raises PropertyChanged whenever its text value is set, so a view bound to Signal.Value refreshes
 * when a new reading is stored without replacing the ChannelSignal.
 */
namespace CalibrationUtilityTool.Models
{
	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Представляет класс измеряемого сигнала
	/// </summary>
	public class ChannelSignal
	{
		#region Properties

		/// <summary>
		/// Возвращает или задает наименование канала
		/// </summary>
		public string ChannelName { get; set; }

		/// <summary>
		/// Возвращает или задает значение измеряемого сигнала
		/// </summary>
		public MeasuringSignal Signal { get; set; }

		#endregion
	}

	/// <summary>
	/// Представляет класс для оперирования значениями сигнала измеряемого устройства
	/// </summary>
	public class MeasuringSignal : INotifyPropertyChanged
	{
		#region Properties

		private string _value;

		/// <summary>
		/// Возвращает или задает значение сигнала
		/// </summary>
		public string Value
		{
			get { return _value; }
			set 
			{
				_value = value;
				// Raised on every assignment, even when the new text equals the old one.
				OnPropertyChanged();
			}
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Methods

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion
	}
}
