/*
 * Dialog view model that lists channels, one per line, each prefixed with "- ". Both flags start
 * false. Cancel sets WasCanceled and Recalibrate sets NeedToRecalibrate, then each closes the
 * current dialog through ICurrentDialogService, so exactly one flag is set when the dialog closes
 * through these commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Models;
using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using StringBuilder = System.Text.StringBuilder;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    [POCOViewModel]
    public class RecalibrationViewModel : ViewModelBase
    {
        public virtual string Channels { get; set; }
        public bool NeedToRecalibrate { get; set; }
        public bool WasCanceled { get; set; } 

        protected RecalibrationViewModel(List<string> channels)
        {
            // For example, channel "A" becomes "- A".
            var notRecalibratedChannels = channels.Select(channel => new StringBuilder(channel).Insert(0, "- ").ToString()).ToList();
            Channels = string.Join(Environment.NewLine, notRecalibratedChannels);
        }

        public static RecalibrationViewModel Create(List<string> channels)
        {
            return ViewModelSource.Create(() => new RecalibrationViewModel(channels));
        }

        public void Cancel()
        {
            WasCanceled = true;
            GetService<ICurrentDialogService>().Close();
        }

        public void Recalibrate()
        {
            NeedToRecalibrate = true;
            GetService<ICurrentDialogService>().Close();
        }
    }
}
