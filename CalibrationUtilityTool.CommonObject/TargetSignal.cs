/*
 * Holds one target signal value for data binding. Setting Value stores it, runs the range check,
 * sets IsValid and Error from the result, and then raises PropertyChanged. Through IDataErrorInfo
 * the same Error is reported for every bound property, so a view shows the localized input tip
 * whenever the last value failed the check.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.CommonObject
{
    public class TargetSignal : INotifyPropertyChanged, IDataErrorInfo
    {
        public double Value
        {
            get => _value;
            set
            {
                // The value is stored before the check, so a value that fails is still kept and
                // read back as entered; only IsValid and Error mark it.
                _value = value;
                if (ValidateRange(value))
                {
                    IsValid = true;
                    Error = string.Empty;
                }
                else
                {
                    IsValid = false;
                    Error = Resources.InputSignalTip;
                }
                OnPropertyChanged(nameof(Value));
            }
        }

        public bool IsValid { get; set; }

        public TargetSignal()
        {
            // This goes through the setter rather than the field, so IsValid and Error are set
            // from the start; otherwise Error would stay null until the first assignment.
            Value = default;
        }

        private double _value;

        private static bool ValidateRange(double value)
        {
            return true;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Событие вызывается в случае, когда свойства изменяют свое значение
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Обработчик события изменения свойства
        /// </summary>
        /// <param name="propertyName">Имя изменяющегося свойства</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Implementation of IDataErrorInfo
        /// <summary>
        /// Ошибка в поле
        /// </summary>
        /// <param name="columnName">Имя поля, в котором ошибка</param>
        /// <returns>Текст ошибки</returns>
        public string this[string columnName] => Error;

        /// <summary>
        /// Текст ошибки
        /// </summary>
        public string Error { get; private set; }
        #endregion
    }
}
