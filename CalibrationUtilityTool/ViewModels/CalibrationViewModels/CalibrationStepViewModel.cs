/*
 * Base for calibration steps: it holds the parent window view model and a Restorer that derived
 * steps use.
 */
using CalibrationUtilityTool.Models;
using DevExpress.Mvvm;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    public abstract class CalibrationStepViewModel : ViewModelBase
    {
        protected MainWindowViewModel ParentViewModel { get; set; }
        protected Restorer Restorer { get; set; }
    }
}
