/*
 * Builds a read-only table of calibration coefficients for one I/O type, with one row per channel
 * and one column per sensor coefficient. GetTable first creates the columns from each sensor's
 * first channel. It then reads every sensor's coefficients from the device for each channel before
 * copying their values into that channel's row. CurrentChannelName is shared state: InitRows sets
 * it and ReadChannel uses it to pick the channel to read, so it must be set before each read. The
 * first failed read shows an error notification and stops the build.
 */
#region Using Directives

using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.DataTypes;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Managers;
using CalibrationUtilityTool.Models;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

#endregion

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class ViewCalibrationCoefficientsViewModel
    {
        /// <summary>
        /// Supplies the device in the constructor and the notification service used on read errors.
        /// </summary>
        private MainWindowViewModel ParentViewModel { get; }
        private string CurrentChannelName { get; set; }

        private CalibrationTreeSelector CalibrationTreeSelector { get; }
        /// <summary>
        /// Both this property and Sensors are re-queried from the selector on every access, and
        /// Sensors is enumerated again for each row.
        /// </summary>
        private string CalibrationServiceType => CalibrationTreeSelector.GetCalibrationServiceType();
        private IEnumerable<Calibration.Configuration.CalibrationTree.Sensor> Sensors
            => CalibrationTreeSelector.GetSensors();
        private Device Device { get; }
        private IOType IoType { get; }

        public virtual DataTable CalibrationParameters { get; protected set; }
        public virtual bool IsVisible { get; set; }

        protected ViewCalibrationCoefficientsViewModel(
            MainWindowViewModel parentViewModel,
            IOType ioType)
        {
            ParentViewModel = parentViewModel;
            IoType = ioType;
            Device = ParentViewModel.Model.Device;

            CalibrationTreeSelector = new CalibrationTreeSelector(
                Device.CalibrationTree,
                IoType);
        }
        public static ViewCalibrationCoefficientsViewModel Create(
            MainWindowViewModel parentViewModel,
            IOType ioType)
        {
            return ViewModelSource.Create(() =>
                new ViewCalibrationCoefficientsViewModel(
                    parentViewModel,
                    ioType));
        }

        public async Task GetTable()
        {
            // The whole table is replaced in one assignment, so the POCO proxy raises a single
            // change notification for the virtual property.
            CalibrationParameters = await CreateTable();
        }
        private async Task<DataTable> CreateTable()
        {
            DataTable table = new DataTable();
            InitColumns(table);
            await InitRows(table);

            return table;
        }
        private void InitColumns(DataTable table)
        {
            // The first column holds the channel name. InitRows writes to it using the same
            // localized key.
            table.Columns.AddRange(new[]
            {
                new DataColumn(Resources.Channels)
            });

            foreach (var sensor in Sensors)
            {
                // Column names combine the sensor name, a space and the coefficient name; for
                // example, sensor "S1" with coefficient "Gain" gives "S1 Gain". InitRows writes
                // values under the same composed key.
                var firstChannel = sensor.Channels.FirstOrDefault();

                // A sensor with no channels or no coefficients adds no columns.
                var calibrationCoefficients = firstChannel?.CalibrationAlgorithm.CalibrationCoefficients;

                if (calibrationCoefficients != null)
                {
                    foreach (var coefficient in calibrationCoefficients)
                    {
                        table.Columns.Add(new DataColumn(sensor.SensorName + " " + coefficient.Name));
                    }
                }
            }

            // InitRows sets all values on each new row before calling Rows.Add.
            foreach (var column in table.Columns)
            {
                ((DataColumn)column).ReadOnly = true;
            }
        }
        /// <summary>
        /// Rows follow the channel list of the first sensor. If there are no sensors, channels is
        /// null and the table gets no rows.
        /// </summary>
        private async Task InitRows(DataTable table)
        {
            var channels = Sensors?.FirstOrDefault()?.Channels;

            for (int i = 0; i < (channels?.Count ?? 0); i++)
            {
                var newRow = table.NewRow();
                // Shared state that ReadChannel reads to choose which channel to load.
                CurrentChannelName = channels[i].ChannelName.FullName;
                newRow[Resources.Channels] = CurrentChannelName;
                foreach (var sensor in Sensors)
                {
                    // The device is read once per sensor per channel, refreshing the values copied
                    // below; for example, 3 channels with 2 sensors make 6 reads.
                    var successReading = await ReadChannel(sensor);
                    // Returning here drops the current, unadded row. Rows added earlier stay in
                    // the table, which GetTable then assigns.
                    if (!successReading) return;

                    // Channels are matched by full name, so a sensor without this channel leaves
                    // its cells in this row unset.
                    var currentChannel = sensor.Channels.FirstOrDefault(chan => chan.ChannelName.FullName == CurrentChannelName);

                    var calibrationCoefficients = currentChannel?.CalibrationAlgorithm.CalibrationCoefficients;

                    if (calibrationCoefficients != null)
                    {
                        foreach (var coefficient in calibrationCoefficients)
                        {
                            newRow[sensor.SensorName + " " + coefficient.Name] = coefficient.Value.ToString();
                        }
                    }
                }
                table.Rows.Add(newRow);
            }
        }
        private async Task<bool> ReadChannel(Calibration.Configuration.CalibrationTree.Sensor sensor)
        {
            // A new reader is created for each call, bound to the current channel name and the
            // service type.
            var manager = new CalibrationReader(
                    Device,
                    CurrentChannelName,
                    CalibrationServiceType);
            try
            {
                var calibrationCoefficients = CalibrationTreeSelector
                    .GetCalibrationCoefficients(
                        sensor,
                        CurrentChannelName);

                await manager.ReadCalibrationCoefficients(calibrationCoefficients);
            }
            catch (System.Exception)
            {
                await ShowErrorNotification();
                return false;
            }
            return true;
        }

        private async Task ShowErrorNotification()
        {
            // Uses the initialization error title and message, with isSuccess set to false.
            var viewModel = new NotificationViewModel(
               Resources.NotificationInitializeErrorTitle,
               Resources.NotificationInitializeErrorMessage,
               isSuccess: false);

            ParentViewModel.NotificationService
                .CreateCustomNotification(viewModel)
                .ShowAsync();
        }
    }
}
