/*
 * Turns the one to three calibration coefficients of a channel into display objects. Initialize
 * maps list positions 0, 1 and 2 onto Coefficient1, Coefficient2 and Coefficient3. For each, it
 * copies the name and maximum error, rounds the value to the given number of decimals, and sets
 * validity to the inverse of the coefficient's error flag. Slots beyond the list length stay null,
 * and any other list size throws.
 */
namespace CalibrationUtilityTool.Models
{
	using System;
	using System.Linq;
	using System.Globalization;
	using System.Collections.Generic;

	using CommonObject;
	using CommonObject.Exceptions;

	using Config.Logging;

	using Managers;

	using Calibration.Configuration.CalibrationTree;
	using Calibration.Configuration.CalibrationTree.Base;

	using CalibrationUtilityTool.Localization.Properties;

	/// <summary>
	/// Предоставляет класс, хранящий признаки ошибки коэффициентов каналов
	/// </summary>
	public class ChannelCoefficients
	{
		#region Properties

		/// <summary>
		/// Возвращает или задает наименование канала
		/// </summary>
		public string ChannelName { get; set; }

		/// <summary>
		/// Возвращает или задает значение первого коэффициента
		/// </summary>
		public CalculatedCoefficient Coefficient1 { get; set; }

		/// <summary>
		/// Возвращает или задает значение второго коэффициента
		/// </summary>
		public CalculatedCoefficient Coefficient2 { get; set; }

		/// <summary>
		/// Возвращает или задает значение третьего коэффициента
		/// </summary>
		public CalculatedCoefficient Coefficient3 { get; set; }

		#endregion
	}

	/// <summary>
	/// Представляет класс инициализации измеренных коэффициентов каналов
	/// </summary>
	public static class ChannelCoefficientsInitializer
	{
		/// <summary>
		/// Выполняет инициализацию измеренных коэффициентов каналов
		/// </summary>
		/// <param name="calibrationCoefficients">Калибровочные коэффициенты из дерева калибровок</param>
		/// <param name="currentChannelName">Имя выбранного канала</param>
		/// <param name="accuracy">Точность округления значения измеренного коэффициента</param>
		public static ChannelCoefficients Initialize(List<CalibrationCoefficient> calibrationCoefficients, string currentChannelName, int accuracy)
		{
			// The list size alone picks the branch. Each branch builds the same per-coefficient
			// object, so a change to how one coefficient is built must be repeated in all three
			// branches.
			switch (calibrationCoefficients.Count)
			{
				case 1:
					// The value's text has every comma replaced by a dot and is then parsed with
					// the invariant culture, so "1,23456" and "1.23456" both give 1.23456. With
					// accuracy 3 that rounds to 1.235, and Math.Round rounds exact midpoints to
					// even, so 2.5 with accuracy 0 gives 2. An accuracy outside 0 to 15 makes
					// Math.Round throw. IsValid is listed after MaxError and ChannelName so that
					// its error message includes them.
					return new ChannelCoefficients
					{
						Coefficient1 = new CalculatedCoefficient
						{
							Name = calibrationCoefficients[0].Name,
							ChannelName = currentChannelName,
							MaxError = calibrationCoefficients[0].Error.ToString(),
							Value = Math.Round(double.Parse(calibrationCoefficients[0].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture), accuracy),
							IsValid = !calibrationCoefficients[0].IsError
						}
					};
				// Two coefficients fill the first two slots; Coefficient3 stays null, so consumers
				// must check for null.
				case 2:
					return new ChannelCoefficients
					{
						Coefficient1 = new CalculatedCoefficient
						{
							Name = calibrationCoefficients[0].Name,
							ChannelName = currentChannelName,
							MaxError = calibrationCoefficients[0].Error.ToString(),
							Value = Math.Round(double.Parse(calibrationCoefficients[0].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture), accuracy),
							IsValid = !calibrationCoefficients[0].IsError
						},
						Coefficient2 = new CalculatedCoefficient
						{
							Name = calibrationCoefficients[1].Name,
							ChannelName = currentChannelName,
							MaxError = calibrationCoefficients[1].Error.ToString(),
							Value = Math.Round(double.Parse(calibrationCoefficients[1].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture), accuracy),
							IsValid = !calibrationCoefficients[1].IsError
						}
					};
				// Three coefficients fill every slot.
				case 3:
					return new ChannelCoefficients
					{
						Coefficient1 = new CalculatedCoefficient
						{
							Name = calibrationCoefficients[0].Name,
							ChannelName = currentChannelName,
							MaxError = calibrationCoefficients[0].Error.ToString(),
							Value = Math.Round(double.Parse(calibrationCoefficients[0].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture), accuracy),
							IsValid = !calibrationCoefficients[0].IsError
						},
						Coefficient2 = new CalculatedCoefficient
						{
							Name = calibrationCoefficients[1].Name,
							ChannelName = currentChannelName,
							MaxError = calibrationCoefficients[1].Error.ToString(),
							Value = Math.Round(double.Parse(calibrationCoefficients[1].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture), accuracy),
							IsValid = !calibrationCoefficients[1].IsError
						},
						Coefficient3 = new CalculatedCoefficient
						{
							Name = calibrationCoefficients[2].Name,
							ChannelName = currentChannelName,
							MaxError = calibrationCoefficients[2].Error.ToString(),
							Value = Math.Round(double.Parse(calibrationCoefficients[2].Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture), accuracy),
							IsValid = !calibrationCoefficients[2].IsError
						}
					};
				// An empty list or one with more than three coefficients ends up here, and the
				// exception carries the actual count. A null list fails earlier, at Count.
				default:
					throw new ArgumentOutOfRangeException(nameof(calibrationCoefficients.Count), calibrationCoefficients.Count, null);
			}
		}
	}
}
