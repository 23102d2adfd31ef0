/*
 * Runs a supplied asynchronous bool-returning work function behind a modal dialog while showing a
 * seconds countdown. OnLoaded starts the function on the thread pool, then stores its result in
 * FuncResult and closes the dialog on the UI context. Cancel closes the dialog with FuncResult set
 * to false, and callers read FuncResult after ShowDialog returns.
 */
using System;
using System.Threading.Tasks;
using CalibrationUtilityTool.Localization.Properties;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class MeasuringProcessViewModel : ViewModelBase
    {
        private int _counter;

        protected MeasuringProcessViewModel(Func<Task<bool>> workFunc, int timeout)
        {
            WorkFunc = workFunc;
            Timeout = timeout;

            // The timeout in milliseconds is rounded to whole seconds for display, so 3400 ms
            // shows 3.
            Counter = Convert.ToInt32(Math.Round(Timeout / 1000d));
        }

        public static MeasuringProcessViewModel Create(Func<Task<bool>> workFunc, int timeout)
        {
            return ViewModelSource.Create(() => new MeasuringProcessViewModel(workFunc, timeout));
        }

        #region Bindings

        public virtual string MeasuringSignalProcess => string.Format(Resources.MeasuringSignalProcessTxt, Counter.ToString());

        #endregion

        #region Fields

        public Func<Task<bool>> WorkFunc { get; set; }
        public bool FuncResult { get; set; }
        private int Timeout { get; }

        private int Counter
        {
            get { return _counter; }
            set
            {
                _counter = value;
                this.RaisePropertyChanged(vm => vm.MeasuringSignalProcess);
            }
        }

        #endregion

        #region Actions

        public void OnLoaded()
        {
            if (WorkFunc != null)
            {
                // The continuation is scheduled on the UI synchronization context, so FuncResult
                // is set and the window is closed on the UI thread.
                Task.Run(WorkFunc).ContinueWith(t =>
                {
                    FuncResult = t.Result;
                    Close();
                }, TaskScheduler.FromCurrentSynchronizationContext());
            }

            UpdateTimeout();
        }

        private async void UpdateTimeout()
        {
            // For a 3000 ms timeout the display shows 3, then 2 after one second and 1 after two.
            // The loop stops before 0, and a result may close the dialog sooner.
            for (var i = Timeout - 1000; i > 0; i -= 1000)
            {
                await Task.Delay(1000);
                Counter = Convert.ToInt32(Math.Round(i / 1000d));
            }
        }

        public void Cancel()
        {
            FuncResult = false;
            Close();
        }

        private void Close()
        {
            ((ICurrentWindowService)GetService<ICurrentDialogService>()).Close();
        }

        #endregion
    }
}
