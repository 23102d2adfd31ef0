using System.Collections.ObjectModel;

namespace CalibrationUtilityTool.ViewModels.RibbonViewModels
{
    /// <summary>
    /// Модель-представления для категории ленточного меню.
    /// </summary>
    public class CategoryViewModel
    {
        /// <summary>
        /// Название категории.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Страницы категории.
        /// </summary>
        public ObservableCollection<PageViewModel> Pages { get; set; }

        /// <summary>
        /// Инициализирует экземпляр <see cref="CategoryViewModel"/>.
        /// </summary>
        /// <param name="pages">Страницы категории.</param>
        /// <param name="name">Название категории.</param>
        public CategoryViewModel(ObservableCollection<PageViewModel> pages, string name = "")
        {
            // The collection is stored as passed, not copied, so Clear also empties the caller's
            // collection. A null here makes Clear throw.
            Pages = pages;
            Name = name;
        }

        /// <summary>
        /// Произвести очистку категории.
        /// </summary>
        public void Clear()
        {
            // Each page is emptied before the collection itself is cleared, so that groups and
            // buttons are released down the whole tree.
            foreach (PageViewModel page in Pages)
            {
                page.Clear();
            }
            Pages.Clear();
        }
    }
}
