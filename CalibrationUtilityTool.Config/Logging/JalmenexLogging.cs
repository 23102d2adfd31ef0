using System;
using System.Collections.Generic;
using System.Linq;
using NLog;
using NLog.Layouts;
using NLog.Targets;
using Layout = NLog.Layouts.Layout;

namespace CalibrationUtilityTool.Config.Logging
{
    /// <summary>
    /// JALMENEX LOGGING static class to configure calibration
    /// ----
    /// Класс конфигурирования логирования
    /// </summary>
    public static class JalmenexLogging
    {


        /// <summary>
        /// Get new logger instance
        /// ----
        /// Получить новый экземпляр логгера
        /// </summary>
        /// <param name="t">Type for logger</param>
        /// <returns></returns>
        private static Logger GetLogger(Type t)
        {
            return LogManager.GetLogger(t.ToString());
        }

        /// <summary>
        /// Configure logging with new path
        /// ----
        /// Конфигурирование логгирования на новых путях
        /// </summary>
        /// <param name="logPath">Logging path ----Новый путь</param>
        public static void ReconfigLoggers(string logPath)
        {
            var config = LogManager.Configuration;

            foreach (var fileT in config.AllTargets.Where(x => x is FileTarget).Cast<FileTarget>())
            {
                var fileName = fileT.FileName.ToString().Replace("'", "")
                    .Replace("{LOGDIRECTORY}", logPath.TrimEnd('\\')); //Обрабатываем строку

                fileT.FileName = fileName;
            }

            //Переконфигурирование
            LogManager.Configuration = config;
            LogManager.ReconfigExistingLoggers();
        }

        /// <summary>
        /// Make message for exceptions
        /// ----
        /// Создать сообщение для исключения
        /// </summary>
        /// <param name="ex">Exception ----Исключение</param>
        /// <returns>NLog message</returns>
        static string MakeMessage(Exception ex)
        {
            return $"{ex.GetType()}{Environment.NewLine}{ex}";
        }

        static string MakeMessage(string message, Exception ex)
        {
            return $"{message}{ex.GetType()}{Environment.NewLine}{ex}";
        }

        static string LogException(Type type, LogLevel level, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            string fullMessage = MakeMessage(message, ex);

            Log(type, level, methodName, parameters, fullMessage, additionalInfo);

            return fullMessage;
        }

        static string LogException(Type type, LogLevel level, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            string fullMessage = MakeMessage(ex);

            Log(type, level, methodName, parameters, fullMessage, additionalInfo);

            return fullMessage;
        }


        #region LogXXXMessage()

