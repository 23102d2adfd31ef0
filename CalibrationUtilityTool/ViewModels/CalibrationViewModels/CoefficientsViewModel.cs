/*
 * Shows the calibration coefficient table of the device being calibrated, for its inputs or its
 * outputs. The constructor builds one table view model for each side. LoadInOutputs then lists the
 * names of the sides the device's calibration tree has and sets index 0, whose setter picks the
 * side and loads its table. CreateTable hides both tables, blocks the selector while the chosen
 * table is fetched, and then shows only that one. ParentViewModel.Model.Device must be set before
 * Create is called, because the device is read once in the constructor.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.DataTypes;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    /// <summary>
    /// ViewModel просмотра калибровочных коэффициентов калибруемого устройства.
    /// </summary>
    [POCOViewModel]
    public class CoefficientsViewModel : ViewModelBase
    {
        #region Properties

        /// <summary>
        /// Switched on in the constructor; nothing in this class switches it off.
        /// </summary>
        public virtual bool IsProgressRingActive { get; set; }
        public virtual bool IsLoadingData { get; set; }
        public virtual bool IsSelectionEnabled { get; set; }

        public virtual List<string> InOutputs { get; set; }

        private int _selectedInOutputIndex;

        /// <summary>
        /// The index is read as a side only when both sides are listed; with a single entry the
        /// side chosen by LoadInOutputs is kept. Every set reloads the table, even when the index
        /// is unchanged.
        /// </summary>
        public virtual int SelectedInOutputIndex
        {
            get { return _selectedInOutputIndex; }
            set
            {
                _selectedInOutputIndex = value;

                // InOutputs must already exist here, which is why LoadInOutputs assigns it before
                // it sets the index.
                if (InOutputs.Count > 1)
                {
                    switch (_selectedInOutputIndex)
                    {
                        case 0:
                            IoType = IOType.Inputs;
                            break;
                        case 1:
                            IoType = IOType.Outputs;
                            break;
                    }
                }

                RaisePropertyChanged(() => SelectedInOutputIndex);
                CreateTable().Await();
            }
        }

        private MainWindowViewModel ParentViewModel { get; }

        public virtual ViewCalibrationCoefficientsViewModel InputTable { get; set; }
        public virtual ViewCalibrationCoefficientsViewModel OutputTable { get; set; }

        private Device Device { get; }

        private IOType IoType { get; set; }

        #endregion

        #region Constructors

        protected CoefficientsViewModel(MainWindowViewModel parentViewModel)
        {
            IsProgressRingActive = true;

            ParentViewModel = parentViewModel;
            Device = ParentViewModel.Model.Device;

            InputTable = ViewCalibrationCoefficientsViewModel.Create(ParentViewModel, IOType.Inputs);
            OutputTable = ViewCalibrationCoefficientsViewModel.Create(ParentViewModel, IOType.Outputs);

            LoadInOutputs();
        }

        /// <summary>
        /// Статическая фабрика создания экземпляра класса ViewModel просмотра калибровочных коэффициентов
        /// калибруемого устройства.
        /// </summary>
        /// <param name="parentViewModel">ViewModel главного окна утилиты.</param>
        /// <returns>Экземпляр созданного класса.</returns>
        public static CoefficientsViewModel Create(MainWindowViewModel parentViewModel)
        {
            return ViewModelSource.Create(() => new CoefficientsViewModel(parentViewModel));
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Функция заполнения данных по входам/выходам калибруемого устройства.
        /// </summary>
        private void LoadInOutputs()
        {
            // Example: inputs only gives one entry and Inputs, outputs only gives one entry and
            // Outputs, and both give two entries with Inputs first, matching index 0 in the
            // setter.
            InOutputs = new List<string>();

            if (Device.CalibrationTree.Inputs != null)
            {
                InOutputs.Add(Device.CalibrationTree.Inputs.Name);
                IoType = IOType.Inputs;
            }
            if (Device.CalibrationTree.Outputs != null)
            {
                InOutputs.Add(Device.CalibrationTree.Outputs.Name);
                IoType = IOType.Outputs;
            }
            if (InOutputs.Count > 1)
            {
                IoType = IOType.Inputs;
            }

            // Goes through the setter, so the first table is loaded as part of construction.
            SelectedInOutputIndex = 0;
        }

        /// <summary>
        /// Функция заполнения таблицы с калибровочными коэффициентами.
        /// </summary>
        private async Task CreateTable()
        {
            // Both tables are hidden first so the old one isn't shown while the new one loads.
            InputTable.IsVisible = false;
            OutputTable.IsVisible = false;

            if (IoType == IOType.Inputs)
            {
                // Selection stays off until GetTable finishes, so the side can't be switched in
                // the middle of a load.
                IsSelectionEnabled = false;
                IsLoadingData = true;

                await InputTable.GetTable();

                InputTable.IsVisible = true;
                OutputTable.IsVisible = false;

                IsLoadingData = false;
                IsSelectionEnabled = true;
            }
            else
            {
                IsSelectionEnabled = false;
                IsLoadingData = true;

                await OutputTable.GetTable();

                InputTable.IsVisible = false;
                OutputTable.IsVisible = true;

                IsLoadingData = false;
                IsSelectionEnabled = true;
            }
        }

        #endregion
    }
}
