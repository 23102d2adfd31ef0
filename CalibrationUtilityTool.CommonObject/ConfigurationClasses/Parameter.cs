/*
 * Models one device parameter: its ElementType, name, parent catalogue, communication settings and
 * a value held as object. The value has two write paths: the Value setter stores quietly, while
 * UpdateValueFromDevice stores the value and raises ValueChanged when it differs.
 * ParameterTypeEquality matches two parameters by communication settings and type, and for
 * enumerations it also requires equal element counts.
 */
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ValueTypes;
using System;

namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Описывает параметр
    /// </summary>
    public class Parameter : ICloneable
    {
        /// <summary>
        /// Значение
        /// </summary>
        private object _value;

        /// <summary>
        /// Конструктор
        /// </summary>
        public Parameter(string name, ElementType parameterType, IParametersCommunication comParams, object value, ParameterCatalogue parent)
        {
            ParameterType = parameterType;
            Name = name;
            CommunicationParameters = comParams;
            _value = value;
            Parent = parent;
        }

        /// <summary>
        /// Событие, вызываемое при обновлении свойств параметра
        /// </summary>
        [field: NonSerialized]
        public event EventHandler ValueChanged;

        /// <summary>
        /// Тип параметра
        /// </summary>
        public ElementType ParameterType { get; private set; }

        /// <summary>
        /// Родительский каталог
        /// </summary>
        public ParameterCatalogue Parent { get; private set; }

        /// <summary>
        /// Название параметра
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// Значение
        /// </summary>
        public object Value
        {
            get { return _value; }
            set
            {
                // _value must not be null here, since Equals is called on it; an equal value,
                // judged by the stored object's Equals, leaves the field untouched, and this
                // setter raises no event either way.
                if (_value.Equals(value))
                {
                    return;
                }

                _value = value;
            }
        }

        /// <summary>
        /// Настройки занесения/извлечения параметра в устройства
        /// </summary>
        public IParametersCommunication CommunicationParameters { get; private set; }

        /// <summary>
        /// Устанавливает значение после присвоения значения от устройства
        /// </summary>
        public void UpdateValueFromDevice(object value)
        {
            // The change is measured before the overwrite and the event fires after it, so
            // handlers already read the new value.
            var valueChanged = !_value.Equals(value);

            _value = value;

            if (valueChanged)
                OnValueChanged();
        }

        /// <summary>
        /// Проверяются свойства параметра
        /// </summary>
        public bool ParameterTypeEquality(Parameter otherParameter)
        {
            // CommunicationParameters must not be null, since its own Equals is called.
            var isCommunicationParametersEqual = CommunicationParameters.Equals(otherParameter.CommunicationParameters);
            var parameterTypeEqual = ParameterType == otherParameter.ParameterType;

            // For enumerations the element counts must also match: 3 allowed values against 4
            // gives false, while the selected values are never compared; if neither value is an
            // EnumValue, both counts are null and count as equal.
            if (parameterTypeEqual && ParameterType == ElementType.Enum)
            {
                var thisParameterValue = Value as EnumValue;
                var otherParameterValue = otherParameter.Value as EnumValue;

                var thisElementPossibleCount = thisParameterValue?.ElementPossibleValues.Count;
                var otherElementPossibleCount = otherParameterValue?.ElementPossibleValues.Count;

                parameterTypeEqual = thisElementPossibleCount == otherElementPossibleCount;
            }

            return isCommunicationParametersEqual && parameterTypeEqual;
        }

        /// <summary>
        /// Вызывает событие <see cref="ValueChanged"/>
        /// </summary>
        public void OnValueChanged()
        {
            // With no subscribers the null-conditional call does nothing; NonSerialized on the
            // event's field keeps handlers out of binary serialization.
            ValueChanged?.Invoke(this, new EventArgs());
        }


        /// <summary>
        /// Преобразует текущий объект в строку
        /// </summary>
        /// <returns>Строка со значением объекта</returns>
        public override string ToString()
        {
            return $"{Name} -> {base.ToString()}";
        }

        /// <summary>
        /// Клонирует параметр
        /// </summary>
        /// <returns>Клон параметра</returns>
        public object Clone()
        {
            // Shallow copy: the clone shares the communication settings, value object and parent
            // with the original, and it gets no ValueChanged subscribers.
            return new Parameter(Name, ParameterType, CommunicationParameters, Value, Parent);
        }
    }
}
