/*
 * Success step whose message is built by placing the Finish resource text into the success format
 * string. Creating it clears the parent's in-progress flag. Close empties the step area and then
 * closes the main window view model.
 */
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class PointsCalibrationSuccessViewModel : CalibrationStepViewModel
    {
        public virtual string CalibrationSuccessMessage => string.Format(
            Resources.PointsCalibrationSuccessMessage, Resources.Finish);

        protected PointsCalibrationSuccessViewModel(MainWindowViewModel parentViewModel)
        {
            parentViewModel.CalibratorInProgress = false;

            ParentViewModel = parentViewModel;
        }

        public static PointsCalibrationSuccessViewModel Create(MainWindowViewModel parentViewModel)
        {
            return ViewModelSource.Create(() => new PointsCalibrationSuccessViewModel(parentViewModel));
        }

        public void Close()
        {
            ParentViewModel.CalibrationStepContentControl = null;
            ParentViewModel.Close();
        }
    }
}
