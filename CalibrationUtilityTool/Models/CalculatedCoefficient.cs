/*
 * Holds one calculated calibration coefficient for a bound view. Setting Value or IsValid raises
 * PropertyChanged. Setting IsValid also rebuilds Error from a localized message template, and the
 * IDataErrorInfo indexer returns that same Error for every column.
 */
namespace CalibrationUtilityTool.Models
{
	using CalibrationUtilityTool.Localization.Properties;
	using CalibrationUtilityTool.CommonObject.Exceptions;

	using Calibration.Configuration.CalibrationTree;

	using System.ComponentModel;
	using System.Runtime.CompilerServices;

	/// <summary>
	/// Представляет класс для хранения коэффициентов с возможностью установить признак выхода за пределы определённой допускаемой погрешности
	/// </summary>
	public class CalculatedCoefficient : INotifyPropertyChanged, IDataErrorInfo
	{
		#region Properties

		private double _value;

		private bool _isValid;

		/// <summary>
		/// Возвращает или задает наименование коэффициента
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Возвращает или задает наименование канала
		/// </summary>
		public string ChannelName { get; set; }

		/// <summary>
		/// Возвращает или задает максимально допускаемую погрешность коэффициента
		/// </summary>
		public string MaxError { get; set; }

		/// <summary>
		/// Возвращает или задает рабочий коэффициент
		/// </summary>
		public double Value
		{
			get { return _value; }
			set
			{
				_value = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Возвращает или задает признак выхода за пределы определённой допускаемой погрешности
		/// </summary>
		public bool IsValid
		{
			get { return _isValid; }
			set
			{
				_isValid = value;
				// MaxError and ChannelName are read only at this moment, so they must be assigned
				// before IsValid; changing them later does not refresh the message. Error stays
				// null until IsValid is first set.
				Error = value
					? string.Empty
					: string.Format(Resources.CoefficientErrorToolTip, MaxError, ChannelName);
				// Only IsValid is announced; the new Error value gets no change notification of
				// its own.
				OnPropertyChanged();
			}
		}

		#endregion

		#region Events

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion

		#region Methods

		/// <summary>
		/// CallerMemberName supplies the name of the calling property, so setters can call this
		/// without arguments.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region DataErrorInfo

		/// <summary>
		/// Возвращает ошибку для свойства <see cref="IsValid"/>
		/// </summary>
		/// <param name="columnName">Имя столбца, соответствующего свойствам класса</param>
		/// <returns>Ошибка для свойства <see cref="IsValid"/></returns>
		public string this[string columnName] => Error;

		/// <summary>
		/// Возвращает ошибку свойства <see cref="IsValid"/>, если таковая есть
		/// </summary>
		public string Error { get; private set; }

		#endregion
	}
}
