/*
 * Pairs a display title with an integer value as a serializable struct. The private setters are
 * filled by the constructor or by the data contract serializer, and ToString yields the title so
 * lists of elements show their names.
 */
using System.Runtime.Serialization;

namespace CalibrationUtilityTool.CommonObject.ValueTypes
{
    /// <summary>
    /// Элемент перечисления
    /// </summary>
    [DataContract]
    public struct Enum
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="title">Название элемента</param>
        /// <param name="value">Значение элемента</param>
        public Enum(string title, int value) : this()
        {
            // The this() initializer zeroes both backing fields, which a struct constructor must
            // do before it may call auto-property setters.
            Title = title;
            Value = value;
        }

        /// <summary>
        /// Название элемента
        /// </summary>
        [DataMember]
        public string Title { get; private set; }

        /// <summary>
        /// Значение элемента
        /// </summary>
        [DataMember]
        public int Value { get; private set; }

        /// <summary>
        /// Преобразует текущий объект в строку
        /// </summary>
        /// <returns>Строка с заголовком</returns>
        public override string ToString()
        {
            return Title;
        }
    }
}
