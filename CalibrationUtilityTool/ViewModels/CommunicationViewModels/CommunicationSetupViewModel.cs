using DevExpress.Mvvm;
using DevExpress.Mvvm.DataAnnotations;
using DevExpress.Mvvm.POCO;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.Localization.Properties;
using CalibrationUtilityTool.Models;
using CalibrationUtilityTool.Properties;

namespace CalibrationUtilityTool.ViewModels.CommunicationViewModels
{
    [POCOViewModel]
    public class CommunicationSetupViewModel : ISupportParentViewModel
    {
        private List<ICommunication> _protocols;
        private ICommunication _selectedProtocol;
        private CommunicationChannel _selectedChannel;
        private ContentControl _currentProtocolView;

        /// <summary>
        /// Разрешает закрытие представления.
        /// </summary>
        public bool AllowClose => true;

        /// <summary>
        /// Родительская модель представления.
        /// </summary>
        public object ParentViewModel { get; set; }

        public ApplicationModel Config { get; }

        /// <summary>
        /// Команда для сохранения выбранных настроек подключения.
        /// </summary>
        public ICommand ApplayCommand { get; }

        /// <summary>
        /// Сервис для отображения различных сообщений и уведомлений.
        /// </summary>
        public INotificationService NotificationService => ParentViewModel.GetService<INotificationService>();
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="CommunicationSetupViewModel"/>
        /// с параметрами <paramref name="config"/> и <paramref name="communications"/>
        /// </summary>
        /// <param name="config">Модель отображения конфигурации приложения</param>
        /// <param name="communications">Коллекция протоколов связи</param>
        /// <param name="parent">Родительская модель представления</param>
        public CommunicationSetupViewModel(ApplicationModel config, IEnumerable<ICommunication> communications, object parent)
        {
            Config = config;
            ParentViewModel = parent;

            List<CommunicationChannel> channels = new List<CommunicationChannel>();
            // The input is materialized once because it is enumerated several times below and can
            // be a lazy sequence.
            IList<ICommunication> communicationList = communications as IList<ICommunication> ?? communications.ToList();
            List<ICommunication> failedCommunications = new List<ICommunication>();

            foreach (ICommunication communication in communicationList)
            {
                // A protocol that fails to report its channels is logged and left out of
                // Communications, so the remaining protocols stay usable.
                try
                {
                    channels.AddRange(communication.Channels);
                }
                catch (Exception ex)
                {
                    CalibrationUtilityTool.Config.Logging.JalmenexLogging.LogErrorException(GetType(), nameof(CommunicationSetupViewModel), "", $"Protocol {communication.Title}, error of get channels.", ex, "");
                    failedCommunications.Add(communication);
                }
            }

            // Список каналов связи сопоставляемых протоколов.
            Channels = channels.Distinct().OrderBy(ch => ch.Priority).ToList();

            // Проверяем наличие доступных интерфейсов для связи.
            if (!Channels.Any())
            {
                CalibrationUtilityTool.Config.Logging.JalmenexLogging.LogWarnMessage(GetType(), nameof(CommunicationSetupViewModel), "", "Channels list is null or empty", "");
            }

            Communications = communicationList.Except(failedCommunications).ToList();

            IList<CommunicationChannel> channelList = Channels as IList<CommunicationChannel> ?? Channels.ToList();
            // With no channels, nothing is selected, and SelectedProtocol stays null. In that case
            // CanApplySettingsToConfiguration returns false.
            if (channelList.Any())
            {
                // Получаем ранее выбранный канал связи для настройки выбора протокола.
                CommunicationChannel channel = channelList.FirstOrDefault(ch => ch.Title == Settings.Default.LastSelectedChannel);
                if (channel != null)
                {
                    // The field is set directly, bypassing the SelectedChannel setter. This avoids
                    // saving settings again and keeps the previously saved protocol from being
                    // replaced by the first one in the list.
                    _selectedChannel = channel;

                    // Protocols are sorted by title here but not in the SelectedChannel setter, so
                    // the list order depends on which path filled it.
                    _protocols = Communications.Where(com => com.Channels.Contains(_selectedChannel)).OrderBy(prot => prot.Title).ToList();
                    ICommunication selectedProtocol = _protocols.FirstOrDefault(pr => pr.Title == Settings.Default.LastSelectedProtocol);
                    IsProtocolVisible = _protocols.Count > 1 ? Visibility.Visible : Visibility.Collapsed;

                    // Задаем текущий протокол связи.
                    SelectedProtocol = selectedProtocol ?? Protocols.FirstOrDefault();
                }
                else
                {
                    // No saved channel matched, so the channel with the lowest Priority is chosen.
                    // The setter then picks the first protocol and saves both choices.
                    SelectedChannel = channelList.FirstOrDefault();
                }
            }

            // The third argument makes CanExecute be re-queried automatically through
            // CommandManager.
            ApplayCommand = new DelegateCommand(ApplySettingsToConfiguration, CanApplySettingsToConfiguration, true);
        }

        /// <summary>
        /// Возвращает коллекцию поддерживаемых протоколов.
        /// </summary>
        public IEnumerable<ICommunication> Communications { get; private set; }

