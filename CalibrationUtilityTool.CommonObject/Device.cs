/*
 * Wraps one connected device: a root parameter catalogue, the IDeviceCommunication link, and a
 * converter that turns configuration tree nodes into Parameter objects. Reads and writes convert
 * the requested nodes, drop those without communication settings and hand the call to Retry.Do; an
 * AggregateException is logged with the device address and rethrown. The flat list of all
 * catalogue parameters is built lazily on first use. The online flag raises
 * DeviceOnlineStatusChanged only when it actually changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.CommonTools;
using CalibrationUtilityTool.Config.Logging;
using TreeNodeParameter = Calibration.Configuration.TreeNodes.Parameter;

namespace CalibrationUtilityTool.CommonObject
{
    public class Device
    {
        /// <summary>
        /// Used by ReadParameters and WriteParameters to convert each TreeNodeParameter before the
        /// device call.
        /// </summary>
        private readonly IParameterConvertor _paramConvertor;

        private IDeviceCommunication _deviceCommunication;
        /// <summary>
        /// Passed to Retry.Do together with a one-second TimeSpan.
        /// </summary>
        private const int NumberOfRetries = 3;
        private bool _isDeviceOnline;

        private Lazy<List<Parameter>> _allDeviceParameters;

        public event EventHandler<bool> DeviceOnlineStatusChanged;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="rootParameterCatalogue">Корневой каталог устройства</param>
        /// <param name="comDevice">Связь с устройством</param>
        /// <param name="paramConvertor">Конвертор параметра из конфигурационного файла в параметр контроллера</param>
        public Device(ParameterCatalogue rootParameterCatalogue, IDeviceCommunication comDevice, IParameterConvertor paramConvertor)
        {
            // A null catalogue is swapped for a fresh Empty one, so the parameter walk always has
            // a tree to visit.
            this.RootParameterCatalogue = rootParameterCatalogue ?? ParameterCatalogue.Empty;

            _paramConvertor = paramConvertor;

            // comDevice must not be null, as the setter dereferences it to set CurrentDevice back
            // to this device.
            DeviceCommunication = comDevice;
            DeviceCommunication.CurrentDevice = this;

            // Sets up the lazy list, which is read from the catalogue tree on first access to
            // AllDeviceParameters; changes to the tree after that are not seen.
            LazyInitialization();
        }

        /// <summary>
        /// Корневой каталог устройства
        /// </summary>
        public ParameterCatalogue RootParameterCatalogue { get; private set; }

        /// <summary>
        /// Дерево калибровки устройства
        /// </summary>
        public Calibration.Configuration.CalibrationTree.CalibrationTree CalibrationTree { get; set; }

        /// <summary>
        /// Название типа устройства
        /// </summary>
        public string DeviceName => DeviceCommunication?.Dev ?? string.Empty;

        /// <summary>
        /// Версия устройства
        /// </summary>
        public string DeviceVersion => DeviceCommunication?.Ver ?? string.Empty;

        /// <summary>
        /// Модификация устройства
        /// </summary>
        public string DeviceId => DeviceCommunication?.Id ?? string.Empty;

        /// <summary>
        /// Связь с устройством
        /// </summary>
        public IDeviceCommunication DeviceCommunication
        {
            get { return _deviceCommunication; }
            set
            {
                _deviceCommunication = value;
                _deviceCommunication.CurrentDevice = this;
            }
        }

        /// <summary>
        /// Получить или задать состояние субьекта
        /// </summary>
        public bool IsDeviceOnline
        {
            get
            {
                return _isDeviceOnline;
            }

            set
            {
                if (_isDeviceOnline == value)
                {
                    return;
                }

                _isDeviceOnline = value;
                RaiseDeviceOnlineStatusChanged();
            }
        }

        /// <summary>
        /// Получает значения параметров контроллера
        /// </summary>
        /// <param name="parameters">Список параметров для считывания</param>
        /// <returns>Параметры и их значения</returns>
        public async Task<Dictionary<Parameter, object>> ReadParameters(IEnumerable<TreeNodeParameter> parameters)
        {
            try
            {
                // ToList converts every node once, before the retried call, so each attempt reuses
                // the same Parameter objects; a converter exception other than AggregateException
                // passes straight out.
                var param = parameters.Select(p => _paramConvertor.Convert(p)).ToList();

                // Parameters whose CommunicationParameters is null are left out of the request
                // without notice, inside the retried delegate.
                return await Retry.Do(() => DeviceCommunication.ReadParametersValues(param.Where((par => par.CommunicationParameters != null))),
                    TimeSpan.FromSeconds(1), NumberOfRetries);
            }
            catch (AggregateException aq)
            {
                // Only AggregateException is logged, at info level with the device address, and
                // throw; rethrows it with its original stack trace.
                JalmenexLogging.LogInfoException(GetType(), nameof(ReadParameters), DeviceCommunication.Address, aq);

                throw;
            }
        }

        /// <summary>
        /// Отправляет значения параметров контроллеру
        /// </summary>
        /// <param name="parameters">Список параметров для записи</param>
        /// <returns>Параметры и их значения</returns>
        public async Task<ReadWriteResult> WriteParameters(IEnumerable<TreeNodeParameter> parameters)
        {
            try
            {
                // Same pattern as reading: each node is converted once, entries without
                // communication settings are skipped, and the write goes to Retry.Do with the same
                // one-second TimeSpan and NumberOfRetries.
                var param = parameters.Select(p => _paramConvertor.Convert(p)).ToList();

                return await
                    Retry.Do(() => DeviceCommunication.WriteParameters(param.Where((par => par.CommunicationParameters != null))),
                    TimeSpan.FromSeconds(1), NumberOfRetries);
            }
            catch (AggregateException aq)
            {
                JalmenexLogging.LogInfoException(GetType(), nameof(WriteParameters), DeviceCommunication.Address, aq);

                throw;
            }
        }

        /// <summary>
        /// Возвращает список всех параметров устройства
        /// </summary>
        public IReadOnlyList<Parameter> AllDeviceParameters => _allDeviceParameters.Value;

        /// <summary>
        /// Возвращает список всех параметров устройства
        /// </summary>
        private List<Parameter> GetAllParameters()
        {
            // Walks from the root depth first and lists each catalogue's own parameters before
            // those of its subcatalogues: root [a] with children S [b] and T [c] yields a, b, c.
            return GetAllParameters(RootParameterCatalogue);
        }

        /// <summary>
        /// Возвращает список всех параметров устройства для параметра каталога
        /// </summary>
        private static List<Parameter> GetAllParameters(ParameterCatalogue parameterCatalogue)
        {
            var parameterList = new List<Parameter>();
            parameterList.AddRange(parameterCatalogue.Parameters);

            foreach (var pc in parameterCatalogue.SubCatalogues)
            {
                parameterList.AddRange(GetAllParameters(pc));
            }

            return parameterList;
        }

        private void LazyInitialization()
        {
            _allDeviceParameters = new Lazy<List<Parameter>>(GetAllParameters);
        }

        private void RaiseDeviceOnlineStatusChanged()
        {
            // Passes the state already stored, so handlers that read IsDeviceOnline see the same
            // value.
            DeviceOnlineStatusChanged?.Invoke(this, IsDeviceOnline);
        }
    }
}
