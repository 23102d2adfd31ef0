namespace CalibrationUtilityTool.CommonResources.ViewModel
{
    /// <summary>
    /// Всплывающее уведомление: заголовок, текст и признак успеха
    /// </summary>
    public class NotificationViewModel
    {
        /// <param name="isLoading">True where the caller reports a success (the device found, the
        /// coefficients written), false for an error; a caller names the parameter so.</param>
        public NotificationViewModel(string title, string message, bool isLoading = false)
        {
            Title = title;
            Message = message;
            IsSuccess = isLoading;
        }

        public string Title { get; }

        public string Message { get; }

        public bool IsSuccess { get; }
    }
}
