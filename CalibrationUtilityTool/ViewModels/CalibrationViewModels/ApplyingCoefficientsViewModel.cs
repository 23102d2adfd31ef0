/*
 * Shows a countdown while coefficients are applied, then closes its own dialog when the countdown
 * runs out. The timeout in milliseconds becomes whole seconds in Counter. Every change of Counter
 * refreshes the bound MeasuringSignalProcess text. OnLoaded starts the loop that lowers Counter
 * once a second and ends in Close through the dialog service.
 */
using System;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using CalibrationUtilityTool.Localization.Properties;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class ApplyingCoefficientsViewModel : ViewModelBase
    {
        #region Properties

        private int _counter;

        public virtual string MeasuringSignalProcess => string.Format(Resources.ApplyingCoefficientsProcessTxt,
            Counter.ToString());

        private int Timeout { get; }

        private int Counter
        {
            get { return _counter; }
            set
            {
                _counter = value;
                // MeasuringSignalProcess is computed from Counter, so its change has to be
                // announced here for the view to redraw.
                this.RaisePropertyChanged(vm => vm.MeasuringSignalProcess);
            }
        }

        #endregion

        #region Constructors

        protected ApplyingCoefficientsViewModel(int timeout)
        {
            Timeout = timeout;
            Counter = Convert.ToInt32(Math.Round(Timeout/1000.0));
        }

        public static ApplyingCoefficientsViewModel Create(int timeout)
        {
            return ViewModelSource.Create(() => new ApplyingCoefficientsViewModel(timeout));
        }

        #endregion

        #region Public Methods

        public void OnLoaded()
        {
            UpdateTimeout();
        }

        #endregion

        #region Private Methods

        private async void UpdateTimeout()
        {
            // Example: a timeout of 3000 shows 3, then 2 after one second and 1 after two. When i
            // reaches 0 the loop stops and the dialog closes at once, with no wait on the last
            // second. A timeout of 1000 or less closes without any delay.
            for (var i = Timeout - 1000; i > 0; i -= 1000)
            {
                await Task.Delay(1000);
                Counter = Convert.ToInt32(Math.Round(i/1000.0));
            }

            Close();
        }

        private void Close()
        {
            GetService<ICurrentDialogService>().Close();
        }

        #endregion
    }
}
