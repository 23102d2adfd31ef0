/*
 * Describes one calibration case or configuration file for selection: order number, device and
 * protocol names, description, scenario type, and a Checked flag that raises PropertyChanged for
 * bound views. The short constructor takes its Id from the name. The file-based constructor chains
 * to it, adds a tooltip and a path, then takes its Id from the path instead. Bundle returns the
 * path, which is null for headers built without one.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Calibration.Configuration.DataTypes;

namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    /// <summary>
    /// Заголовок сериализованного конфигурационного файла
    /// </summary>
    public class FileConfigurationCaseHeader : IConfigurationCaseHeader, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field for Checked; it starts false, so every header begins unselected.
        /// </summary>
        private bool _checked;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Название конфигурационного файла</param>
        /// <param name="order">Номер по порядку</param>
        /// <param name="tooltip">Информация об услуге</param>
        /// <param name="protocolName">Название протокола</param>
        /// <param name="dev">Идентификатор устройства</param>
        /// <param name="description">Описание типа устройства</param>
        /// <param name="filePath">Путь до файла</param>
        /// <param name="typeDev">Тип устройства</param>
        /// <param name="type">Тип перечисления</param>
        public FileConfigurationCaseHeader(string name, int order, string tooltip, string protocolName, string dev, string description, string filePath, string typeDev, TypeScenario type)
            : this(order, protocolName, dev, description, name, typeDev, type)
        {
            // The chained constructor runs first and sets Id from Name, so the path-based
            // assignment below overwrites it; a get-only property may be assigned more than once
            // inside constructors.
            Tooltip = tooltip;
            FilePath = filePath;
            // filePath must not be null, as its hash is taken here; two headers with the same path
            // share an Id even if their names differ.
            Id = filePath.GetHashCode();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="order">Номер по порядку</param>
        /// <param name="protocolName">Название протокола</param>
        /// <param name="dev">Идентификатор устройства</param>
        /// <param name="description">Описание типа устройства</param>
        /// <param name="name">Название конфигурационного файла</param>
        /// <param name="typeDev">Тип устройства</param>
        /// <param name="type">Тип перечисления</param>
        public FileConfigurationCaseHeader(int order, string protocolName, string dev, string description, string name, string typeDev, TypeScenario type)
        {
            Order = order;
            ProtocolName = protocolName;
            Dev = dev;
            Description = description;
            TypeDev = typeDev;
            Name = name;
            Type = type;
            // name must not be null, since its hash is taken; headers built with this constructor
            // alone keep this name-based Id and have null Tooltip, FilePath and Bundle.
            Id = Name.GetHashCode();
        }

        /// <summary>
        /// Номер по порядку
        /// </summary>
        public int Order { get; }

        /// <summary>
        /// Выбран конфигурационный файл или нет
        /// </summary>
        public bool Checked
        {
            get
            {
                return _checked;
            }
            set
            {
                // Setting the same value again raises nothing; only a real change notifies.
                if (_checked != value)
                {
                    _checked = value;
                    // CallerMemberName fills in "Checked" as the property name.
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Уникальный идентификатор
        /// </summary>
        public int Id { get; }

        /// <summary>
        /// Название базового файла конфигурации или шаблона калибровки
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Тип устройства
        /// </summary>
        public string TypeDev { get; }

        /// <summary>
        /// Информация об услуге
        /// </summary>
        public string Tooltip { get; }

        /// <summary>
        /// Название протокола
        /// </summary>
        public string ProtocolName { get; }

        /// <summary>
        /// Идентификатор устройства
        /// </summary>
        public string Dev { get; }

        /// <summary>
        /// Описание типа устройства
        /// </summary>
        public string Description { get; }

        /// <summary>
        /// Путь до файла
        /// </summary>
        public object Bundle => FilePath;

        /// <summary>
        /// Тип перечисления
        /// </summary>
        public TypeScenario Type { get; }

        /// <summary>
        /// Путь до файла
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// Событие вызывается перед установкой значения свойства и после
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Событие вызывается перед установкой значения свойства и после
        /// </summary>
        /// <param name="propertyName">Имя события</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Raised after the field is updated; with no subscribers the null-conditional call
            // does nothing.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
