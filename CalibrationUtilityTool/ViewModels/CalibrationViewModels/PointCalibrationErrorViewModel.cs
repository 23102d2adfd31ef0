/*
 * Error step for a failed calibration point that offers to retry or to stop. The point value, its
 * unit and the channel are copied from the point calibration view model when the error is created,
 * so the title keeps describing the failed point. Repeat asks that view model to set up the signal
 * again and returns to it on success. Cancel hands over to the manual finish screen.
 */
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class PointCalibrationErrorViewModel : CalibrationStepViewModel
    {
        public virtual string ErrorTitle
            => string.Format(Resources.PointCalibrationErrorTitle, CurrentPointValue, Unit, CurrentChannelValue + 1);

        public virtual bool RepeatButtonIsEnabled { get; set; } = true;
        public virtual bool CancelButtonIsEnabled { get; set; } = true;

        private int CurrentPointValue { get; }

        private string Unit { get; }

        private int CurrentChannelValue { get; }

        private PointCalibrationViewModel CurrentViewModel { get; }

        public PointCalibrationErrorViewModel(MainWindowViewModel parentViewModel, PointCalibrationViewModel currentViewModel)
        {
            ParentViewModel = parentViewModel;
            ParentViewModel.CalibratorInProgress = false;
            CurrentViewModel = currentViewModel;
            CurrentPointValue = CurrentViewModel.CurrentCalibrationPoint.Name;
            Unit = CurrentViewModel.CurrentSensor.UnitValue;
            CurrentChannelValue = CurrentViewModel.CurrentChannelValue;
        }

        public static PointCalibrationErrorViewModel Create(MainWindowViewModel parentViewModel, PointCalibrationViewModel currentViewModel)
        {
            return ViewModelSource.Create(() => new PointCalibrationErrorViewModel(parentViewModel, currentViewModel));
        }

        private void DisableUI()
        {
            RepeatButtonIsEnabled = false;
            CancelButtonIsEnabled = false;
        }

        private void EnableUI()
        {
            RepeatButtonIsEnabled = true;
            CancelButtonIsEnabled = true;
        }

        public async void Repeat()
        {
            // Both buttons stay off while InitializeSignal runs, so Repeat or Cancel can't be
            // pressed again in the meantime.
            DisableUI();

            var result = await CurrentViewModel.InitializeSignal();

            EnableUI();

            // On failure this screen stays open with the buttons enabled again, so the user can
            // retry.
            if (!result)
            {
                return;
            }

            ParentViewModel.CalibratorInProgress = true;
            ParentViewModel.CalibrationStepContentControl = CurrentViewModel;
        }

        public void Cancel()
        {
            ParentViewModel.CalibrationStepContentControl = CalibrationManualFinishViewModel.Create(ParentViewModel, this);
        }
    }
}
