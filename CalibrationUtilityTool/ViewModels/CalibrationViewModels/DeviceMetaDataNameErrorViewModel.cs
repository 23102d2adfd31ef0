/*
 * Error step that lets the user quit or try the device connection again. The settings object given
 * at creation is kept as is, so Repeat can call ConnectionToDevicesAsync with the same settings.
 * Creating the step clears the parent's in-progress flag.
 */
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class DeviceMetaDataNameErrorViewModel : CalibrationStepViewModel
    {
        private readonly object _settings;

        protected DeviceMetaDataNameErrorViewModel(MainWindowViewModel parentViewModel, object settings)
        {
            parentViewModel.CalibratorInProgress = false;

            ParentViewModel = parentViewModel;

            _settings = settings;
        }

        public static DeviceMetaDataNameErrorViewModel Create(MainWindowViewModel parentViewModel, object settings)
        {
            return ViewModelSource.Create(() => new DeviceMetaDataNameErrorViewModel(parentViewModel, settings));
        }

        public void Close()
        {
            ParentViewModel.CalibrationStepContentControl = null;
            ParentViewModel.Close();
        }

        public async void Repeat()
        {
            // The step is cleared before the new connection attempt, so this screen is gone while
            // it runs.
            ParentViewModel.CalibrationStepContentControl = null;
            await ParentViewModel.ConnectionToDevicesAsync(_settings);
        }
    }
}
