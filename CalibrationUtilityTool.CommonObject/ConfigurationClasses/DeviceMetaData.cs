/*
 * Identity data of a device as four strings, read either from a calibration archive or from the
 * device itself. Empty fields on the archive side are skipped during comparison, and the
 * device-side Name also decides the interface language.
 */
namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    public class DeviceMetaData
    {
        /// <summary>
        /// Имя прибора
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Версия прошивки прибора
        /// </summary>
        public string FirmwareVersion { get; set; }

        /// <summary>
        /// Заводской номер прибора
        /// </summary>
        public string FactoryNumber { get; set; }

        /// <summary>
        /// Версия протокола
        /// </summary>
        public string ProtocolVersion { get; set; }
    }
}
