/*
 * Connects to the device named by the host program in its parameter file. The file is read as JSON
 * into the launch parameters and the auto-detecting communication is chosen, and only then does
 * the parent view model connect with the host's connection settings. A missing file, a file that
 * fails to deserialize, or no auto-detecting communication each shows an error notification and
 * returns without connecting.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonResources.ViewModel;
using CalibrationUtilityTool.CommonTools.Serialization;
using CalibrationUtilityTool.Config;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Models;
using CalibrationUtilityTool.ViewModels;
using DevExpress.Mvvm;

namespace CalibrationUtilityTool.Interaction
{
    /// <summary>
    /// Запуск из программы-хоста: подключается к прибору, указанному в файле параметров хоста
    /// </summary>
    public class EmbeddedViewModel
    {
        private MainWindowViewModel ParentViewModel { get; }

        public EmbeddedViewModel(MainWindowViewModel parentViewModel)
        {
            ParentViewModel = parentViewModel;
        }

        /// <summary>
        /// Being async void, it cannot be awaited, so the caller learns of the outcome only through
        /// the notifications and the parent's connection.
        /// </summary>
        public async void Start(INotificationService notificationService, ApplicationModel model, IEnumerable<ICommunication> communications)
        {
            if (!File.Exists(Default.AdjustmentToolParameterFilePath))
            {
                notificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationConfigurationCallErrorTitle, Resources.NotificationConfigurationCallParamsNotFoundMessage)).ShowAsync();
                return;
            }

            AdjustmentParametersInfo info;
            try
            {
                // If no communication reports the auto-detection protocol, First throws, and the
                // catch below reports it as a parameter mismatch, like a malformed file.
                info = (AdjustmentParametersInfo)Serialization.DeserializeJson(File.ReadAllText(Default.AdjustmentToolParameterFilePath), typeof(AdjustmentParametersInfo), AdjustmentParametersInfo.KnownType);
                // The host names only the connection, so the protocol is detected.
                model.Communication = communications.First(communication => communication.ProtocolName == Default.Protocols.AutoDetection);
            }
            catch (Exception)
            {
                notificationService.CreateCustomNotification(new NotificationViewModel(Resources.NotificationConfigurationCallErrorTitle, Resources.NotificationConfigurationCallParamsMismatchMessage)).ShowAsync();
                return;
            }

            await ParentViewModel.ConnectionToDevicesAsync(info.CommunicationSettings);
        }
    }
}
