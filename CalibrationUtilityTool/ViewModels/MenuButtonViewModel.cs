using CalibrationUtilityTool.CommonResources.Converters;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.Native;
using System;

namespace CalibrationUtilityTool.ViewModels
{
    /// <summary>
    /// Модель-представление для кнопки меню.
    /// </summary>
    [POCOViewModel(ImplementINotifyPropertyChanging = true)]
    public class MenuButtonViewModel
    {
        /// <summary>
        /// Заголовок кнопки меню.
        /// </summary>
        public virtual string Title { get; set; }

        /// <summary>
        /// Доступность кнопки.
        /// </summary>
        public virtual bool IsEnabled { get; set; } = true;

        /// <summary>
        /// Флаг, указывающий на видимость кнопки.
        /// </summary>
        public virtual bool IsVisible { get; set; }

        /// <summary>
        /// Подсказка кнопки.
        /// </summary>
        public virtual string Tooltip { get; set; }

        /// <summary>
        /// Подсказка по факту включения кнопки
        /// </summary>
        public string EnabledTooltip { get; set; }

        /// <summary>
        /// Подсказка по факту выключения кнопки
        /// </summary>
        public string DisabledTooltip { get; set; }

        /// <summary>
        /// Команда для кнопки.
        /// </summary>
        public virtual IDelegateCommand Command { get; set; }

        /// <summary>
        /// Параметр команды для кнопки.
        /// </summary>
        public virtual object CommandParameter { get; set; }

        /// <summary>
        /// Маленькая иконка для кнопки как <see cref="System.Drawing.Bitmap"/>.
        /// </summary>
        public virtual System.Drawing.Bitmap SmallImageBitmap { get; set; }

        /// <summary>
        /// Маленькая иконка для кнопки как <see cref="System.Windows.Media.ImageSource"/>.
        /// </summary>
        public virtual System.Windows.Media.ImageSource SmallImageSource => (SmallImageBitmap == null) ? null : new BitmapToImageSourceConverter().Convert(SmallImageBitmap, null, null, System.Globalization.CultureInfo.CurrentCulture) as System.Windows.Media.ImageSource;

        /// <summary>
        /// Большая иконка для кнопки как <see cref="System.Drawing.Bitmap"/>.
        /// </summary>
        public virtual System.Drawing.Bitmap LargeImageBitmap { get; set; }

        /// <summary>
        /// Большая иконка для кнопки как <see cref="System.Windows.Media.ImageSource"/>.
        /// </summary>
        public System.Windows.Media.ImageSource LargeImageSource => (LargeImageBitmap == null) ? null : new BitmapToImageSourceConverter().Convert(LargeImageBitmap, null, null, System.Globalization.CultureInfo.CurrentCulture) as System.Windows.Media.ImageSource;

        /// <summary>
        /// Комбинация клавиш, по которой вызывается команда.
        /// </summary>
        public virtual string KeyGesture { get; set; }

        /// <summary>
        /// Обработчик события <see cref="System.Windows.Input.ICommand.CanExecuteChanged"/> команды <see cref="Command"/>.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        protected void CommandOnCanExecuteChanged(object sender, EventArgs eventArgs)
        {
            // The tooltip is refreshed each time the command's availability changes, queried with
            // the button's CommandParameter.
            Tooltip = Command.CanExecute(CommandParameter) ? EnabledTooltip : DisabledTooltip;
        }

        /// <summary>
        /// Действия, связанные с изменением значения свойства <see cref="Command"/>.
        /// </summary>
        /// <param name="newValue"></param>
        protected void OnCommandChanging(IDelegateCommand newValue)
        {
            // The handler must be unsubscribed from the outgoing command first. Otherwise the old
            // command keeps this button alive and keeps overwriting its tooltip.
            if (Command != null)
            {
                Command.CanExecuteChanged -= CommandOnCanExecuteChanged;
            }

            // A null command clears the subscription only. The tooltip keeps whatever value it had
            // last.
            if (newValue != null)
            {
                // DevExpress POCO calls OnCommandChanging before the new value is stored, so
                // Command still holds the previous command at this point.
                newValue.CanExecuteChanged += CommandOnCanExecuteChanged;
            }
        }
    }
}