        /// <summary>
        /// Возвращает или задает доступные каналы связи с учетом выбранного канала.
        /// </summary>
        public virtual IEnumerable<CommunicationChannel> Channels { get; set; }

        /// <summary>
        /// Возвращает интерфейсы связи с учетом выбранного канала связи из выпадающего списка.
        /// </summary>
        public List<ICommunication> Protocols
        {
            get => _protocols;
            private set
            {
                _protocols = value;

                // Every channel in Channels came from at least one protocol, so this list is not
                // empty when reached from SelectedChannel. An empty list would throw here.
                SelectedProtocol = value.First();

                IsProtocolVisible = _protocols.Count > 1 ? Visibility.Visible : Visibility.Collapsed;

                this.RaisePropertyChanged(vm => vm.Protocols);
            }
        }

        /// <summary>
        /// Возвращает или задает протокол для связи с устройством.
        /// </summary>
        public ICommunication SelectedProtocol
        {
            get => _selectedProtocol;
            set
            {
                _selectedProtocol = value;
                // Assigning null throws here, because the protocol is dereferenced immediately.
                CurrentProtocolView = SelectedProtocol.CommonProtocolView;

                this.RaisePropertyChanged(vm => vm.SelectedProtocol);
                // IsPortVisible is derived from the selected protocol, so it has to be re-raised
                // by hand.
                this.RaisePropertyChanged(vm => vm.IsPortVisible);

                // Запоминаем настройку для использования при следующих запусках.
                Settings.Default.LastSelectedProtocol = _selectedProtocol.Title;
                // Each selection change writes user settings straight to disk.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Визуальный элемент для ввода параметров подключения.
        /// </summary>
        public Visibility IsPortVisible => SelectedProtocol.PortContentControl == null ? Visibility.Collapsed : Visibility.Visible;

        /// <summary>
        /// Возвращает или задает флаг выбора протокола.
        /// </summary>
        public virtual Visibility IsProtocolVisible { get; set; }

        /// <summary>
        /// Возвращает или задает интерфейс для связи с устройством.
        /// </summary>
        public CommunicationChannel SelectedChannel
        {
            get => _selectedChannel;
            set
            {
                _selectedChannel = value;
                // Contains relies on CommunicationChannel equality. The same equality is used by
                // Distinct in the constructor.
                Protocols = Communications.Where(com => com.Channels.Contains(value)).ToList();

                this.RaisePropertyChanged(vm => vm.SelectedChannel);

                // Запоминаем настройку для использования при следующих запусках.
                Settings.Default.LastSelectedChannel = _selectedChannel.Title;
                // The protocol setter runs before this save, through Protocols, so both settings
                // are written to disk.
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Возвращает или задает представления сопоставляемого протокола.
        /// </summary>
        public ContentControl CurrentProtocolView

        {
            get => _currentProtocolView;
            set
            {
                _currentProtocolView = value;
                this.RaisePropertyChanged(vm => vm.CurrentProtocolView);
            }
        }

        /// <summary>
        /// Метод применения настроек подключения к устройству и окончании диалога.
        /// </summary>
        private void ApplySettingsToConfiguration()
        {
            Config.Communication = SelectedProtocol;
            // The dialog closes first. The connection is then started without awaiting it, and
            // only when the parent is a MainWindowViewModel.
            this.GetService<ICurrentWindowService>().Close();
            (ParentViewModel as MainWindowViewModel)?.ConnectionToDevicesAsync(SelectedChannel);
        }


        /// <summary>
        /// Метод проверки на разрешение/запрет применения настроек подключения к устройству.
        /// </summary>
        /// <returns></returns>
        private bool CanApplySettingsToConfiguration()
        {
            // The single & evaluates both null checks, but the && still prevents CanSearchDevice
            // from being read when SelectedProtocol is null.
            return SelectedChannel != null & SelectedProtocol != null && SelectedProtocol.CanSearchDevice;
        }

        #region Text
        /// <summary>
        /// Вкладка свойств протокола связи с устройством.
        /// </summary>
        public string ButtonText => Resources.ApplayTxt;

        /// <summary>
        /// Заголовок вкладки в режиме создания дубликата узла.
        /// </summary>
        public string TabHeaderTxt { get; set; }

        /// <summary>
        /// Заголовок выпадающего списка выбора интерфейса связи с устройством.
        /// </summary>
        public string ChannelTxt => Resources.ChannelTxt;

        /// <summary>
        /// Заголовок выпадающего списка выбора протокола связи с устройством.
        /// </summary>
        public string ProtocolTxt => Resources.ProtocolTxt;

        /// <summary>
        /// Заголовок выпадающего списка выбора протокола связи с устройством.
        /// </summary>
        public string ProtocolSettingsTxt => Resources.ProtocolSettingsTxt;

        /// <summary>
        /// Заголовок выпадающего списка выбора протокола связи с устройством.
        /// </summary>
        public string NetworkSettingsTxt => Resources.NetworkSettingsTxt;
        #endregion
    }
}
