/*
 * Screen shown when a calibration is stopped by hand, letting the user quit the utility or go back
 * to the step that was open. Creating it clears the parent's in-progress flag, and Continue sets
 * the flag again before restoring the saved step.
 */
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class CalibrationManualFinishViewModel : CalibrationStepViewModel
    {
        public CalibrationStepViewModel CurrentViewModel { get; }

        protected CalibrationManualFinishViewModel(MainWindowViewModel parentViewModel,
            CalibrationStepViewModel currentViewModel)
        {
            parentViewModel.CalibratorInProgress = false;

            ParentViewModel = parentViewModel;
            CurrentViewModel = currentViewModel;
        }

        public static CalibrationManualFinishViewModel Create(MainWindowViewModel parentViewModel,
            CalibrationStepViewModel currentViewModel)
        {
            return ViewModelSource.Create(
                () => new CalibrationManualFinishViewModel(parentViewModel, currentViewModel));
        }

        public void Close()
        {
            ParentViewModel.CalibrationStepContentControl = null;
            ParentViewModel.Close();
        }

        public void Continue()
        {
            ParentViewModel.CalibratorInProgress = true;
            // PointCalibrationErrorViewModel passes itself as the step, so from there Continue
            // returns to that error screen and not to the point calibration.
            ParentViewModel.CalibrationStepContentControl = CurrentViewModel;
        }
    }
}