        // Debug level event
        /// <summary>
        /// Save message with Debug Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Debug
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogDebugMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Debug, methodName, parameters, message, additionalInfo);
        }

        /// <summary>
        /// Save message with Error Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Error
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogErrorMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Error, methodName, parameters, message, additionalInfo);
        }

        /// <summary>
        /// Save message with Fatal Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Fatal
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogFatalMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Fatal, methodName, parameters, message, additionalInfo);
        }

        /// <summary>
        /// Save message with Info Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Info
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogInfoMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Info, methodName, parameters, message, additionalInfo);
        }

        /// <summary>
        /// Save message with Off Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Off
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogOffMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Off, methodName, parameters, message, additionalInfo);
        }

        /// <summary>
        /// Save message with Trace Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Trace
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogTraceMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Trace, methodName, parameters, message, additionalInfo);
        }

        /// <summary>
        /// Save message with Warn Level
        /// ----
        /// Сохранить в лог сообщение с уровнем Warn
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogWarnMessage(Type type, string methodName, string parameters, string message, string additionalInfo = "")
        {
            return Log(type, LogLevel.Warn, methodName, parameters, message, additionalInfo);
        }
        #endregion

        #region LogXXXException
        /// <summary>
        /// Save exception with Debug Level
        /// ----
        /// Сохранить в лог исключение с уровнем Debug
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogDebugException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Debug, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Error Level
        /// ----
        /// Сохранить в лог исключение с уровнем Error
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogErrorException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Error, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Fatal Level
        /// ----
        /// Сохранить в лог исключение с уровнем Fatal
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogFatalException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Fatal, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Info Level
        /// ----
        /// Сохранить в лог исключение с уровнем Info
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogInfoException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Info, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Off Level
        /// ----
        /// Сохранить в лог исключение с уровнем Off
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogOffException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Off, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Trace Level
        /// ----
        /// Сохранить в лог исключение с уровнем Trace
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogTraceException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Trace, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Warn Level
        /// ----
        /// Сохранить в лог исключение с уровнем Warn
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"IOException"</returns>
        public static string LogWarnException(Type type, string methodName, string parameters, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Warn, methodName, parameters, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Debug Level
        /// ----
        /// Сохранить в лог исключение с уровнем Debug
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogDebugException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Debug, methodName, parameters, message, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Error Level
        /// ----
        /// Сохранить в лог исключение с уровнем Error
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogErrorException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Error, methodName, parameters, message, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Fatal Level
        /// ----
        /// Сохранить в лог исключение с уровнем Fatal
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogFatalException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Fatal, methodName, parameters, message, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Info Level
        /// ----
        /// Сохранить в лог исключение с уровнем Info
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogInfoException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Info, methodName, parameters, message, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Off Level
        /// ----
        /// Сохранить в лог исключение с уровнем Off
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogOffException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Off, methodName, parameters, message, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Trace Level
        /// ----
        /// Сохранить в лог исключение с уровнем Trace
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogTraceException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Trace, methodName, parameters, message, ex, additionalInfo);
        }

        /// <summary>
        /// Save exception with Warn Level
        /// ----
        /// Сохранить в лог исключение с уровнем Warn
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="message">Message</param>
        /// <param name="ex">NetException</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns>"Message IOException"</returns>
        public static string LogWarnException(Type type, string methodName, string parameters, string message, Exception ex, string additionalInfo = "")
        {
            return LogException(type, LogLevel.Warn, methodName, parameters, message, ex, additionalInfo);
        }
        #endregion

        #region Core Loggers
        static string Log(Type type, LogLevel level, string methodName, string parameters, string message, string additionalInfo)
        {
            var logger = GetLogger(type);

            Log(logger, level, methodName, parameters, message, additionalInfo);

            return message;
        }

        /// <summary>
        /// Core function of send logs to log file
        /// ----
        /// Главная функция отправки логов в журнал
        /// </summary>
        /// <param name="logger">Logger ----Логгер</param>
        /// <param name="level">Logging Level ----Уровень логгирования</param>
        /// <param name="methodName">Source Method name ----Имя метода-источника</param>
        /// <param name="parameters">Method parameters ----Параметры метода</param>
        /// <param name="message">Message ----Сообщение</param>
        /// <param name="additionalInfo">Additional info ----Дополнительная информация</param>
        static void Log(Logger logger, LogLevel level, string methodName, string parameters, string message,
            string additionalInfo)
        {
            var logEvent = new LogEventInfo(level, logger.Name, message);
            logEvent.Properties["MethodName"] = methodName;
            logEvent.Properties["Parameters"] = parameters;
            logEvent.Properties["AdditionalInfo"] = additionalInfo;

            logger.Log(logEvent);
        }
        #endregion

        #region ElapsedTime logging

        /// <summary>
        /// Log elapsed time of operation
        /// ----
        /// Логгировать время выполнения операции
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="methodName">Name of source method</param>
        /// <param name="elapsedTime">Elapsed time ----Время выполнения</param>
        public static void LogElapsedTime(Type type, string methodName, TimeSpan elapsedTime)
        {
            var logger = GetLogger(type);
            var timeLogger = NLog.LogManager.GetLogger("TimeElapsedLogger");

            var logEvent = new LogEventInfo(LogLevel.Trace, timeLogger.Name, "");
            logEvent.Properties["MethodName"] = methodName;
            logEvent.Properties["Logger"] = logger.Name;
            logEvent.Properties["Elapsed"] = elapsedTime.TotalSeconds;

            timeLogger.Log(logEvent);
        }
        #endregion

        #region Formatter for LogMethodStartingFinished()

        /// <summary>
        /// Log method starting or finishing with Trace Level
        /// ----
        /// Сохранить в лог начало или окончание метода с уровнем Trace
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="method">Name of source method</param>
        /// <param name="parameters">Parameters of source method</param>
        /// <param name="starting">True - starting, false - finished ----True - начало, false - окончание</param>
        /// <param name="additionalInfo">AdditionalInfo</param>
        /// <returns></returns>
        public static string LogMethodStartingFinished(Type type, string method, string parameters, bool starting, string additionalInfo = "")
        {
            if (starting)
            {
                return LogTraceMessage(type, method, parameters, LoggingResources.InfoMethodStarting, additionalInfo);
            }

            return LogTraceMessage(type, method, parameters, LoggingResources.InfoMethodFinished, additionalInfo);
        }

        /// <summary>
        /// Log method starting or finishing with Trace Level
        /// ----
        /// Сохранить в лог начало или окончание метода с уровнем Trace
        /// </summary>
        /// <param name="type">Type of source method - specific for log</param>
        /// <param name="method">Name of source method</param>
        /// <param name="parameters">Dictionary of method parameters ----Словарь параметров метода</param>
        /// <param name="starting">True - starting, false - finished ----True - начало, false - окончание</param>
        /// <param name="otherValues">Dictionary of other values ----Словарь прочих значений</param>
        /// <returns></returns>
        public static string LogMethodStartingFinished(Type type, string method, IDictionary<String, Object> parameters, bool starting, IDictionary<String, Object> otherValues = null)
        {
            var showParameters = FormatAsParameters(parameters);
            var showOtherValues = FormatAsParameters(otherValues);

            return LogMethodStartingFinished(type, method, showParameters, starting, showOtherValues);
        }

        /// <summary>
        /// Format parameters as string
        /// ----
        /// Форматировать параметры как строку
        /// </summary>
        /// <param name="values">Dictionary with key [string] and value [object] ----Словарь c ключом [string] и значением [object]</param>
        /// <returns></returns>
        public static string FormatAsParameters(IDictionary<String, Object> values)
        {
            String res = "";
            if (values == null)
            {
                return res;
            }
                

            foreach (var p in values)
            {
                if (res.Length > 0)
                {
                    res += ", ";
                }
                res += p.Key + " = " + (p.Value ?? LoggingResources.TxtNullValue);
            }

            return res;
        }

        /// <summary>
        /// Format as method parameters
        /// ----
        /// Формат как параметры метода
        /// </summary>
        /// <param name="methodName">Method name ----Имя метода</param>
        /// <param name="parameters">Dictionary with key [string] and value [object] ----Словарь c ключом [string] и значением [object]</param>
        /// <returns>"methodName(key1 = value1, ... keyN = valueN)"</returns>
        public static string FormatAsMethodParameters(String methodName, IDictionary<String, Object> parameters)
        {
            String sourceMethod = $"{methodName}";
            var showParameters = FormatAsParameters(parameters);
            if (!string.IsNullOrWhiteSpace(showParameters))
            {
                sourceMethod = $"{methodName}({showParameters})";
            }

            return sourceMethod;
        }

        #endregion
    }
}
