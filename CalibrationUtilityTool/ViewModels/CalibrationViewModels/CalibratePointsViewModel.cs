using CalibrationUtilityTool.Config.Logging;
using DevExpress.Mvvm;
using DevExpress.Mvvm.POCO;
using System;
using System.Linq;
using Calibration.Configuration.CalibrationTree.PointsInputsCalibration;
using System.Collections.Generic;
using System.Text;
using System.Windows.Media;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.Converters;
using CalibrationUtilityTool.Localization.Properties;
using UIThemes;
using System.Globalization;
using DevExpress.Mvvm.DataAnnotations;
using Calibration.Configuration;
using CalibrationUtilityTool.ViewModels.CommunicationViewModels;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
	/// <summary>
	/// Представляет первый шаг сценария калибровки - установка параметров точек опроса.
	/// </summary>
	[POCOViewModel]
	public class CalibratePointsViewModel : CalibrationStepViewModel
	{
		/// <summary>
		/// таблица калибровочных точек
		/// </summary>
		private string _calibrationPoints;

		/// <summary>
		/// Рекомендуемое оборудования для калибровки
		/// </summary>
		private List<string> _calibrationEquipments;

		#region Visual properties

		/// <summary>
		/// Иконка информации.
		/// </summary>
		public virtual ImageSource AboutIcon => new BitmapToImageSourceConverter().Convert(Icons16Pixel.About, typeof(ImageSource), null, CultureInfo.CurrentCulture) as ImageSource;

		#endregion

		#region Device properties

		/// <summary>
		/// Возвращает подключенное устройство.
		/// </summary>
		private Device Device { get; }

		/// <summary>
		/// Устройство, подключенное к плате управления выбранной конфигурации.
		/// </summary>
		public virtual string DeviceName => Device.DeviceName;

		/// <summary>
		/// Адрес выбранного устройства.
		/// </summary>
		public virtual string DeviceAddress => string.Format(CultureInfo.CurrentCulture, Resources.Address, Device.DeviceCommunication.Address);

		/// <summary>
		/// Id выбранного устройства.
		/// </summary>
		public virtual string DeviceId => string.Format(CultureInfo.CurrentCulture, Resources.DeviceId, Device.DeviceId);

		/// <summary>
		/// Сведения о максимальном количестве каналов, которые может опрашивать выбранное устройство.
		/// </summary>
		public virtual string ChannelsCount => string.Format(CultureInfo.CurrentCulture, Resources.ChannelsCount, Device.CalibrationTree.PointsInputs.Channel.Values.Count);

		/// <summary>
		/// Список выбранных точек калибровки для отображения.
		/// </summary>
		public virtual string CalibrationPointsTable => _calibrationPoints;

		/// <summary>
		/// Список рекомендуемого оборудования для калибровки.
		/// </summary>
		public virtual List<string> CalibrationEquipments => _calibrationEquipments;

		/// <summary>
		/// Доступность кнопки следующий.
		/// </summary>
		public virtual bool NextButtonIsEnabled { get; set; } = true;

		/// <summary>
		/// Доступность кнопки отмены.
		/// </summary>
		public virtual bool CancelButtonIsEnabled { get; set; } = true;
		#endregion

		protected CalibratePointsViewModel(MainWindowViewModel parentViewModel)
		{
			// The calibrator flag is reset when this first step is entered.
			parentViewModel.CalibratorInProgress = false;
			ParentViewModel = parentViewModel;

			Device = ParentViewModel.Model.Device;

			// Next and Cancel stay disabled while the tables are built, and are enabled again only
			// if both fills succeed. An exception leaves them disabled.
			DisableUI();

			FillCalibrationPointsTable();

			FillCalibrationEquipments();

			EnableUI();

		}

		/// <summary>
		/// Конструктор.
		/// </summary>
		/// <returns></returns>
		public static CalibratePointsViewModel Create(MainWindowViewModel parentViewModel)
		{
			// ViewModelSource generates the POCO subclass, which is why the constructor is
			// protected and the properties are virtual.
			return ViewModelSource.Create(() => new CalibratePointsViewModel(parentViewModel));
		}

		private void DisableUI()
		{
			NextButtonIsEnabled = false;
			CancelButtonIsEnabled = false;
		}

		private void EnableUI()
		{
			NextButtonIsEnabled = true;
			CancelButtonIsEnabled = true;
		}

		/// <summary>
		/// Завершает сценарий калибровки.
		/// </summary>
		public void Cancel()
		{
			ParentViewModel.CalibrationStepContentControl = null;
			ParentViewModel.Close();
		}


		/// <summary>
		/// Переходит к выполнению следующего шага (ввод поверочных ответов).
		/// </summary>
		public async void Next()
		{
			// The buttons are disabled to block repeated clicks while the next step loads. Because
			// the method is async void, an exception here is not observed by the caller.
			DisableUI();
			ParentViewModel.CalibrationStepContentControl = await PointCalibrationViewModel.CreateAsync(ParentViewModel);
		}

		#region Export CALIBRATION POINTS to DOCUMENT

		/// <summary>
		/// Генерация таблицы калибровочных точек
		/// </summary>
		private void FillCalibrationPointsTable()
		{
            // Points are ordered by Code and numbered from 1. For example, the third point gets
            // row number 3. First throws if a point refers to a sensor name that is missing.
            List<string> pointsLists = Device.CalibrationTree.PointsInputs.Points.OrderBy(x => x.Code)
                .Select(x => new CalibrationPointInfo { Type = x.Type, Value = x.Name, Unit = Device.CalibrationTree.PointsInputs.Sensors.First(s => s.Name == x.Sensor).UnitValue })
                .Select((point, i) => string.Format(Resources.CalibrationPointRow, i + 1, point.Value, point.Unit, GetPointTypeDescription(point.Type))).ToList();
			// Each row is placed on its own line in the displayed text.
			_calibrationPoints = string.Join("\n", pointsLists);
		}

        /// <summary>
        /// Заполняет список рекомендуемого оборудования
        /// </summary>
        private void FillCalibrationEquipments()
        {
            // Sensors that share the same equipment produce identical lines, and Distinct
            // collapses them into one.
            _calibrationEquipments = Device.CalibrationTree.PointsInputs.Sensors.Select(sensor =>
                string.Format(Resources.RecommendedEquipment, sensor.FullNameEquipmentValue)).Distinct().ToList();
        }

		/// <summary>
		/// Получить отображаемое значения типа точки поверки
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		/// <exception cref="ArgumentException"></exception>
		internal static string GetPointTypeDescription(SensorPointType type)
		{
			// Only the two known point types have display text. Any other value throws
			// ArgumentException.
			switch (type)
			{
				case SensorPointType.Shared:
					return Resources.Shared;
				case SensorPointType.PerChannel:
					return Resources.PerChannel;
				default:
					throw new ArgumentException(nameof(type), nameof(type));
			}
		}

		#endregion

		private sealed record CalibrationPointInfo
		{
			public int Value { get; set; }

			public string Unit { get; set; }
			public SensorPointType Type { get; set; }
		}
	}
}
