namespace CalibrationUtilityTool.CommonResources.ViewModel
{
    /// <summary>
    /// Всплывающее уведомление: заголовок, текст и признак успеха
    /// </summary>
    public class NotificationViewModel
    {
        /// <param name="isSuccess">True where the caller reports a success (the device found, the
        /// coefficients written), false for an error.</param>
        public NotificationViewModel(string title, string message, bool isSuccess = false)
        {
            Title = title;
            Message = message;
            IsSuccess = isSuccess;
        }

        public string Title { get; }

        public string Message { get; }

        public bool IsSuccess { get; }
    }
}
