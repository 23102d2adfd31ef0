// Stand-in for the measuring device: a simulated device behind the IDeviceCommunication link.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using CalibrationUtilityTool.Config;

namespace DeviceStandIn
{
    /// <summary>
    /// A device with a register map: a written value is read back from its register, typed by
    /// the parameter; input signals and status codes come from the description file; the
    /// coefficient store, which starts with the coefficients the description lists, is reached by
    /// writing an access code to 0xF0B0, then writing or reading the selected coefficient at 0xF0B2.
    /// </summary>
    public class SimulatedDevice : IDeviceCommunication
    {
        private const ushort CalibrationAccessRegistry = 0xF0B0;
        private const ushort CalibrationValueRegistry = 0xF0B2;

        private readonly Dictionary<ushort, object> _registers = new Dictionary<ushort, object>();
        private readonly Dictionary<uint, object> _coefficients = new Dictionary<uint, object>();
        private uint? _selectedCoefficient;

        public SimulatedDevice(string address, DeviceDescription description)
        {
            Address = address;
            Dev = description.Dev;
            Ver = description.Ver;
            Id = description.Id;
            description.Coefficients?.ForEach(c => _coefficients[c.AccessCode] = c.Value);
        }

        public string ProtocolName => Default.Protocols.Modbus;
        public string Address { get; }
        public string Ver { get; }
        public string Dev { get; }
        public string Id { get; }
        public Device CurrentDevice { get; set; }
        public Dictionary<string, IDeviceService> AvailableServices { get; } = new Dictionary<string, IDeviceService>();

        /// <summary>
        /// The device answers while its description can be read
        /// </summary>
        public Task<bool> CheckIsOnline()
        {
            return Task.FromResult(System.IO.File.Exists(DeviceDescription.Path));
        }

        public Task<ReadWriteResult> WriteParameters(IEnumerable<Parameter> parameters)
        {
            var written = new List<Parameter>();
            var failed = new List<Parameter>();
            foreach (var parameter in parameters)
            {
                var register = ((ModbusParameters)parameter.CommunicationParameters).Register;
                try
                {
                    if (register == CalibrationAccessRegistry)
                        _selectedCoefficient = System.Convert.ToUInt32(parameter.Value);
                    else if (register == CalibrationValueRegistry)
                        _coefficients[_selectedCoefficient ?? throw new InvalidOperationException("No coefficient selected")] = parameter.Value;
                    else
                        _registers[register] = Typed(parameter.Value, parameter.ParameterType);
                    written.Add(parameter);
                }
                catch (Exception)
                {
                    failed.Add(parameter);
                }
            }
            var status = failed.Count == 0 ? ReadWriteStatus.Success : written.Count == 0 ? ReadWriteStatus.Failed : ReadWriteStatus.PartialSuccess;
            return Task.FromResult(new ReadWriteResult(written, failed, status));
        }

        public Task<Dictionary<Parameter, object>> ReadParametersValues(IEnumerable<Parameter> parameters)
        {
            var description = DeviceDescription.Read();
            var measured = description.Signals.Concat(description.StatusRegisters).ToDictionary(r => r.Register, r => r.Value);
            var values = new Dictionary<Parameter, object>();
            foreach (var parameter in parameters)
            {
                var register = ((ModbusParameters)parameter.CommunicationParameters).Register;
                if (register == CalibrationValueRegistry)
                    values[parameter] = _selectedCoefficient.HasValue && _coefficients.TryGetValue(_selectedCoefficient.Value, out var coefficient) ? coefficient : null;
                else if (measured.TryGetValue(register, out var value) || _registers.TryGetValue(register, out value))
                    values[parameter] = Typed(value, parameter.ParameterType);
                else
                    values[parameter] = Typed(0, parameter.ParameterType);
            }
            return Task.FromResult(values);
        }

        /// <summary>
        /// A value as the device holds it for the element type; for a decimal, text that is no
        /// number, such as an error code, stays text
        /// </summary>
        private static object Typed(object value, ElementType type)
        {
            switch (type)
            {
                case ElementType.Unsigned:
                    return System.Convert.ToUInt32(value, CultureInfo.InvariantCulture);
                case ElementType.Signed:
                    return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
                default:
                    return value is string text && !double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out _)
                        ? text
                        : (object)System.Convert.ToSingle(value, CultureInfo.InvariantCulture);
            }
        }

        public Task<Device> RereadDevice(string password, CancellationToken cancellationToken)
        {
            return new DeviceConnector().GetDevice(Address, password);
        }

        public T GetService<T>() where T : class
        {
            return AvailableServices.Values.OfType<T>().FirstOrDefault();
        }
    }
}
