/*
 * Models an enumeration-typed parameter value: a fixed list of allowed Enum elements plus the
 * currently selected one. Equality covers both the list contents and the selection, and ToString
 * shows only the selected title.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace CalibrationUtilityTool.CommonObject.ValueTypes
{
    /// <summary>
    /// Тип параметра - перечисление
    /// </summary>
    [DataContract]
    public class EnumValue
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="elementPossibleValues">Возможные элементы перечисления</param>
        /// <param name="selectedValue">Выбранное значение</param>
        /// <param name="deviceValueShift">сдвиг значения в устройстве относительно отображаемого</param>
        public EnumValue(IReadOnlyList<Enum> elementPossibleValues, Enum selectedValue, int deviceValueShift = 0)
        {
            // Nothing checks that selectedValue is one of elementPossibleValues, and the list is
            // kept by reference rather than copied.
            ElementPossibleValues = elementPossibleValues;
            SelectedValue = selectedValue;
        }

        /// <summary>
        /// Возможные элементы перечисления
        /// </summary>
        [DataMember]
        public IReadOnlyList<Enum> ElementPossibleValues { get; private set; }

        /// <summary>
        /// Выбранное значение
        /// </summary>
        [DataMember]
        public Enum SelectedValue { get; set; }

        /// <summary>
        /// Преобразует текущий объект в строку
        /// </summary>
        /// <returns>Строка со значением объекта</returns>
        public override string ToString()
        {
            // Returns the selected element's title; a default Enum selection has a null title.
            return SelectedValue.ToString();
        }

        /// <summary>
        /// Сравнивает текущий объекта с заданным объектом
        /// </summary>
        /// <param name="obj">Объект для сравнения</param>
        /// <returns>Истина, если значения объектов равны</returns>
        public override bool Equals(object obj)
        {
            var other = obj as EnumValue;
            // Compares the lists item by item, each Enum struct by its title and value, so
            // instances built from different lists with equal items can be equal, e.g. both
            // [Off=0, On=1] with On selected.
            return other != null && ElementPossibleValues.SequenceEqual(other.ElementPossibleValues) && SelectedValue.Equals(other.SelectedValue);
        }

        /// <summary>Indicates whether the current object is equal to another object of the same type.</summary>
        /// <returns>true if the current object is equal to the <paramref name="other"/> parameter; otherwise, false.</returns>
        /// <param name="other">An object to compare with this object.</param>
        protected bool Equals(EnumValue other)
        {
            return Equals(ElementPossibleValues, other.ElementPossibleValues) && SelectedValue.Equals(other.SelectedValue);
        }

        /// <summary>Serves as the default hash function. </summary>
        /// <returns>A hash code for the current object.</returns>
        public override int GetHashCode()
        {
            unchecked
            {
                // Only the list's items feed the result, as Equals compares them, multiplied by 397
                // inside unchecked so overflow wraps; the selected value is left out, so changing
                // the selection keeps the hash.
                return ((ElementPossibleValues != null ? ElementPossibleValues.Aggregate(0, (hash, item) => (hash * 397) ^ item.GetHashCode()) : 0) * 397);
            }
        }
    }
}
