/*
 * Calculates the calibration coefficients of a channel from its check points with the channel's
 * formula. Each coefficient gets its calculated value and is marked as an error when the value
 * lies further from its default value than its permitted error. A failed calculation is logged
 * and reported as false.
 */
using System;
using System.Collections.Generic;
using Calibration.Calculation;
using Calibration.Calculation.Models;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.Config.Logging;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.Managers
{
	/// <summary>
	/// Представляет класс для расчёта калибровочных коэффициентов канала
	/// </summary>
	public class CalibrationCalculator
	{
		#region Properties

		private string CurrentChannelName { get; }

		private TypeAlgorithm AlgorithmType { get; }

		#endregion

		#region Constructors

		/// <summary>
		/// Инициализирует класс
		/// </summary>
		/// <param name="currentChannelName">Калибруемый канал</param>
		/// <param name="algorithmType">Формула расчёта коэффициентов канала</param>
		public CalibrationCalculator(string currentChannelName, TypeAlgorithm algorithmType)
		{
			CurrentChannelName = currentChannelName;
			AlgorithmType = algorithmType;
		}

		#endregion

		#region Methods

		public bool CalculateCoefficients(List<CalibrationCoefficient> calibrationCoefficients, List<CheckPoint> checkPoints)
		{
			try
			{
				var values = CoefficientsCalculator.Calculate(AlgorithmType, checkPoints);
				for (var i = 0; i < calibrationCoefficients.Count; i++)
				{
					calibrationCoefficients[i].Value = values[i];
					calibrationCoefficients[i].IsError = Math.Abs(values[i] - Convert.ToDouble(calibrationCoefficients[i].DefaultValue)) > calibrationCoefficients[i].Error;
				}
			}
			catch (Exception ex)
			{
				var message = $"{Resources.NotificationCalculationErrorMessage}: {CurrentChannelName}\n";
				JalmenexLogging.LogErrorException(GetType(), "CalculateCoefficients", message, ex, ex.Message);
				return false;
			}

			return true;
		}

		#endregion
	}
}
