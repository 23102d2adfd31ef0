namespace CalibrationUtilityTool.CommonResources.ViewModel
{
    /// <summary>
    /// Всплывающее уведомление: заголовок, текст и признак продолжающегося процесса
    /// </summary>
    public class NotificationViewModel
    {
        public NotificationViewModel(string title, string message, bool isLoading = false)
        {
            Title = title;
            Message = message;
            IsLoading = isLoading;
        }

        public string Title { get; }

        public string Message { get; }

        public bool IsLoading { get; }
    }
}
