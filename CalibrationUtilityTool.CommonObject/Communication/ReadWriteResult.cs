/*
 * Reports the outcome of reading or writing controller parameters: which parameters went through,
 * which failed, a ReadWriteStatus and a message. GetFailedParameterList flattens the message and
 * the failed names into text for display.
 */
using System.Collections.Generic;
using System.Text;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Результат записи/считывания контроллера
    /// </summary>
    public partial class ReadWriteResult
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="parameters">Список параметров</param>
        /// <param name="message">Сообщение</param>
        public ReadWriteResult(IReadOnlyList<Parameter> parameters, string message = "")
        {
            // This form always reports Success with an empty failed list and treats every given
            // parameter as updated.
            UpdatedParameters = parameters;
            FailedParameters = new List<Parameter>();
            Status = ReadWriteStatus.Success;
            Message = message;
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="updatedParameters">Считанные или записанные параметры</param>
        /// <param name="failedParameters">Параметры, которые не удалось считать или записать</param>
        /// <param name="status">Статус записи/считывания</param>
        /// <param name="message">Сообщение</param>
        public ReadWriteResult(IReadOnlyList<Parameter> updatedParameters, IReadOnlyList<Parameter> failedParameters, ReadWriteStatus status, string message = "")
        {
            // Lists are stored as given; failedParameters must be non-null for
            // GetFailedParameterList to work.
            UpdatedParameters = updatedParameters;
            FailedParameters = failedParameters;
            Status = status;
            Message = message;
        }

        /// <summary>
        /// Сообщение
        /// </summary>
        public string Message { get; private set; }

        /// <summary>
        /// Считанные или записанные параметры
        /// </summary>
        public IReadOnlyList<Parameter> UpdatedParameters { get; private set; }


        /// <summary>
        /// Параметры, которые не удалось считать или записать
        /// </summary>
        public IReadOnlyList<Parameter> FailedParameters { get; private set; }

        /// <summary>
        /// Статус записи/считывания
        /// </summary>
        public ReadWriteStatus Status { get; private set; }
        
        /// <summary>
        /// Получить список неудачных параметров
        /// </summary>
        public string GetFailedParameterList()
        {
            var parameterList = new StringBuilder();
            // The message is always the first line, even when empty: Message "Write failed" with
            // failed A and B gives "Write failed", "A" and "B" on separate lines, while an empty
            // message leaves a leading blank line.
            parameterList.AppendLine(Message);
            foreach (var parameter in FailedParameters)
            {
                // Each name gets its own line ending in Environment.NewLine, so the text ends with
                // a line break.
                parameterList.AppendLine(parameter.Name);
            }

            return parameterList.ToString();
        }
    }
}
