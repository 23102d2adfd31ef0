/*
 * Loads calibration trees from archives and compares device identity data. Each instance builds
 * one JSON tree provider for the given language and one zip archive manager. Both load methods
 * first unpack an archive, from the device or from the drive, and then deserialize the tree from
 * the configured temp JSON path, so the unpack step must run first. AreDeviceMetaDataEqual checks
 * a stored identity against the one read from the device.
 */
using Calibration.Configuration;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.CommonTools.Serialization;
using Config = CalibrationUtilityTool.Config;

namespace CalibrationUtilityTool.CommonObject.Services
{
    /// <summary>
    /// Менеджер для работы с конфигурацией прибора
    /// </summary>
    public class CalibrationConfigurationManager
    {
        /// <summary>
        /// Провайдер для работы с конфигурацией прибора
        /// </summary>
        private ICalibrationTreeProvider CalibrationTreeProvider { get; set; }
        /// <summary>
        /// Архиватор для работы с конфигурацией прибора
        /// </summary>
        private IArchiveManager ArchiveManager { get; set; }

        /// <summary>
        /// Конструктор для инициализации провайдера конфигурации
        /// </summary>
        public CalibrationConfigurationManager(string deviceLanguage)
        {
            // The language is fixed when the provider is created, so a manager reads trees in that
            // one language.
            CalibrationTreeProvider = new CalibrationTreeProviderFactory().GetInstance(Calibration.Configuration.DataTypes.ProviderType.Json, deviceLanguage);
            ArchiveManager = new ZipManager();
        }

        /// <summary>
        /// Чтение конфигурации
        /// </summary>
        /// <returns>Полный конфиг калибровки со всеми данными</returns>
        public CalibrationTree ReadConfiguration()
        {
            // The archive is taken from the device under the fixed name "device"; deserialization
            // then reads the temp path, not the archive itself.
            ArchiveManager.UnpackArchiveFromDevice("device");
            return CalibrationTreeProvider.DeserializeCalibrationData(Config.Default.JsonTempPath);
        }

        /// <summary>
        /// Сравнивает равны ли данные из архива с данными, полученными с прибора
        /// </summary>
        /// <param name="dataFromCalibFile">Данные о приборе из архива</param>
        /// <param name="dataFromDevice">Данные о приборе из устройства</param>
        /// <returns>Являются ли данные о приборе равными</returns>
        public bool AreDeviceMetaDataEqual(DeviceMetaData dataFromCalibFile, DeviceMetaData dataFromDevice)
        {
            // A missing identity on either side never counts as a match.
            if (dataFromCalibFile == null || dataFromDevice == null)
            {
                return false;
            }
            var isEqual = true;

            // A field is compared only when the stored value is non-empty, so empty stored fields
            // act as wildcards. For example, stored Name "A" with an empty FactoryNumber against a
            // device with Name "A" and FactoryNumber "7" gives true. Comparison is exact and
            // case-sensitive; a non-empty stored field against a null device field gives false,
            // and all stored fields empty gives true.
            if (!string.IsNullOrEmpty(dataFromCalibFile.Name))
                isEqual &= dataFromCalibFile.Name.Equals(dataFromDevice.Name);

            if (!string.IsNullOrEmpty(dataFromCalibFile.FirmwareVersion))
                isEqual &= dataFromCalibFile.FirmwareVersion.Equals(dataFromDevice.FirmwareVersion);

            if (!string.IsNullOrEmpty(dataFromCalibFile.FactoryNumber))
                isEqual &= dataFromCalibFile.FactoryNumber.Equals(dataFromDevice.FactoryNumber);

            if (!string.IsNullOrEmpty(dataFromCalibFile.ProtocolVersion))
                isEqual &= dataFromCalibFile.ProtocolVersion.Equals(dataFromDevice.ProtocolVersion);

            return isEqual;
        }

        /// <summary>
        /// Поиск конфигурации на накопителе
        /// </summary>
        /// <returns>Дерево калибровки</returns>
        public CalibrationTree LookForConfiguration(string deviceName)
        {
            // Unlike ReadConfiguration, the archive here is looked up on the drive by the given
            // device name.
            ArchiveManager.UnpackArchiveFromDrive(deviceName);
            return CalibrationTreeProvider.DeserializeCalibrationData(Config.Default.JsonTempPath);
        }
    }
}
