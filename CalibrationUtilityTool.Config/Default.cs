using System;
using System.IO;

namespace CalibrationUtilityTool.Config
{
    /// <summary>
    /// Global default config class.
    /// </summary>
    public static class Default
    {
        //C:\ProgramData\Jalmenex\CalibrationUtility\AppParameters
        public static string AdjustmentToolParameterFilePath => Path.Combine(ProgramDataPath, AppDataPath, "AppParameters");

        /// <summary>
        /// Default path for ProgramData
        /// ----
        /// Путь к ProgramData по умолчанию
        /// </summary>
        public static readonly string ProgramDataPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
        /// <summary>
        /// Default path for Application Data
        /// ----
        /// Путь к данным приложения по умолчанию
        /// </summary>
        public static readonly string AppDataPath = @"Jalmenex\CalibrationUtility";
        /// <summary>
        /// Default log path
        /// ----
        /// Путь для журнала логов
        /// </summary>
        public static readonly string LogDataPath = "LogData";
        /// <summary>
        /// Default HelpFile name
        /// ----
        /// Имя файла справки по умолчанию
        /// </summary>
        public static readonly string HelpFileName = "JALMENEX_Calibration{0}.chm";

        /// <summary>
        /// Directory for plugins
        /// ----
        /// Папка для плагинов
        /// </summary>
        public static readonly string PluginFolderPath = @"CalibrationCases";
        /// <summary>
        /// Directory for communication microkernels
        /// ----
        /// Папка для микроядер коммуникаций
        /// </summary>
        public static readonly string CommunicationFolderPath = @"Communications";

        /// <summary>
        /// Directory for calibration configurations
        /// ----
        /// Папка для конфигураций сценариев
        /// </summary>
        public static readonly string CalibrationCaseConfigurationPath =
            Path.Combine(ProgramDataPath, AppDataPath, @"CaseConfigurations");
        /// <summary>
        /// File extensions for calibration configurations
        /// ----
        /// Расширения файлов конфигурации сценариев
        /// </summary>
        public static readonly string CalibrationCaseConfigurationExt = @".calibrcfg";
        /// <summary>
        /// Directory for calibration device maps
        /// ----
        /// Папка для карт устройств сценария
        /// </summary>
        public static readonly string CalibrationDeviceMapPath =
            Path.Combine(ProgramDataPath, AppDataPath, @"CaseDeviceMaps");
        /// <summary>
        /// File extensions for calibration device maps
        /// ----
        /// Расширения файлов карт устройств сценария
        /// </summary>
        public static readonly string CalibrationDeviceMapExt = @".map";
        /// <summary>
        /// Directory for device parameter backups
        /// ----
        /// Папка для резервных копий параметров устройств
        /// </summary>
        public static readonly string CalibrationDeviceBackupPath =
            Path.Combine(ProgramDataPath, AppDataPath, @"ParameterDeviceBackup");

        /// <summary>
        /// File for device matching
        /// ----
        /// Файл сопоставления устройств
        /// </summary>
        public static readonly string CalibrationDeviceMatchingFile =
            Path.Combine(ProgramDataPath, AppDataPath, @"DeviceMatching.map");

        /// <summary>
        /// Directory for logging paths
        /// ----
        /// Папка для логов
        /// </summary>
        public static readonly string LoggingPath = Path.Combine(ProgramDataPath, AppDataPath, LogDataPath);

        /// <summary>
        /// Directory for unpacked calibration archives
        /// ----
        /// Папка для распакованных архивов калибровки
        /// </summary>
        public static readonly string TempPath = Path.Combine(ProgramDataPath, AppDataPath, @"Temp");
        public static readonly string JsonTempPath = Path.Combine(TempPath, @"Json");
        public static readonly string ImageTempPath = Path.Combine(TempPath, @"Images");

        /// <summary>
        /// Directories for calibration archives taken from the device and kept on the drive
        /// ----
        /// Папки для архивов калибровки, полученных с прибора и хранимых на накопителе
        /// </summary>
        public static readonly string CalibrationPath = Path.Combine(ProgramDataPath, AppDataPath, @"Calibration");
        public static readonly string CalibrationArchivesPath = Path.Combine(ProgramDataPath, AppDataPath, @"CalibrationArchives");

        /// <summary>
        /// Percentage range of device coefficient management
        /// ----
        /// Процентное отклонение для управления коэффициентами устройств
        /// </summary>
        public static readonly double CoefficientRangePercentMm = 20;

        /// <summary>
        /// Static configuration Calibration Configuration Data
        /// ----
        /// Статическая конфигурация "Управление конфигурацией программы"
        /// </summary>
        public static class CalibConfig
        {
            /// <summary>
            /// '"fileName"' the filter value (restriction) of the "caseFile" field to search (filter) for matching or modification configurations
            /// ----
            /// '"fileName"' значение фильтра (ограничения) по полю "fileName" для поиска (фильтрации) совпадений или модификации конфигураций
            /// </summary>
            public static readonly string MatchId = "plugin";
            /// <summary>
            /// '"mapFileName"' the filter value (restriction) of the "deviceMap" field to search (filter) for matching or modification configurations
            /// ----
            /// '"mapFileName"' значение фильтра (ограничения) по полю "mapFileName" для поиска (фильтрации) совпадений или модификации конфигураций
            /// </summary>
            public static readonly string MapId = "map";
            /// <summary>
            /// '"name"' the filter value (restriction) of the "caseName" field to search (filter) for matching or modification configurations
            /// ----
            /// '"name"' значение фильтра (ограничения) по полю "fileName" для поиска (фильтрации) совпадений или модификации конфигураций
            /// </summary>
            public static readonly string CaseId = "scenario";
        }

        /// <summary>
        /// Protocol types
        /// ----
        /// Типы протоколов
        /// </summary>
        public static class Protocols
        {
            public const string Modbus = "Modbus";
            public const string Jalmenex = "Jalmenex";
            public const string AutoDetection = "Auto Detection Protocol";
        }
    }
}
