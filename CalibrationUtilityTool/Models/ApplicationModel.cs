/*
 * Holds the application's shared state: the communication channels that MEF supplies at
 * composition, the channel currently chosen, and the connected device. The class is exported so
 * MEF can hand it to importers. It offers property-change notification for bindings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using CalibrationUtilityTool.Annotations;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.CalibrationCases;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.Configurations;
using CalibrationUtilityTool.Config.Logging;

namespace CalibrationUtilityTool.Models
{
    [Export]
    public class ApplicationModel : IHost, INotifyPropertyChanged
    {
        #region Fields

        private readonly List<ICommunication> _communications;

        #endregion

        #region Properties

        public Device Device { get; set; }
        public ICommunication Communication { get; set; }
        public IEnumerable<ICommunication> Communications => _communications;

        [ImportMany]
        public IEnumerable<Lazy<ICalibrationCaseToolModule, IPluginMetadata>> CalibrationCasesTool { get; set; }
        [ImportMany]
        public IEnumerable<Lazy<ICalibrationCaseModule, IPluginMetadata>> CalibrationCases { get; set; }
        [Import(AllowDefault = true)]
        public ICalibrationCaseManager CalibrationCaseManager { get; set; }
        [Import(AllowDefault = true)]
        public IDeviceMatchingService DeviceMatchingService { get; set; }

        #endregion

        #region Ctor

        [ImportingConstructor]
        public ApplicationModel([ImportMany] IEnumerable<ICommunication> communications)
        {
            var listMsg = new List<string>();

            // The imports are materialised once, so the emptiness check and the stored list
            // enumerate the imported sequence only a single time.
            var communicationsList = communications.ToList();
            if (!communicationsList.Any())
            {
                listMsg.Add("communications");
            }

            // An empty import is only logged as a warning, with the names of the empty lists
            // joined by commas. Construction then continues with an empty list.
            if (listMsg.Any())
            {
                JalmenexLogging.LogWarnMessage(GetType(), nameof(ApplicationModel), string.Join(",", listMsg),
                    "importing lists is empty", "");
            }
            _communications = communicationsList.ToList();

            // Runs on every construction of this model, after the channel list has been stored.
            Extractor.ExtractResources();
        }

        #endregion


        #region Events

        public event PropertyChangedEventHandler PropertyChanged;
        
        #endregion

        #region Methods

        /// <summary>
        /// Raises PropertyChanged with the calling member's name when no name is passed.
        /// </summary>
        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        #endregion
    }   
}
