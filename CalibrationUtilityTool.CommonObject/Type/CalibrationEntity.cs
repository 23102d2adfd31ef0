/*
 * Describes one thing that can be calibrated: its TypeCalibrationEntity kind, its identity string,
 * the name of its protocol and the title shown to the user. The constructor sets all four values
 * once and exposes them through get-only properties, so an instance never changes after creation.
 */
using Calibration.Configuration.DataTypes;

namespace CalibrationUtilityTool.CommonObject.Type
{
    /// <summary>
    /// Класс описывающий сущность калибровки
    /// </summary>
    public class CalibrationEntity
    {
        /// <summary>
        /// Контсруктор
        /// </summary>
        /// <param name="type">Тип калибруемой сущности</param>
        /// <param name="identity">Наименование сущности</param>
        /// <param name="protocol">Наименование протокола сущности</param>
        /// <param name="title">Отображаемое имя сущности</param>
        public CalibrationEntity(TypeCalibrationEntity type, string identity, string protocol, string title)
        {
            // Arguments are stored as given; nothing checks for null or empty strings.
            Identity = identity;
            Type = type;
            Protocol = protocol;
            Title = title;
        }

        /// <summary>
        /// Тип калибруемой сущности
        /// </summary>
        public TypeCalibrationEntity Type { get; }

        /// <summary>
        /// Наименование сущности
        /// </summary>
        public string Identity { get; }

        /// <summary>
        /// Наименование протокола сущности
        /// </summary>
        public string Protocol { get; }

        /// <summary>
        /// Отображаемое имя сущности
        /// </summary>
        public string Title { get; }
    }
}
