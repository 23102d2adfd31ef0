using DevExpress.Mvvm;
using System.Collections.ObjectModel;
using System.Windows.Media;

namespace CalibrationUtilityTool.ViewModels.RibbonViewModels
{
    /// <summary>
    /// Модель-представление для группы страниц ленточного меню.
    /// </summary>
    public class PageGroupViewModel : ViewModelBase
    {
        /// <summary>
        /// Инициализирует экземпляр <see cref="PageGroupViewModel"/>.
        /// </summary>
        /// <param name="buttons">Кнопки в странице ленточного меню.</param>
        /// <param name="name">Название страницы ленточного меню.</param>
        public PageGroupViewModel(ObservableCollection<MenuButtonViewModel> buttons, string name = "")
        {
            // The buttons collection is stored by reference, not copied, so Clear empties the
            // caller's collection as well.
            Commands = buttons;
            Name = name;
        }

        /// <summary>
        /// Название страницы ленточного меню.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Кнопки в странице ленточного меню.
        /// </summary>
        public ObservableCollection<MenuButtonViewModel> Commands { get; set; }

        /// <summary>
        /// Изображение группы на ленточной панели.
        /// </summary>
        public ImageSource Glyph { get; set; }

        /// <summary>
        /// Freezing makes the image usable from other threads and lets WPF skip change tracking.
        /// This throws if Glyph is set to null or to an image that cannot be frozen.
        /// </summary>
        protected internal void OnGlyphChanged() { Glyph.Freeze(); }

        /// <summary>
        /// Произвести очистку страницы.
        /// </summary>
        public void Clear()
        {
            Commands.Clear();
        }
    }
}
