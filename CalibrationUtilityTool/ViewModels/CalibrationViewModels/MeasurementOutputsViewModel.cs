using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using CalibrationUtilityTool.Scaling;
using Calibration.Calculation;
using Calibration.Calculation.Models;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    /// <summary>
    /// Позволяет взаимодействовать с интерфейсом вывода выходныых значений сигналов измерений
    /// </summary>
    [POCOViewModel]
    public class MeasurementOutputsViewModel : CalibrationStepViewModel
    {
        private string _currentChannelName;
        private int _currentCalibrationPointIndex;

        /// <summary>
        /// Получить/задать состояние кнопки Далее: доступная/недоступная.
        /// </summary>
        public virtual bool NextButtonIsEnabled { get; set; } = true;

        /// <summary>
        /// Получить/задать состояние кнопки Отмена: доступная/недоступная
        /// </summary>
        public virtual bool CancelButtonIsEnabled { get; set; } = true;

        /// <summary>
        /// Получить строку для поясняющей надписи текущего выбранного сенсора и канала.
        /// </summary>
        public virtual string CurrentSensorChannelInfo =>
            string.Format(Resources.CurrentSensorChannelInfoTxt, SelectedSensor.FullName, CurrentChannelName);

        /// <summary>
        /// Получить строку для поясняющей надписи текущего шага.
        /// </summary>
        public virtual string StepInfo => string.Format(Resources.StepInfoTxt, CurrentCalibrationPointIndex + 1,
            CurrentChannel.CalibrationAlgorithm.CalibrationPoints.Count);

        /// <summary>
        /// Получить строку для поясняющей надписи первого поясняющего шага.
        /// </summary>
        public virtual string FirstStep
        {
            get
            {
                // The TCJ sensor uses a reference-signal instruction without a point value or
                // unit. All other sensors show the current point's value and the sensor unit.
                return SelectedSensor.SensorName != "TCJ"
                    ? string.Format(Resources.FirstStepMeasuringSignalOutputsCaseTxt, CurrentChannelName,
                        CurrentCalibrationPoint.Value, SelectedSensor.Unit)
                    : string.Format(Resources.FirstStepTCJReferenceSignalCaseTxt, CurrentChannelName);
            }
        }

        /// <summary>
        /// Получить строку для поясняющей надписи второго поясняющего шага.
        /// </summary>
        public virtual string SecondStep =>
            string.Format(
                SelectedSensor.SensorName != "TCJ" ? Resources.SecondStepTxt : Resources.SecondStepTCJTxt,
                Resources.Next);

        /// <summary>
        /// Получить строку для поясняющей надписи третьего поясняющего шага.
        /// </summary>
        public virtual string ThirdStep => Resources.ThirdStepTCJTxt;

        /// <summary>
        /// Получить значение статуса видимости третьего шага.
        /// </summary>
        public virtual bool IsThirdStepVisible =>
            SelectedSensor.SensorName == "TCJ";

        /// <summary>
        /// Получить строку для надписи поясняющей текстбокс целевого сигнала на хромом фоне.
        /// </summary>
        public virtual string MeasuredValue => string.Format(Resources.MeasuredValueTxt, SelectedSensor.Unit);

        /// <summary>
        /// Получить маску для данного типа задания выходного сигнала вычислителю.
        /// </summary>
        public virtual string TargetSignalMask => TargetSignalMaskSelector.GetMask(SelectedSensor);

        /// <summary>
        /// Получить объект, содержащий значение и статус сигнала от вычислителя.
        /// </summary>
        public TargetSignal TargetSignal { get; set; }

        /// <summary>
        /// Получить путь до изображения-схемы для данной операции
        /// </summary>
        public virtual string CalibrationImagePath =>
            CalibrationTreeSelector.GetCalibrationImagePath(SelectedSensor, SelectedCalibrationCase);

        /// <summary>
        /// Получить прибор.
        /// </summary>
        private Device Device { get; }

        /// <summary>
        /// Получить тип выброного текущего входного или выходного сигнала/параметра.
        /// </summary>
        private IOType IoType { get; }

        /// <summary>
        /// Получить выбранное действие.
        /// </summary>
        private string SelectedCalibrationCase { get; set; }

        /// <summary>
        /// Получить выбранный сенсор.
        /// </summary>
        private Sensor SelectedSensor { get; }

        /// <summary>
        /// Получить выбранный канал.
        /// </summary>
        private string SelectedChannel { get; }

        /// <summary>
        /// Получить выбранные каналы.
        /// </summary>
        private List<string> SelectedChannels { get; }

        /// <summary>
        /// Получить/задать текущее имя канала. Вызывает события об изменении зависящей информации для отображения.
        /// </summary>
        private string CurrentChannelName
        {
            get { return _currentChannelName; }
            set
            {
                _currentChannelName = value;
                // CurrentSensorChannelInfo is computed from the channel name, so the view is told
                // to re-read it.
                this.RaisePropertyChanged(vm => vm.CurrentSensorChannelInfo);
            }
        }

        /// <summary>
        /// Получить текущую точку градировки.
        /// </summary>
        private CalibrationPoint CurrentCalibrationPoint =>
            CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentCalibrationPointIndex];

        /// <summary>
        /// Получить/задать текущий индекс точки градировки. Вызывает события об изменении зависящей информации для отображения.
        /// </summary>
        private int CurrentCalibrationPointIndex
        {
            get { return _currentCalibrationPointIndex; }
            set
            {
                _currentCalibrationPointIndex = value;
                // StepInfo and FirstStep depend on the point index and must be refreshed whenever
                // it changes.
                this.RaisePropertyChanged(vm => vm.StepInfo);
                this.RaisePropertyChanged(vm => vm.FirstStep);
            }
        }

        /// <summary>
        /// Получить список имен выбранных допустимых каналов.
        /// </summary>
        private List<string> ChannelsList => SelectedChannels == null || !SelectedChannels.Any()
            ? CalibrationTreeSelector.GetChannelsList(SelectedSensor, SelectedChannel)
            : SelectedChannels;

        /// <summary>
        /// Получить директорию выбранного канала.
        /// </summary>
        private Channel CurrentChannel => CalibrationTreeSelector.GetCurrentChannel(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить список установок выбранного канала для настройки.
        /// </summary>
        private List<ChannelSetting> ChannelSettings =>
            CalibrationTreeSelector.GetChannelSettings(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить список установок выбранного канала для инициализации перед калибровкой.
        /// </summary>
        private List<ChannelSetting> ChannelSettingsToInitialize => CalibrationTreeSelector
            .GetChannelSettingsToInitializeForOutputs(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить список калибровочных коэффициентов выбранного канала.
        /// </summary>
        private List<CalibrationCoefficient> CalibrationCoefficients =>
            CalibrationTreeSelector.GetCalibrationCoefficients(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить CalibrationServiceType.
        /// </summary>
        private string CalibrationServiceType => CalibrationTreeSelector.GetCalibrationServiceType();

        /// <summary>
        /// Получить SignalSetting.
        /// </summary>
        private SignalSetting SignalSetting => CalibrationTreeSelector.GetSignalSetting(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить контрольные точки.
        /// </summary>
        private List<CheckPoint> CheckPoints => CalibrationTreeSelector.GetCheckPoints(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить тип алгоритма.
        /// </summary>
        private TypeAlgorithm AlgorithmType => CalibrationTreeSelector.GetTypeAlgorithm(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить тип масштабирования.
        /// </summary>
        private ScalingType ScalingType => CalibrationTreeSelector.GetScalingType(SelectedSensor, CurrentChannelName);

        /// <summary>
        /// Получить класс, предоставляющий сведения для построения дерева проектов в конфигураторе.
        /// </summary>
        private CalibrationTreeSelector CalibrationTreeSelector { get; }

        /// <summary>
        /// Получить выборщик масок для задания выходного сигнала.
        /// </summary>
        private TargetSignalMaskSelector TargetSignalMaskSelector { get; }

        /// <summary>
        /// Конструктор POCO-класса вывода выходных значений сигнала измерений
        /// </summary>
        /// <param name="parentViewModel">родительская view-модель</param>
        /// <param name="restorer">объект для сброса установок в случае отмены</param>
        /// <param name="ioType">тип выброного текущего входного или выходного сигнала/параметра</param>
        /// <param name="selectedSensor">выбранное в интерфейсе дерева представлений состояние компонента - точка дерева</param>
        /// <param name="selectedChannel">имя выбранного канала на вывод</param>
        /// <param name="selectedCalibrationCase">метод градуировки</param>
        protected MeasurementOutputsViewModel(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType,
            Sensor selectedSensor, string selectedChannel, string selectedCalibrationCase)
        {
            ParentViewModel = parentViewModel;
            Restorer = restorer;
            // Marks calibration as running as soon as the step is built. Cancel clears the flag
            // again.
            ParentViewModel.CalibratorInProgress = true;

            Device = ParentViewModel.Model.Device;
            IoType = ioType;
            CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, ioType);
            TargetSignalMaskSelector = new TargetSignalMaskSelector(Device.CalibrationTree, ioType);
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            SelectedCalibrationCase = selectedCalibrationCase;

            TargetSignal = new TargetSignal();
            // The first channel of ChannelsList becomes current. If the list is empty, the name is
            // null.
            CurrentChannelName = ChannelsList.FirstOrDefault();
        }

        /// <summary>
        /// Асинхронно конструирует объект класса.
        /// </summary>
        /// <param name="parentViewModel">родительская view-модель</param>
        /// <param name="restorer">объект для сброса установок в случае отмены</param>
        /// <param name="ioType">тип выброного текущего входного или выходного сигнала/параметра</param>
        /// <param name="selectedSensor">выбранное в интерфейсе дерева представлений состояние компонента - точка дерева</param>
        /// <param name="selectedChannel">имя выбранного канала на вывод</param>
        /// <param name="selectedCalibrationCase">метод градуировки</param>
        /// <returns></returns>
        public static Task<MeasurementOutputsViewModel> CreateAsync(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel,
            string selectedCalibrationCase)
        {
            // ViewModelSource.Create builds the DevExpress POCO proxy that raises change
            // notifications for virtual properties. Initialize runs on that proxy, so changes to
            // the button states reach the view.
            return ViewModelSource.Create(() => new MeasurementOutputsViewModel(parentViewModel, restorer, ioType, selectedSensor, selectedChannel, selectedCalibrationCase)).Initialize();
        }

        /// <summary>
        /// Конструктор POCO-класса вывода выходных значений сигнала измерений, если каналов допустимо выбрать больше, чем один.
        /// </summary>
        /// <param name="parentViewModel">родительская view-модель</param>
        /// <param name="restorer">объект для сброса установок в случае отмены</param>
        /// <param name="ioType">тип выброного текущего входного или выходного сигнала/параметра</param>
        /// <param name="selectedSensor">выбранное в интерфейсе дерева представлений состояние компонента - точка дерева</param>
        /// <param name="selectedChannel">имя выбранного канала на вывод</param>
        /// <param name="selectedChannels">список выбранных каналов на вывод</param>
        /// <param name="selectedCalibrationCase">метод градуировки</param>
        protected MeasurementOutputsViewModel(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType,
            Sensor selectedSensor, string selectedChannel, List<string> selectedChannels, string selectedCalibrationCase)
        {
            ParentViewModel = parentViewModel;
            Restorer = restorer;
            ParentViewModel.CalibratorInProgress = true;

            Device = ParentViewModel.Model.Device;
            IoType = ioType;
            CalibrationTreeSelector = new CalibrationTreeSelector(Device.CalibrationTree, ioType);
            TargetSignalMaskSelector = new TargetSignalMaskSelector(Device.CalibrationTree, ioType);
            SelectedSensor = selectedSensor;
            SelectedChannel = selectedChannel;
            SelectedChannels = selectedChannels;
            SelectedCalibrationCase = selectedCalibrationCase;

            TargetSignal = new TargetSignal();
            // The first entry of the explicit list becomes current when that list is non-empty.
            // Otherwise the first channel from the tree is used.
            CurrentChannelName = ChannelsList.FirstOrDefault();
        }

        /// <summary>
        /// Асинхронно конструирует объект класса, если каналов допустимо выбрать больше, чем один.
        /// </summary>
        /// <param name="parentViewModel">родительская view-модель</param>
        /// <param name="restorer">объект для сброса установок в случае отмены</param>
        /// <param name="ioType">тип выброного текущего входного или выходного сигнала/параметра</param>
        /// <param name="selectedSensor">выбранное в интерфейсе дерева представлений состояние компонента - точка дерева</param>
        /// <param name="selectedChannel">имя выбранного канала на вывод</param>
        /// <param name="selectedChannels">список выбранных каналов на вывод</param>
        /// <param name="selectedCalibrationCase">метод градуировки</param>
        /// <returns></returns>
        public static Task<MeasurementOutputsViewModel> CreateAsync(MainWindowViewModel parentViewModel, Restorer restorer, IOType ioType, Sensor selectedSensor, string selectedChannel,
            List<string> selectedChannels, string selectedCalibrationCase)
        {
            // Same as the single-channel factory, but with an explicit channel list that takes
            // precedence over the tree lookup.
            return ViewModelSource.Create(() => new MeasurementOutputsViewModel(parentViewModel, restorer, ioType, selectedSensor,
                selectedChannel, selectedChannels, selectedCalibrationCase)).Initialize();
        }

        private async Task<MeasurementOutputsViewModel> Initialize()
        {
            // Buttons stay disabled while device settings are backed up, initialized and the first
            // signal is set; a channel that could not be prepared gets no signal.
            DisableUI();
            if (!await PrepareChannelForCalibration())
            {
                Cancel();
            }
            else if (!await InitializeSignal())
            {
                Cancel();
            }
            // Buttons are enabled again once preparation and the first signal are done.
            EnableUI();
            return this;
        }

        private async Task<bool> PrepareChannelForCalibration()
        {
            // Backup must run before initialization so the restorer holds the device's original
            // settings and coefficients.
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

        private async Task<bool> InitializeSignal()
        {
            if (!await SetSignalOnChannel())
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Переходит на следующий шаг, если нет выбранных точек на калибровку - постранично. При этом есть некоторые логические условия и отдельная логика для TCJ. Выполняет команды по переходу между страницами и их инициализации
        /// </summary>
        public async void Next()
        {
            // Buttons stay disabled until the device work for this press has finished.
            DisableUI();

            var wereAllPointsCalibrated = false;
            var isNextChannelExist = false;
            // Runs synchronously and records the entered value for the current point before
            // deciding whether another point or channel follows.
            if (!StartCalibration())
            {
                Cancel();
                return;
            }
            // On the last point of a channel, coefficients are calculated from all recorded values
            // before the wizard switches channel or shows results.
            if (!IsNextCalibrationPointExist())
            {
                wereAllPointsCalibrated = true;
                if (!await CalculateCoefficientsOnChannel())
                {
                    Cancel();
                    return;
                }
                if (IsNextChannelExist())
                {
                    // Moves to the channel that follows the current one in ChannelsList.
                    // IsNextChannelExist has already ruled out the last entry. For channels [A, B,
                    // C] with B current, FindIndex gives 1, so C (index 2) becomes current.
                    CurrentChannelName = ChannelsList[ChannelsList.FindIndex(item => item == CurrentChannelName) + 1];
                    isNextChannelExist = true;
                    // A new channel is backed up and initialized before its first signal is set,
                    // just as the first channel is in Initialize.
                    if (!await PrepareChannelForCalibration())
                    {
                        Cancel();
                        return;
                    }
                }
                // The index resets only after CurrentChannelName has changed.
                // CurrentCalibrationPoint, StepInfo and FirstStep then read the point list of the
                // new channel, starting at its first point.
                CurrentCalibrationPointIndex = 0;
            }
            else
            {
                CurrentCalibrationPointIndex++;
            }

            // Results are shown only when the last point of the last channel has been recorded. In
            // every other case the signal for the new point is sent to the device.
            if (wereAllPointsCalibrated && !isNextChannelExist)
            {
                // The results step receives the same restorer, so the device can still be rolled
                // back from there.
                ParentViewModel.CalibrationStepContentControl = CalibrationResultsViewModel.Create(ParentViewModel, Restorer, IoType, SelectedSensor, SelectedChannel, SelectedCalibrationCase);
            }
            else
            {
                if (!await InitializeSignal())
                {
                    Cancel();
                }
                // Clears the entered value so the next point starts at 0 rather than with the
                // previous measurement.
                TargetSignal.Value = 0;
                EnableUI();
            }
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
        /// Выполнение команды по отмене результатов выбора данной страницы (с восстановлением информации о калибровке в приборе) и переход на предыдущую страницу
        /// </summary>
        public async void Cancel()
        {
            // Вызов метода сброса изменений в каналах
            await Restore();

            // Переход обратно на выбор компонентов 
            ParentViewModel.CalibratorInProgress = false;
            // Returns to the component selection page.
            ParentViewModel.CalibrationStepContentControl = ParentViewModel.SettingsViewModel;
        }

        /// <summary>
        /// Отмена внесенных изменений в информацию о калибровке при переходе в режим просмотра.
        /// </summary>
        /// <returns></returns>
        private async Task Restore()
        {
            await Restorer.Restore();
        }

        private bool IsNextChannelExist()
        {
            // True while the current channel is not the last entry of ChannelsList. With three
            // channels, index 2 gives false, and the wizard moves on to the results.
            return ChannelsList.FindIndex(item => item == CurrentChannelName) != ChannelsList.Count - 1;
        }

        private bool IsNextCalibrationPointExist()
        {
            // Checks whether the current point is the last entry of the channel's calibration
            // point list. With a single point, the first Next goes straight to coefficient
            // calculation.
            return CurrentCalibrationPoint != CurrentChannel.CalibrationAlgorithm.CalibrationPoints[CurrentChannel.CalibrationAlgorithm.CalibrationPoints.Count - 1];
        }

        private bool StartCalibration()
        {
            if (!GetYValue())
            {
                return false;
            }
            if (!GetXValue())
            {
                return false;
            }
            return true;
        }

        private async Task<bool> BackupChannel()
        {
            var calibrationBackuper = new CalibrationBackuper(Device, CurrentChannelName, CalibrationServiceType);
            try
            {
                await calibrationBackuper.BackupChannelSettings(ChannelSettings);
                // Only the coefficient backup reports failure through its result. A settings
                // backup failure surfaces as an exception and is caught below.
                return await calibrationBackuper.BackupCalibrationCoefficients(CalibrationCoefficients);
            }
            catch (Exception)
            {
                await ShowErrorNotification();
                return false;
            }
        }

        private async Task<bool> InitializeChannel()
        {
            var calibrationInitializer = new CalibrationInitializer(Device, CurrentChannelName, CalibrationServiceType);
            try
            {
                // Settings and coefficients are initialized in separate try blocks so each failure
                // shows the notification and stops before the next write.
                await calibrationInitializer.InitializeChannelSettings(ChannelSettingsToInitialize);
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

        private bool GetYValue()
        {
            return true;
        }

        private bool GetXValue()
        {
            // Stores the value typed into TargetSignal in the coefficient entry with the same
            // index as the current point. The coefficient list is therefore addressed by
            // calibration point index: point 0 fills entry 0, point 1 fills entry 1, and so on.
            CalibrationCoefficients[CurrentCalibrationPointIndex].XValue = TargetSignal.Value;
            return true;
        }

        private async Task<bool> SetSignalOnChannel()
        {
            var signalMeasurer = new CalibrationSignalMeasurer(Device, SelectedSensor, CurrentChannelName, IoType);
            // Sets the output signal on the device for the current point, using that point's index
            // into the coefficient list and the channel's scaling type.
            return await signalMeasurer.SetSignal(SignalSetting, CalibrationCoefficients, CurrentCalibrationPointIndex, CurrentCalibrationPoint, ScalingType);
        }

        private async Task<bool> CalculateCoefficientsOnChannel()
        {
            // The algorithm type is read from the calibration tree for the current channel, so
            // each channel may use its own calculation.
            var calibrationCalculator = new CalibrationCalculator(CurrentChannelName, AlgorithmType);
            if (!calibrationCalculator.CalculateCoefficients(CalibrationCoefficients, CheckPoints))
            {
                ParentViewModel.
                    NotificationService.
                    CreateCustomNotification(new NotificationViewModel(Resources.NotificationCalculationErrorTitle,
                        Resources.NotificationCalculationErrorMessage, false)).ShowAsync();
                // On a calculation failure, this channel's settings and coefficients are written
                // back from the backup kept by CalibrationRestorer.
                var calibrationRestorer = new CalibrationRestorer(Device, CurrentChannelName, CalibrationServiceType);
                await calibrationRestorer.RestoreChannelSettings(ChannelSettings);
                await calibrationRestorer.RestoreCalibrationCoefficients(CalibrationCoefficients);
                return false;
            }
            return true;
        }

        private async Task ShowErrorNotification()
        {
            ParentViewModel.
                NotificationService.
                CreateCustomNotification(new NotificationViewModel(Resources.NotificationInitializeErrorTitle,
                    Resources.NotificationInitializeErrorMessage, false)).ShowAsync();
        }
    }
}
