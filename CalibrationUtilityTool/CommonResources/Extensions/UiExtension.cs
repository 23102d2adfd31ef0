using System;
using System.Windows;
using System.Windows.Input;

namespace CalibrationUtilityTool.CommonResources.Extensions
{
    public static class UiExtension
    {
        /// <summary>
        /// Asks WPF to re-evaluate every command's CanExecute, at once or through the dispatcher
        /// </summary>
        public static void RaiseInvalidateRequerySuggested(bool throughDispatcher)
        {
            if (throughDispatcher)
                Application.Current.Dispatcher.BeginInvoke(new Action(CommandManager.InvalidateRequerySuggested));
            else
                CommandManager.InvalidateRequerySuggested();
        }
    }
}
