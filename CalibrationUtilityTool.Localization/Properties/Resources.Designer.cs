namespace CalibrationUtilityTool.Localization.Properties {
    /// <summary>
    ///   Класс ресурса со строгой типизацией для поиска локализованных строк и пр.
    /// </summary>
    // Этот класс создан автоматически классом StronglyTypedResourceBuilder
    // с помощью такого средства, как ResGen или Visual Studio.
    // Чтобы добавить или удалить член, измените файл .ResX и снова запустите ResGen
    // с параметром /str или перестройте свой проект VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Возврат кэшированного экземпляра ResourceManager, использованного этим классом.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("CalibrationUtilityTool.Localization.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Перезаписывает свойство CurrentUICulture текущего потока для всех
        ///   обращений к ресурсу с помощью этого класса ресурса со строгой типизацией.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной A.
        /// </summary>
        public static string A {
            get {
                return ResourceManager.GetString("A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Информация о программе.
        /// </summary>
        public static string AboutTooltip {
            get {
                return ResourceManager.GetString("AboutTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной О программе.
        /// </summary>
        public static string AboutTxt {
            get {
                return ResourceManager.GetString("AboutTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Адрес: {0}.
        /// </summary>
        public static string Address {
            get {
                return ResourceManager.GetString("Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Адрес:.
        /// </summary>
        public static string AddressTxt {
            get {
                return ResourceManager.GetString("AddressTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Все каналы.
        /// </summary>
        public static string AllChannels {
            get {
                return ResourceManager.GetString("AllChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Применить.
        /// </summary>
        public static string ApplayTxt {
            get {
                return ResourceManager.GetString("ApplayTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Внутренняя ошибка программного обеспечения.
        /// </summary>
        public static string ApplicationUnknownError {
            get {
                return ResourceManager.GetString("ApplicationUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Применение коэффициентов.
        /// </summary>
        public static string ApplyingCoefficientsProcessTitle {
            get {
                return ResourceManager.GetString("ApplyingCoefficientsProcessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Применение коэффициентов. Осталось {0} с.
        /// </summary>
        public static string ApplyingCoefficientsProcessTxt {
            get {
                return ResourceManager.GetString("ApplyingCoefficientsProcessTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Всего доступно:.
        /// </summary>
        public static string AvailableAdjustmentContainersMessage {
            get {
                return ResourceManager.GetString("AvailableAdjustmentContainersMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Начинает процедуру калибровки прибора..
        /// </summary>
        public static string BeginCalibrationTooltip {
            get {
                return ResourceManager.GetString("BeginCalibrationTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибровать.
        /// </summary>
        public static string BeginCalibrationTxt {
            get {
                return ResourceManager.GetString("BeginCalibrationTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось сохранить калибровочные коэффициенты {0} канала {1}.
        /// </summary>
        public static string CalibrationCoefficientsBackupError {
            get {
                return ResourceManager.GetString("CalibrationCoefficientsBackupError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось записать калибровочные коэффициенты {0} канала {1}.
        /// </summary>
        public static string CalibrationCoefficientsInitializeError {
            get {
                return ResourceManager.GetString("CalibrationCoefficientsInitializeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Завершить калибровку?.
        /// </summary>
        public static string CalibrationManualFinishQuestion {
            get {
                return ResourceManager.GetString("CalibrationManualFinishQuestion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибровка.
        /// </summary>
        public static string CalibrationPageTxt {
            get {
                return ResourceManager.GetString("CalibrationPageTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной {0}. {1} {2} ({3}).
        /// </summary>
        public static string CalibrationPointRow {
            get {
                return ResourceManager.GetString("CalibrationPointRow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Нажмите «{0}», чтобы записать коэффициенты в прибор.
        /// </summary>
        public static string CalibrationResults_ActionToDo {
            get {
                return ResourceManager.GetString("CalibrationResults_ActionToDo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Датчик: {0}.
        /// </summary>
        public static string CalibrationResults_Sensor {
            get {
                return ResourceManager.GetString("CalibrationResults_Sensor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибровка точки выполнена успешно.
        /// </summary>
        public static string CalibrationSuccessNotification {
            get {
                return ResourceManager.GetString("CalibrationSuccessNotification", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибратор:.
        /// </summary>
        public static string CalibratorSelectorCaseTxt {
            get {
                return ResourceManager.GetString("CalibratorSelectorCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибратор:.
        /// </summary>
        public static string CalibratorSelectorContainerTxt {
            get {
                return ResourceManager.GetString("CalibratorSelectorContainerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Отмена.
        /// </summary>
        public static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Применить.
        /// </summary>
        public static string CaseManagerApplayActionTxt {
            get {
                return ResourceManager.GetString("CaseManagerApplayActionTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Отменить.
        /// </summary>
        public static string CaseManagerCancelActionTxt {
            get {
                return ResourceManager.GetString("CaseManagerCancelActionTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Отменить.
        /// </summary>
        public static string CaseManagerCancelBtnTxt {
            get {
                return ResourceManager.GetString("CaseManagerCancelBtnTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Содержимое кейса.
        /// </summary>
        public static string CaseManagerCaseContentTxt {
            get {
                return ResourceManager.GetString("CaseManagerCaseContentTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Название.
        /// </summary>
        public static string CaseManagerCaseNameColumnTxt {
            get {
                return ResourceManager.GetString("CaseManagerCaseNameColumnTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Название кейса:.
        /// </summary>
        public static string CaseManagerCaseNameTxt {
            get {
                return ResourceManager.GetString("CaseManagerCaseNameTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Объект.
        /// </summary>
        public static string CaseManagerCaseObjectColumnTxt {
            get {
                return ResourceManager.GetString("CaseManagerCaseObjectColumnTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Тип кейса.
        /// </summary>
        public static string CaseManagerCaseTypeColumnTxt {
            get {
                return ResourceManager.GetString("CaseManagerCaseTypeColumnTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Контейнер:.
        /// </summary>
        public static string CaseManagerContainerTxt {
            get {
                return ResourceManager.GetString("CaseManagerContainerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Создать кейс по значениям контейнера.
        /// </summary>
        public static string CaseManagerCreateCaseFromTooltip {
            get {
                return ResourceManager.GetString("CaseManagerCreateCaseFromTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Создать кейс из...
        /// </summary>
        public static string CaseManagerCreateCaseFromTxt {
            get {
                return ResourceManager.GetString("CaseManagerCreateCaseFromTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Создать пустой кейс. Пустой кейс не содержит адресов.
        /// </summary>
        public static string CaseManagerCreateCaseTooltip {
            get {
                return ResourceManager.GetString("CaseManagerCreateCaseTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Создать пустой кейс.
        /// </summary>
        public static string CaseManagerCreateCaseTxt {
            get {
                return ResourceManager.GetString("CaseManagerCreateCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Кейс будет удален безвозвратно.
        ///Вы хотите продолжить?.
        /// </summary>
        public static string CaseManagerDeleteCaseTitleMsg {
            get {
                return ResourceManager.GetString("CaseManagerDeleteCaseTitleMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Удалить выделенный кейс.
        /// </summary>
        public static string CaseManagerDeleteCaseTooltip {
            get {
                return ResourceManager.GetString("CaseManagerDeleteCaseTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Удалить.
        /// </summary>
        public static string CaseManagerDeleteCaseTxt {
            get {
                return ResourceManager.GetString("CaseManagerDeleteCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Удалить кейс.
        /// </summary>
        public static string CaseManagerDeleteCaseTxtMsg {
            get {
                return ResourceManager.GetString("CaseManagerDeleteCaseTxtMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Имя.
        /// </summary>
        public static string CaseManagerDeviceNameTxt {
            get {
                return ResourceManager.GetString("CaseManagerDeviceNameTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Протокол.
        /// </summary>
        public static string CaseManagerDeviceProtocolTxt {
            get {
                return ResourceManager.GetString("CaseManagerDeviceProtocolTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Прибор:.
        /// </summary>
        public static string CaseManagerDeviceTxt {
            get {
                return ResourceManager.GetString("CaseManagerDeviceTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Редактировать кейс.
        /// </summary>
        public static string CaseManagerEditCaseTooltip {
            get {
                return ResourceManager.GetString("CaseManagerEditCaseTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Редактировать.
        /// </summary>
        public static string CaseManagerEditCaseTxt {
            get {
                return ResourceManager.GetString("CaseManagerEditCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Экспортировать выделенный кейс.
        /// </summary>
        public static string CaseManagerExportCaseTooltip {
            get {
                return ResourceManager.GetString("CaseManagerExportCaseTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Экспортировать.
        /// </summary>
        public static string CaseManagerExportCaseTxt {
            get {
                return ResourceManager.GetString("CaseManagerExportCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Контейнер.
        /// </summary>
        public static string CaseManagerGridContainerTxt {
            get {
                return ResourceManager.GetString("CaseManagerGridContainerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Прибор.
        /// </summary>
        public static string CaseManagerGridDeviceTxt {
            get {
                return ResourceManager.GetString("CaseManagerGridDeviceTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Пользовательский.
        /// </summary>
        public static string CaseManagerGridScenarioCustomTxt {
            get {
                return ResourceManager.GetString("CaseManagerGridScenarioCustomTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Стандартный.
        /// </summary>
        public static string CaseManagerGridScenarioStandartTxt {
            get {
                return ResourceManager.GetString("CaseManagerGridScenarioStandartTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Импортировать кейс.
        /// </summary>
        public static string CaseManagerImportCaseTooltip {
            get {
                return ResourceManager.GetString("CaseManagerImportCaseTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Импортировать.
        /// </summary>
        public static string CaseManagerImportCaseTxt {
            get {
                return ResourceManager.GetString("CaseManagerImportCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Последний выделеный кейс:.
        /// </summary>
        public static string CaseManagerLastHoupCaseNameTxt {
            get {
                return ResourceManager.GetString("CaseManagerLastHoupCaseNameTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной №.
        /// </summary>
        public static string CaseManagerNumberColumnTxt {
            get {
                return ResourceManager.GetString("CaseManagerNumberColumnTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Неизвестен.
        /// </summary>
        public static string CaseManagerProtocolDefault {
            get {
                return ResourceManager.GetString("CaseManagerProtocolDefault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Сохранить.
        /// </summary>
        public static string CaseManagerSaveBtnTxt {
            get {
                return ResourceManager.GetString("CaseManagerSaveBtnTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Показать все кейсы.
        /// </summary>
        public static string CaseManagerShowAllCasesTxt {
            get {
                return ResourceManager.GetString("CaseManagerShowAllCasesTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не указан.
        /// </summary>
        public static string CaseManagerUnknownСontainerNameTxt {
            get {
                return ResourceManager.GetString("CaseManagerUnknownСontainerNameTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Каналы.
        /// </summary>
        public static string Channels {
            get {
                return ResourceManager.GetString("Channels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Количество каналов: {0}.
        /// </summary>
        public static string ChannelsCount {
            get {
                return ResourceManager.GetString("ChannelsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось сохранить настройки канала {0}.
        /// </summary>
        public static string ChannelSettingsBackupError {
            get {
                return ResourceManager.GetString("ChannelSettingsBackupError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Канал:.
        /// </summary>
        public static string ChannelTxt {
            get {
                return ResourceManager.GetString("ChannelTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Значение коэффициента выходит за допускаемую погрешность {0} (канал {1}).
        /// </summary>
        public static string CoefficientErrorToolTip {
            get {
                return ResourceManager.GetString("CoefficientErrorToolTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Коэффициент {0}.
        /// </summary>
        public static string CoefficientTxt {
            get {
                return ResourceManager.GetString("CoefficientTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Параметры взаимодействия с вычислителем.
        /// </summary>
        public static string CommunicationSetupTooltip {
            get {
                return ResourceManager.GetString("CommunicationSetupTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Параметры Установки связи.
        /// </summary>
        public static string CommunicationSetupTxt {
            get {
                return ResourceManager.GetString("CommunicationSetupTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной На адаптере отсутствует настроечная программа.
        /// </summary>
        public static string ConfigurationProtocol_AdditionalInfoNoProgramOnDevice {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_AdditionalInfoNoProgramOnDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Неверный пароль калибровщика.
        /// </summary>
        public static string ConfigurationProtocol_AdditionalInfoPasswordRequired {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_AdditionalInfoPasswordRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Устройство имеет прошивку с неподдерживаемой версией протокола настройки.
        /// </summary>
        public static string ConfigurationProtocol_AdditionalInfoProtocolVersionNotSupported {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_AdditionalInfoProtocolVersionNotSupported", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Модбас-адрес.
        /// </summary>
        public static string ConfigurationProtocol_Address {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_Address", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Модбас адрес должен быть таким же как длина адреса.
        /// </summary>
        public static string ConfigurationProtocol_AddressLength {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_AddressLength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Внутренняя ошибка калибровщика.
        /// </summary>
        public static string ConfigurationProtocol_AdjusterUnknownError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_AdjusterUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Архив калибровки устройства не найден.
        /// </summary>
        public static string ConfigurationProtocol_ArchiveWasNotFound {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_ArchiveWasNotFound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка преобразования: .
        /// </summary>
        public static string ConfigurationProtocol_ConvertingError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_ConvertingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Прибор имеет прошивку с ошибкой контрольной суммы.
        /// </summary>
        public static string ConfigurationProtocol_CrcCheckError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_CrcCheckError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Информационные биты.
        /// </summary>
        public static string ConfigurationProtocol_DataBits {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DataBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Дата и время.
        /// </summary>
        public static string ConfigurationProtocol_DateTimeValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DateTimeValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Дата.
        /// </summary>
        public static string ConfigurationProtocol_DateValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DateValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Нет ответа от калибратора.
        /// </summary>
        public static string ConfigurationProtocol_DeviceDisconnectedError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DeviceDisconnectedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Заводской ID.
        /// </summary>
        public static string ConfigurationProtocol_DeviceFactoryIdParameterName {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DeviceFactoryIdParameterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Имя устройства.
        /// </summary>
        public static string ConfigurationProtocol_DeviceNameParameterName {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DeviceNameParameterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось прочитать файл от прибора.
        /// </summary>
        public static string ConfigurationProtocol_DeviceReadCalibrFile {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DeviceReadCalibrFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Устройство не поддерживает структуру калибровки.
        /// </summary>
        public static string ConfigurationProtocol_DeviceVersionNotSupportedError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DeviceVersionNotSupportedError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Версия прибора.
        /// </summary>
        public static string ConfigurationProtocol_DeviceVersionParameterName {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_DeviceVersionParameterName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Перечисление.
        /// </summary>
        public static string ConfigurationProtocol_EnumValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_EnumValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Четный.
        /// </summary>
        public static string ConfigurationProtocol_EvenParity {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_EvenParity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Число фиксированной точности.
        /// </summary>
        public static string ConfigurationProtocol_FixPointValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_FixPointValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Число с плавающей точкой.
        /// </summary>
        public static string ConfigurationProtocol_FloatValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_FloatValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ip адрес.
        /// </summary>
        public static string ConfigurationProtocol_IpAddress {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_IpAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Tcp порт.
        /// </summary>
        public static string ConfigurationProtocol_IpPort {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_IpPort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Параметр для {0} должен содержать значения в диапозоне от 0 до 255 и разделены точкой. Пример 127.0.0.1.
        /// </summary>
        public static string ConfigurationProtocol_IpValueError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_IpValueError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось скачать файл.
        /// </summary>
        public static string ConfigurationProtocol_LogCalibDownloadError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_LogCalibDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось получить структуру дерева для устройства..
        /// </summary>
        public static string ConfigurationProtocol_LogConfigurationTreeConstructionError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_LogConfigurationTreeConstructionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось скачать настроечную программу со спец.функции.
        /// </summary>
        public static string ConfigurationProtocol_LogCurrentPrgDownloadError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_LogCurrentPrgDownloadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Маркер.
        /// </summary>
        public static string ConfigurationProtocol_MarkerParity {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_MarkerParity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Modbus Rtu.
        /// </summary>
        public static string ConfigurationProtocol_ModbusRtu {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_ModbusRtu", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Modbus Tcp.
        /// </summary>
        public static string ConfigurationProtocol_ModbusTcp {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_ModbusTcp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Отсутствует.
        /// </summary>
        public static string ConfigurationProtocol_NoParity {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_NoParity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Нечетный.
        /// </summary>
        public static string ConfigurationProtocol_OddParity {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_OddParity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Параметр.
        /// </summary>
        public static string ConfigurationProtocol_Parameter {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_Parameter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Четность.
        /// </summary>
        public static string ConfigurationProtocol_Parity {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_Parity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Протокол.
        /// </summary>
        public static string ConfigurationProtocol_Protocol {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_Protocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Знаковое число.
        /// </summary>
        public static string ConfigurationProtocol_SignedValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_SignedValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Космос.
        /// </summary>
        public static string ConfigurationProtocol_SpaceParity {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_SpaceParity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Скорость.
        /// </summary>
        public static string ConfigurationProtocol_Speed {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_Speed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Стоп биты.
        /// </summary>
        public static string ConfigurationProtocol_StopBits {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_StopBits", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Строка.
        /// </summary>
        public static string ConfigurationProtocol_StringValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_StringValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Время.
        /// </summary>
        public static string ConfigurationProtocol_TimeValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_TimeValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка разбора структуры прибора..
        /// </summary>
        public static string ConfigurationProtocol_TreeDeserializationError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_TreeDeserializationError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Неверные параметры дерева деаериализации.
        /// </summary>
        public static string ConfigurationProtocol_TreeOptionsError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_TreeOptionsError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Внутренняя ошибка взаимодействия с устройством.
        /// </summary>
        public static string ConfigurationProtocol_UnknownError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_UnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Беззнаковое число.
        /// </summary>
        public static string ConfigurationProtocol_UnsignedValueType {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_UnsignedValueType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Соединение разорвано.
        /// </summary>
        public static string ConfigurationProtocol_WriteParamsDisconnectError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_WriteParamsDisconnectError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не запущен драйвер калибровки, либо отсутствует ответ.
        /// </summary>
        public static string ConfigurationProtocol_WriteParamsTimeoutError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_WriteParamsTimeoutError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Внутренняя ошибка записи.
        /// </summary>
        public static string ConfigurationProtocol_WriteUnknownError {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_WriteUnknownError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Некорректный адрес устройства.
        /// </summary>
        public static string ConfigurationProtocol_WrongAddress {
            get {
                return ResourceManager.GetString("ConfigurationProtocol_WrongAddress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Соединение.
        /// </summary>
        public static string ConnectionPageTxt {
            get {
                return ResourceManager.GetString("ConnectionPageTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Откроет диалоговое окно выбора параметров подключения.
        /// </summary>
        public static string ConnectionTooltip {
            get {
                return ResourceManager.GetString("ConnectionTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подключение.
        /// </summary>
        public static string ConnectionTxt {
            get {
                return ResourceManager.GetString("ConnectionTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Точка {0} {1}, канал {2}.
        /// </summary>
        public static string CurrentCalibrationInfo {
            get {
                return ResourceManager.GetString("CurrentCalibrationInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Датчик: {0}, канал: {1}.
        /// </summary>
        public static string CurrentSensorChannelInfoTxt {
            get {
                return ResourceManager.GetString("CurrentSensorChannelInfoTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Адрес.
        /// </summary>
        public static string DeviceAddressInfoTxt {
            get {
                return ResourceManager.GetString("DeviceAddressInfoTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не найден файл XML с настройками коэффициентов элемента устройства.
        /// </summary>
        public static string DeviceFileCoefficientNotFoundError {
            get {
                return ResourceManager.GetString("DeviceFileCoefficientNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Идентификатор: {0}.
        /// </summary>
        public static string DeviceId {
            get {
                return ResourceManager.GetString("DeviceId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Имя устройства не совпадает с именем его архива калибровки..
        /// </summary>
        public static string DeviceMetaDataNameErrorTxt {
            get {
                return ResourceManager.GetString("DeviceMetaDataNameErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Во время операции сброса колибровки произошла ошибка..
        /// </summary>
        public static string DeviceRestoreCoefficientError {
            get {
                return ResourceManager.GetString("DeviceRestoreCoefficientError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Операция сброса колибровки успешно завершена..
        /// </summary>
        public static string DeviceRestoreCoefficientSuccess {
            get {
                return ResourceManager.GetString("DeviceRestoreCoefficientSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Во время операции сохранения колибровки произошла ошибка..
        /// </summary>
        public static string DeviceSaveCoefficientError {
            get {
                return ResourceManager.GetString("DeviceSaveCoefficientError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Адрес калибратора.
        /// </summary>
        public static string DeviceTxt {
            get {
                return ResourceManager.GetString("DeviceTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Завершает процедуру калибровки прибора.
        /// </summary>
        public static string EndCalibrationTooltip {
            get {
                return ResourceManager.GetString("EndCalibrationTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Завершить.
        /// </summary>
        public static string EndCalibrationTxt {
            get {
                return ResourceManager.GetString("EndCalibrationTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка.
        /// </summary>
        public static string Error {
            get {
                return ResourceManager.GetString("Error", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Выберите файл кейса.
        /// </summary>
        public static string ExportDialogTitle {
            get {
                return ResourceManager.GetString("ExportDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Файл не найден!.
        /// </summary>
        public static string FileNotFoundError {
            get {
                return ResourceManager.GetString("FileNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Завершить.
        /// </summary>
        public static string Finish {
            get {
                return ResourceManager.GetString("Finish", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подайте на вход канала {0} сигнал {1} {2} и введите значение, измеренное средством измерения.
        /// </summary>
        public static string FirstStepMeasuringSignalInputsCaseTxt {
            get {
                return ResourceManager.GetString("FirstStepMeasuringSignalInputsCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Измерьте сигнал на выходе канала {0} ({1} {2}) и введите измеренное значение.
        /// </summary>
        public static string FirstStepMeasuringSignalOutputsCaseTxt {
            get {
                return ResourceManager.GetString("FirstStepMeasuringSignalOutputsCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подайте на вход канала {0} эталонный сигнал {1} {2}.
        /// </summary>
        public static string FirstStepReferenceSignalCaseTxt {
            get {
                return ResourceManager.GetString("FirstStepReferenceSignalCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подключите к каналу {0} сопротивление {1} {2} и введите значение, измеренное средством измерения.
        /// </summary>
        public static string FirstStepRMeasuringSignalCaseTxt {
            get {
                return ResourceManager.GetString("FirstStepRMeasuringSignalCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подключите к каналу {0} эталонное сопротивление {1} {2}.
        /// </summary>
        public static string FirstStepRReferenceSignalCaseTxt {
            get {
                return ResourceManager.GetString("FirstStepRReferenceSignalCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подключите к каналу {0} эталонный термометр.
        /// </summary>
        public static string FirstStepTCJReferenceSignalCaseTxt {
            get {
                return ResourceManager.GetString("FirstStepTCJReferenceSignalCaseTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Переключает на вкладку работы с настройкой прибора калибратором.
        /// </summary>
        public static string GotoCalibratorTooltip {
            get {
                return ResourceManager.GetString("GotoCalibratorTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибратор.
        /// </summary>
        public static string GotoCalibratorTxt {
            get {
                return ResourceManager.GetString("GotoCalibratorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Запускает приложение для обновления прошивок..
        /// </summary>
        public static string GotoScriptmanagerTooltip {
            get {
                return ResourceManager.GetString("GotoScriptmanagerTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Обновление.
        /// </summary>
        public static string GotoScriptmanagerTxt {
            get {
                return ResourceManager.GetString("GotoScriptmanagerTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Справка отсутствует.
        /// </summary>
        public static string HelpCantShowTitle {
            get {
                return ResourceManager.GetString("HelpCantShowTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Cправочное руководство на прибор не обнаружено.
        ///Свяжитесь с разработчиком.
        ///([ГЛАВНОЕ МЕНЮ →] Справочное руководство на устройство).
        /// </summary>
        public static string HelpCantShowTxt {
            get {
                return ResourceManager.GetString("HelpCantShowTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Показывает страницу с руководством по работе с калибратором ПКП..
        /// </summary>
        public static string HelpTooltip {
            get {
                return ResourceManager.GetString("HelpTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Справка.
        /// </summary>
        public static string HelpTxt {
            get {
                return ResourceManager.GetString("HelpTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Файлы кейсов|*.cs?|Все файлы|*.*.
        /// </summary>
        public static string ImportDialogFilter {
            get {
                return ResourceManager.GetString("ImportDialogFilter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Выберите кейс.
        /// </summary>
        public static string ImportDialogTitle {
            get {
                return ResourceManager.GetString("ImportDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Введите значение сигнала.
        /// </summary>
        public static string InputSignalTip {
            get {
                return ResourceManager.GetString("InputSignalTip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной mA.
        /// </summary>
        public static string mA {
            get {
                return ResourceManager.GetString("mA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Измеренное значение, {0}.
        /// </summary>
        public static string MeasuredValueTxt {
            get {
                return ResourceManager.GetString("MeasuredValueTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной С измерением сигнала.
        /// </summary>
        public static string MeasuringSignalCase {
            get {
                return ResourceManager.GetString("MeasuringSignalCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Измерение сигнала.
        /// </summary>
        public static string MeasuringSignalProcessTitle {
            get {
                return ResourceManager.GetString("MeasuringSignalProcessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Измерение сигнала. Осталось {0} с.
        /// </summary>
        public static string MeasuringSignalProcessTxt {
            get {
                return ResourceManager.GetString("MeasuringSignalProcessTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной mV.
        /// </summary>
        public static string mV {
            get {
                return ResourceManager.GetString("mV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Эмуляция датчика с интерфейсом Modbus RTU. Смена типа интерфейса на DK..
        /// </summary>
        public static string MxProtocol {
            get {
                return ResourceManager.GetString("MxProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Сетевые настройки.
        /// </summary>
        public static string NetworkSettingsTxt {
            get {
                return ResourceManager.GetString("NetworkSettingsTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Далее.
        /// </summary>
        public static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Архив калибровки устройства повреждён.
        /// </summary>
        public static string NotificationArchiveFileError {
            get {
                return ResourceManager.GetString("NotificationArchiveFileError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось рассчитать калибровочные коэффициенты.
        /// </summary>
        public static string NotificationCalculationErrorMessage {
            get {
                return ResourceManager.GetString("NotificationCalculationErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка расчёта.
        /// </summary>
        public static string NotificationCalculationErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCalculationErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА УДАЛЕНИЯ.
        /// </summary>
        public static string NotificationCaseDeleteErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCaseDeleteErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось удалить данные кейса.
        ///Для подробной информации об ошибке обратитесь к логам.
        ///Описание ошибки записано в папке: .
        /// </summary>
        public static string NotificationCaseDeleteErrorTxt {
            get {
                return ResourceManager.GetString("NotificationCaseDeleteErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной  УСПЕШНОЕ УДАЛЕНИЕ.
        /// </summary>
        public static string NotificationCaseDeleteSuccessTitle {
            get {
                return ResourceManager.GetString("NotificationCaseDeleteSuccessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Данные кейса успешно удалены.
        ///Все зависимые данные корректно деактивируются.
        /// </summary>
        public static string NotificationCaseDeleteSuccessTxt {
            get {
                return ResourceManager.GetString("NotificationCaseDeleteSuccessTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА ЭКСПОРТА.
        /// </summary>
        public static string NotificationCaseExportErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCaseExportErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось успешно экспортировать кейс.
        ///Для подробной информации об ошибке обратитесь к логам.
        ///Описание ошибки записано в папке: .
        /// </summary>
        public static string NotificationCaseExportErrorTxt {
            get {
                return ResourceManager.GetString("NotificationCaseExportErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА ИМПОРТА.
        /// </summary>
        public static string NotificationCaseImportErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCaseImportErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось успешно импортировать кейс..
        /// </summary>
        public static string NotificationCaseImportErrorTxt {
            get {
                return ResourceManager.GetString("NotificationCaseImportErrorTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА ЗАГРУЗКИ КЕЙСА.
        /// </summary>
        public static string NotificationCaseLoadErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCaseLoadErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось успешно загрузить данные из файла кейса.
        ///Подробное описание ошибки записано в папку:.
        /// </summary>
        public static string NotificationCaseLoadExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationCaseLoadExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной  ОШИБКА ПЛАГИНА.
        /// </summary>
        public static string NotificationCasePluginErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCasePluginErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось загрузить плагин (файл: CalibrationUtilityTool.Case.dll).
        ///Кейсы будут недоступны.
        /// </summary>
        public static string NotificationCasePluginLoadedText {
            get {
                return ResourceManager.GetString("NotificationCasePluginLoadedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной  ОШИБКА ПЛАГИНА.
        /// </summary>
        public static string NotificationCasePluginToolErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCasePluginToolErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА СОХРАНЕНИЯ КЕЙСА.
        /// </summary>
        public static string NotificationCaseSaveErrorTitle {
            get {
                return ResourceManager.GetString("NotificationCaseSaveErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось успешно сохранить кейс на сервер.
        ///Подробное описание ошибки записано в папку: .
        /// </summary>
        public static string NotificationCaseSaveExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationCaseSaveExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА ВЫЗОВА НАСТРОЕЧНОЙ ПРОГРАММЫ.
        /// </summary>
        public static string NotificationConfigurationCallErrorTitle {
            get {
                return ResourceManager.GetString("NotificationConfigurationCallErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Параметры запуска настроечной программы не совпадают с конфигурацией контейнера..
        /// </summary>
        public static string NotificationConfigurationCallParamsMismatchMessage {
            get {
                return ResourceManager.GetString("NotificationConfigurationCallParamsMismatchMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной У контейнера отсутствуют параметры запуска настроечной программы.
        ///Пожалуйста, заполните необходимые поля на вкладке «Установка связи».
        /// </summary>
        public static string NotificationConfigurationCallParamsNotFoundMessage {
            get {
                return ResourceManager.GetString("NotificationConfigurationCallParamsNotFoundMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подробное описание ошибки записано в папку: .
        /// </summary>
        public static string NotificationDeviceExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationDeviceExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА ПОЛУЧЕНИЯ ИНФОРМАЦИИ ИЗ УСТРОЙСТВА.
        /// </summary>
        public static string NotificationDeviceInfoErrorTitle {
            get {
                return ResourceManager.GetString("NotificationDeviceInfoErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Нет связи с устройством.
        ///Проверьте подключение..
        /// </summary>
        public static string NotificationDeviceInfoMessage {
            get {
                return ResourceManager.GetString("NotificationDeviceInfoMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной  ИНФОРМАЦИЯ ОБ УСТРОЙСТВЕ.
        /// </summary>
        public static string NotificationDeviceInfoTitle {
            get {
                return ResourceManager.GetString("NotificationDeviceInfoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Устройство не доступно
        ///для работы.
        ///Проверьте
        ///подключение..
        /// </summary>
        public static string NotificationDeviceOfflineMessage {
            get {
                return ResourceManager.GetString("NotificationDeviceOfflineMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Пароль калибратора не верен.
        /// </summary>
        public static string NotificationDevicePasswordErrorMessage {
            get {
                return ResourceManager.GetString("NotificationDevicePasswordErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА АВТОРИЗАЦИИ.
        /// </summary>
        public static string NotificationDevicePasswordErrorTitle {
            get {
                return ResourceManager.GetString("NotificationDevicePasswordErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной РЕЗУЛЬТАТ ОПЕРАЦИИ.
        /// </summary>
        public static string NotificationDeviceRestoreCoefficientTitle {
            get {
                return ResourceManager.GetString("NotificationDeviceRestoreCoefficientTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной РЕЗУЛЬТАТ ОПЕРАЦИИ.
        /// </summary>
        public static string NotificationDeviceSaveCoefficientTitle {
            get {
                return ResourceManager.GetString("NotificationDeviceSaveCoefficientTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка.
        /// </summary>
        public static string NotificationErrorHeader {
            get {
                return ResourceManager.GetString("NotificationErrorHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось подготовить канал к калибровке.
        /// </summary>
        public static string NotificationInitializeErrorMessage {
            get {
                return ResourceManager.GetString("NotificationInitializeErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка подготовки канала.
        /// </summary>
        public static string NotificationInitializeErrorTitle {
            get {
                return ResourceManager.GetString("NotificationInitializeErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подробное описание ошибки записано в папку: .
        /// </summary>
        public static string NotificationPluginLoadExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationPluginLoadExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подробное описание ошибки записано в папку: .
        /// </summary>
        public static string NotificationPluginToolLoadExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationPluginToolLoadExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось записать коэффициенты каналов: {0}.
        /// </summary>
        public static string NotificationSetCoefficientsErrorMessage {
            get {
                return ResourceManager.GetString("NotificationSetCoefficientsErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка записи коэффициентов.
        /// </summary>
        public static string NotificationSetCoefficientsErrorTitle {
            get {
                return ResourceManager.GetString("NotificationSetCoefficientsErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Коэффициенты каналов {0} записаны в прибор {1}.
        /// </summary>
        public static string NotificationSetCoefficientsSuccessMessage {
            get {
                return ResourceManager.GetString("NotificationSetCoefficientsSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Коэффициенты записаны.
        /// </summary>
        public static string NotificationSetCoefficientsSuccessTitle {
            get {
                return ResourceManager.GetString("NotificationSetCoefficientsSuccessTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной ОШИБКА ВЫЗОВА ПРИЛОЖЕНИЯ.
        /// </summary>
        public static string NotificationViewPluginErrorTitle {
            get {
                return ResourceManager.GetString("NotificationViewPluginErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось получить карту производителей либо она пуста.
        ///Подробное описание ошибки записано в папку:.
        /// </summary>
        public static string NotificationViewPluginLoadMapExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationViewPluginLoadMapExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Не удалось получить карту производителей, файл данных отсутствует.
        ///Подробное описание ошибки записано в папку:.
        /// </summary>
        public static string NotificationViewPluginLoadMapNotFoundExceptionMessage {
            get {
                return ResourceManager.GetString("NotificationViewPluginLoadMapNotFoundExceptionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ohm.
        /// </summary>
        public static string Ohm {
            get {
                return ResourceManager.GetString("Ohm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Для каждого канала.
        /// </summary>
        public static string PerChannel {
            get {
                return ResourceManager.GetString("PerChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка калибровки точки {0} {1}, канал {2}.
        /// </summary>
        public static string PointCalibrationErrorTitle {
            get {
                return ResourceManager.GetString("PointCalibrationErrorTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подключите к каналу {0}: {1}.
        /// </summary>
        public static string PointCalibrationFirstStep {
            get {
                return ResourceManager.GetString("PointCalibrationFirstStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Установите на {0} значение {1} {2}.
        /// </summary>
        public static string PointCalibrationMeasurerStep {
            get {
                return ResourceManager.GetString("PointCalibrationMeasurerStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Подключите сопротивление {0} {1}.
        /// </summary>
        public static string PointCalibrationResistorStep {
            get {
                return ResourceManager.GetString("PointCalibrationResistorStep", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибровка завершена. Нажмите «{0}».
        /// </summary>
        public static string PointsCalibrationSuccessMessage {
            get {
                return ResourceManager.GetString("PointsCalibrationSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Параметры протокола.
        /// </summary>
        public static string ProtocolSettingsTxt {
            get {
                return ResourceManager.GetString("ProtocolSettingsTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Протокол:.
        /// </summary>
        public static string ProtocolTxt {
            get {
                return ResourceManager.GetString("ProtocolTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Рекомендуемое оборудование: {0}.
        /// </summary>
        public static string RecommendedEquipment {
            get {
                return ResourceManager.GetString("RecommendedEquipment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной С эталонным сигналом.
        /// </summary>
        public static string ReferenceSignalCase {
            get {
                return ResourceManager.GetString("ReferenceSignalCase", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Повторить.
        /// </summary>
        public static string Repeat {
            get {
                return ResourceManager.GetString("Repeat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Сбрасывает калибровки всех элементов прибора к значениям по умолчанию.
        /// </summary>
        public static string RestoreCalibrationParametersTooltip {
            get {
                return ResourceManager.GetString("RestoreCalibrationParametersTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Сбросить данные калибровки.
        /// </summary>
        public static string RestoreCalibrationParametersTxt {
            get {
                return ResourceManager.GetString("RestoreCalibrationParametersTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Дождитесь установления температуры и нажмите «{0}».
        /// </summary>
        public static string SecondStepTCJTxt {
            get {
                return ResourceManager.GetString("SecondStepTCJTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Нажмите «{0}».
        /// </summary>
        public static string SecondStepTxt {
            get {
                return ResourceManager.GetString("SecondStepTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Общая.
        /// </summary>
        public static string Shared {
            get {
                return ResourceManager.GetString("Shared", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Значение сигнала: {0}.
        /// </summary>
        public static string SignalErrorAdditionalInfoText {
            get {
                return ResourceManager.GetString("SignalErrorAdditionalInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Скрыть подробности.
        /// </summary>
        public static string SignalErrorCloseAdditionalInfo {
            get {
                return ResourceManager.GetString("SignalErrorCloseAdditionalInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Показать подробности.
        /// </summary>
        public static string SignalErrorShowAdditionalInfo {
            get {
                return ResourceManager.GetString("SignalErrorShowAdditionalInfo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка чтения сигнала: {0}.
        /// </summary>
        public static string SignalReadError {
            get {
                return ResourceManager.GetString("SignalReadError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Ошибка установки сигнала: {0}.
        /// </summary>
        public static string SignalSetError {
            get {
                return ResourceManager.GetString("SignalSetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Шаг {0} из {1}.
        /// </summary>
        public static string StepInfoTxt {
            get {
                return ResourceManager.GetString("StepInfoTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Нажмите «Далее» для завершения.
        /// </summary>
        public static string ThirdStepTCJTxt {
            get {
                return ResourceManager.GetString("ThirdStepTCJTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной uA.
        /// </summary>
        public static string uA {
            get {
                return ResourceManager.GetString("uA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Неподдерживаемый код регистра: {0}.
        /// </summary>
        public static string UnsupportedRegisterCodeError {
            get {
                return ResourceManager.GetString("UnsupportedRegisterCodeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Обновление программы.
        /// </summary>
        public static string UpdateSoftwareTitle {
            get {
                return ResourceManager.GetString("UpdateSoftwareTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной uV.
        /// </summary>
        public static string uV {
            get {
                return ResourceManager.GetString("uV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной V.
        /// </summary>
        public static string V {
            get {
                return ResourceManager.GetString("V", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Калибровочные коэффициенты.
        /// </summary>
        public static string ViewCalibrationCoefficientsTxt {
            get {
                return ResourceManager.GetString("ViewCalibrationCoefficientsTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Переключает на вкладку просмотра данных о калибровке..
        /// </summary>
        public static string ViewCalibrationTooltip {
            get {
                return ResourceManager.GetString("ViewCalibrationTooltip", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Поиск локализованной строки, подобной Просмотр.
        /// </summary>
        public static string ViewCalibrationTxt {
            get {
                return ResourceManager.GetString("ViewCalibrationTxt", resourceCulture);
            }
        }
    }
}
