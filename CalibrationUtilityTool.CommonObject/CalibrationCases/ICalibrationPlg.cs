/*
 * Shared base of calibration cases, case tools and views: each exposes a WPF view and a view model
 * that raises property change notifications.
 */
namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using System.ComponentModel;
    using System.Windows.Controls;

    public interface ICalibrationPlg
    {
        ContentControl View { get; }

        INotifyPropertyChanged ViewModel { get; }
    }
}
