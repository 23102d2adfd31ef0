/*
 * Describes one selectable connection channel: a display title, an opaque Id and a selection
 * priority. Equality and hashing both rest on the title alone, which lets list operations such as
 * Distinct merge channels that display the same.
 */
namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Описывает параметры коммуникации устройства с системой
    /// </summary>
    public class CommunicationChannel
    {
        private readonly string _title;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="title">Название порта или соединения конфигуратора с устройством</param>
        /// <param name="id">ID соединения</param>
        /// <param name="priority">Приоритет выбора из списка</param>
        public CommunicationChannel(string title, object id, byte priority = 255)
        {
            _title = title;
            // Priority is a byte, so values run 0 to 255; callers that omit it get 255, and the
            // network channels pass 1.
            Priority = priority;
            Id = id;
        }

        /// <summary>
        /// Отображаемое имя
        /// </summary>
        public string Title => _title;

        /// <summary>
        /// ID соединения
        /// </summary>
        public object Id { get; private set; }

        /// <summary>
        /// Приоритет выбора из списка
        /// </summary>
        public byte Priority { get; private set; }

        /// <summary>
        /// Сравнивает текущий объекта с заданным объектом
        /// </summary>
        /// <param name="obj">Объект для сравнения</param>
        /// <returns>Истина, если значения объектов равны</returns>
        public override bool Equals(object obj)
        {
            var channel = obj as CommunicationChannel;
            if (channel == null)
            {
                return false;
            }
            // Two "Ethernet" channels with different Ids and priorities are equal here.
            return _title == channel.Title;
        }

        /// <summary>
        /// Возвращает хэш-код элемента
        /// </summary>
        public override int GetHashCode()
        {
            // The title must not be null, as its GetHashCode is called directly.
            return _title.GetHashCode();
        }
    }
}
