using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;

namespace CalibrationUtilityTool.Config
{
    /// <summary>
    /// Extension methods class
    /// ----
    /// Класс методов расширений
    /// </summary>
    public static class ExtensionsClass
    {
        /// <summary>
        ///  Get property name
        /// ----
        /// Получить имя свойоства
        /// </summary>
        /// <typeparam name="T">Any type - type of property ----Тип свойства</typeparam>
        /// <param name="o">object Name ----Имя объекта</param>
        /// <param name="action">Name of property with lambda ----Имя свойства с лямда</param>
        /// <returns>Property name string ----Строка имени свойства</returns>
        public static string GetPropertyName<T>(this object o, Expression<Func<T>> action)
        {
            return GetPropertyName(action);
        }

        /// <summary>
        ///  Get property name
        /// ----
        /// Получить имя свойоства
        /// </summary>
        /// <typeparam name="T">Any type - type of property ----Тип свойства</typeparam>
        /// <param name="action">Name of property with lambda ----Имя свойства с лямда</param>
        /// <returns>Property name string ----Строка имени свойства</returns>
        public static string GetPropertyName<T>(Expression<Func<T>> action)
        {
            var expression = (MemberExpression) action.Body;
            return expression.Member.Name;
        }
        /// <summary>
        /// Get method name which was call this method
        /// ----
        /// Получить имя текущего метода - код которого вызвал данный метод.
        /// </summary>
        /// <returns>Method name string ----Строка имени метода</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetCurrentMethodName()
        {
            try
            {
                return new StackTrace().GetFrame(1).GetMethod().Name;
            }
            catch
            {
                return "Error";
            }
        }

    }

}
