using DevExpress.Mvvm;
using System.Collections.ObjectModel;

namespace CalibrationUtilityTool.ViewModels.RibbonViewModels
{
    /// <summary>
    /// Модель-представление для страницы ленточного меню.
    /// </summary>
    public class PageViewModel : ViewModelBase
    {
        private bool _selected;

        /// <summary>
        /// Флаг видимости страницы.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Инициализирует экземпляр <see cref="PageViewModel"/>.
        /// </summary>
        /// <param name="groups">Группы ленточного меню на странице.</param>
        /// <param name="name">Название страницы ленточного меню.</param>
        public PageViewModel(ObservableCollection<PageGroupViewModel> groups, string name = "")
        {
            Name = name;
            Groups = groups;
        }

        /// <summary>
        /// Название страницы ленточного меню.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Признак выбранности страницы.
        /// </summary>
        public bool Selected
        {
            get => _selected;
            set
            {
                _selected = value;
                // Raised even when the value has not changed, so bindings are notified on every
                // set.
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Группы ленточного меню на странице.
        /// </summary>
        public ObservableCollection<PageGroupViewModel> Groups { get; set; }

        /// <summary>
        /// Произвести очистку страницы.
        /// </summary>
        public void Clear()
        {
            // Each group is cleared before it is removed, so that its buttons collection is
            // emptied too.
            foreach (PageGroupViewModel group in Groups)
            {
                group.Clear();
            }
            Groups.Clear();
        }
    }
}
