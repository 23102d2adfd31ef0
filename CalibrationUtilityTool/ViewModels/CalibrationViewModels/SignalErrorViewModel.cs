/*
 * Backs an error dialog with an expandable details section built from the error text passed to
 * Create. Show toggles the details and raises change notifications for the icon and title, which
 * are computed from IsAdditionalInfoVisible. Cancel and Repeat record the user's choice in
 * IsCanceled and close the dialog, so the caller reads IsCanceled after the dialog closes.
 */
#region Using Directives

using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using CalibrationUtilityTool.Localization.Properties;

#endregion

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class SignalErrorViewModel : ViewModelBase
    {
        public virtual string AdditionalInfo => string.Format(Resources.SignalErrorAdditionalInfoText, ErrorInfo);
        public virtual bool IsAdditionalInfoVisible { get; set; }
        public virtual string IcoPath
        {
            get
            {
                if (!IsAdditionalInfoVisible)
                {
                    return "/CalibrationUtilityTool;component/Resources/down_arrow.ico";
                }
                return "/CalibrationUtilityTool;component/Resources/up_arrow.ico";
            }
        }
        public virtual string AdditionalInfoTitle
        {
            get
            {
                if (!IsAdditionalInfoVisible)
                {
                    return Resources.SignalErrorShowAdditionalInfo;
                }
                return Resources.SignalErrorCloseAdditionalInfo;
            }
        }
        public bool IsCanceled { get; set; }

        private string ErrorInfo { get; }

        protected SignalErrorViewModel() { }
        protected SignalErrorViewModel(string errorInfo)
        {
            ErrorInfo = errorInfo;
        }
        /// <summary>
        /// Built through ViewModelSource so that the DevExpress POCO proxy adds change notification
        /// for the virtual properties. The protected constructors prevent direct construction.
        /// </summary>
        public static SignalErrorViewModel Create(string errorInfo)
        {
            return ViewModelSource.Create(() => new SignalErrorViewModel(errorInfo));
        }

        public void Show()
        {
            IsAdditionalInfoVisible = !IsAdditionalInfoVisible;
            // IcoPath and AdditionalInfoTitle are getter-only computed properties, so the proxy
            // cannot detect when they change; they have to be raised by hand after the toggle.
            this.RaisePropertyChanged((vm) => vm.IcoPath);
            this.RaisePropertyChanged((vm) => vm.AdditionalInfoTitle);
        }
        public void Cancel()
        {
            IsCanceled = true;
            // Requires the hosting view to provide an ICurrentDialogService.
            GetService<ICurrentDialogService>().Close();
        }
        public void Repeat()
        {
            IsCanceled = false;
            GetService<ICurrentDialogService>().Close();
        }
    }
}
