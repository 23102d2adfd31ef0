/*
 * Moves calibration coefficients between the device and their Parameter objects over Modbus
 * holding registers, one coefficient at a time. Each public method loops over its parameters,
 * reaches the ContainerSystemParameter through CalibrationCoefficient.AccessRule, and calls
 * ReadParameterAsync or WriteParameterAsync. Both helpers first write a packed access code to
 * CalibrationAccessRegistry, then read or write two registers at CalibrationValueRegistry. A
 * failure on any coefficient is rethrown as CalibrationServiceException with its name, which ends
 * the loop and leaves earlier coefficients already processed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using Calibration.Configuration.CalibrationTree;
using Calibration.Configuration.CalibrationTree.Base;
using Calibration.Configuration.CalibrationTree.ContainerSystem;
using Calibration.Configuration.Communications;
using Calibration.Configuration.DataTypes;
using CalibrationUtilityTool.CommonObject;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.Exceptions;
using CalibrationUtilityTool.Services.Interfaces;

namespace CalibrationUtilityTool.Services
{
    public class ContainerSystemCalibrationService : ICalibrationCoefficientsService
    {
        /// <summary>
        /// Set once in the constructor and used for every register exchange; calls on one instance
        /// share it.
        /// </summary>
        private Device Device { get; }
        public ContainerSystemCalibrationService(Device device)
        {
            Device = device;
        }

        public async Task BackupDataAsync(IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                try
                {
                    // The read fills the access rule's Value first, and only then is it copied
                    // into Value and BackupValue, so a failed read leaves both unchanged.
                    await ReadParameterAsync((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter);
                    parameter.Value = ((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter)?.Value;
                    parameter.BackupValue = parameter.Value;
                }
                catch (Exception)
                {
                    // A parameter that is not a CalibrationCoefficient gives a null access rule,
                    // fails on dereference inside the helper and reaches this point with a null
                    // name.
                    throw new CalibrationServiceException((parameter as CalibrationCoefficient)?.Name);
                }
            }
        }

        public async Task RestoreDataAsync(IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                try
                {
                    ((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter).Value = parameter.BackupValue;
                    // Value is set before the write, so it already holds the backup value when the
                    // write then throws.
                    parameter.Value = parameter.BackupValue;
                    await WriteParameterAsync((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter);
                }
                catch (Exception)
                {
                    throw new CalibrationServiceException((parameter as CalibrationCoefficient)?.Name);
                }
            }
        }

        /// <summary>
        /// Writes each default value to the device, stopping at the first parameter that fails; a
        /// coefficient initialized no longer holds a written value (WasSet), so a restore puts it back.
        /// </summary>
        public async Task InitializeAsync(IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                try
                {
                    ((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter).Value = parameter.DefaultValue;
                    parameter.Value = parameter.DefaultValue;
                    (parameter as CalibrationCoefficient).WasSet = false;
                    // WasSet is cleared before the write, so it stays false even when the write
                    // fails, unlike SetDataAsync, which sets its flag only after success.
                    await WriteParameterAsync((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter);
                }
                catch (Exception)
                {
                    throw new CalibrationServiceException((parameter as CalibrationCoefficient)?.Name);
                }
            }
        }

        public async Task SetDataAsync(IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                try
                {
                    ((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter).Value = parameter.Value;
                    // WasSet becomes true only once the write returns, so a coefficient whose
                    // write throws keeps its earlier flag.
                    await WriteParameterAsync((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter);
                    (parameter as CalibrationCoefficient).WasSet = true;
                }
                catch (Exception)
                {
                    throw new CalibrationServiceException((parameter as CalibrationCoefficient)?.Name);
                }
            }
        }

        public async Task ReadDataAsync(IEnumerable<Parameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                try
                {
                    await ReadParameterAsync((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter);
                    // Same read path as BackupDataAsync, but BackupValue is left as it was.
                    parameter.Value = ((parameter as CalibrationCoefficient)?.AccessRule as ContainerSystemParameter)?.Value;
                }
                catch (Exception)
                {
                    throw new CalibrationServiceException((parameter as CalibrationCoefficient)?.Name);
                }
            }
        }

        private async Task ReadParameterAsync(ContainerSystemParameter containerSystemParameter)
        {
            // Both helper parameters are built fresh on each call, so no Modbus settings carry
            // over between coefficients.
            Parameter accessParameter = GetAccessParameter(containerSystemParameter.AccessParameter.AccessCode);
            Parameter valueParameter = CreateDefaultParameter();
            valueParameter.ValueType = ConfigValueType.Integer.ToString();
            ((ModbusCommunication)valueParameter.Communication).ModbusReadCommand = ModbusReadCommand.ReadHoldingRegisters;
            ((ModbusCommunication)valueParameter.Communication).Register = CalibrationValueRegistry;
            ((ModbusCommunication)valueParameter.Communication).Length = 2;
            // The access code write must succeed before the value register is read; two 16-bit
            // registers are read and treated as an Integer.
            ReadWriteResult result = await Device.WriteParameters(new []{accessParameter});

            // Failed, Canceled, Aborted and Error count as failure; any other status lets the read go ahead.
            if (result.Status == ReadWriteStatus.Failed || result.Status == ReadWriteStatus.Canceled || result.Status == ReadWriteStatus.Aborted || result.Status == ReadWriteStatus.Error)
            {
                throw new Exception("Access parameter write error");
            }

            var dictionary = await Device.ReadParameters(new[] { valueParameter });
            // An empty result or a null first value counts as a failed read.
            if (!dictionary.Any() || dictionary.First().Value == null)
            {
                throw new Exception("Value parameter read error");
            }
            // Only the first dictionary entry is used, since exactly one parameter was requested.
            containerSystemParameter.Value = Convert.ToDouble(dictionary.First().Value);
        }

        private async Task WriteParameterAsync(ContainerSystemParameter containerSystemParameter)
        {
            Parameter accessParameter = GetAccessParameter(containerSystemParameter.AccessParameter.AccessCode);
            Parameter valueParameter = CreateDefaultParameter();
            valueParameter.ValueType = ConfigValueType.Integer.ToString();
            // The double is converted through its string form; commas become points, so "1,5" from
            // a comma-decimal culture parses as 1.5f under the invariant culture.
            valueParameter.Value = float.Parse(containerSystemParameter.Value.ToString().Replace(',', '.'), CultureInfo.InvariantCulture);
            ((ModbusCommunication)valueParameter.Communication).ModbusReadCommand = ModbusReadCommand.ReadHoldingRegisters;
            ((ModbusCommunication)valueParameter.Communication).ModbusWriteCommand = ModbusWriteCommand.WriteMultipleHoldingRegisters;
            ((ModbusCommunication)valueParameter.Communication).Register = CalibrationValueRegistry;
            ((ModbusCommunication)valueParameter.Communication).Length = 2;

            // The access code is written again before every value write, exactly as in
            // ReadParameterAsync.
            ReadWriteResult result = await Device.WriteParameters(new[] { accessParameter });
            if (result.Status == ReadWriteStatus.Failed || result.Status == ReadWriteStatus.Canceled || result.Status == ReadWriteStatus.Aborted || result.Status == ReadWriteStatus.Error)
            {
                throw new Exception("Access parameter write error");
            }

            // Reached only when the access write passed the status test, so the value register is
            // never written without it.
            result = await Device.WriteParameters(new []{valueParameter});
            if (result.Status == ReadWriteStatus.Failed || result.Status == ReadWriteStatus.Canceled || result.Status == ReadWriteStatus.Aborted || result.Status == ReadWriteStatus.Error)
            {
                throw new Exception("Value parameter write error");
            }
        }

        /// <summary>
        /// Builds an unsigned two-register write of the packed access code to
        /// CalibrationAccessRegistry.
        /// </summary>
        private static Parameter GetAccessParameter(AccessCode accessCode)
        {
            Parameter parameter = CreateDefaultParameter();
            parameter.ValueType = ConfigValueType.Unsigned.ToString();
            parameter.Value = (uint)GetAccessCode(accessCode);
            ((ModbusCommunication)parameter.Communication).ModbusReadCommand = ModbusReadCommand.ReadHoldingRegisters;
            ((ModbusCommunication)parameter.Communication).ModbusWriteCommand = ModbusWriteCommand.WriteMultipleHoldingRegisters;
            ((ModbusCommunication)parameter.Communication).Register = CalibrationAccessRegistry;
            ((ModbusCommunication)parameter.Communication).Length = 2;
            return parameter;
        }

        /// <summary>
        /// Every Parameter gets its own ModbusCommunication, which lets callers cast Communication
        /// without a type check.
        /// </summary>
        private static Parameter CreateDefaultParameter()
        {
            return new Parameter()
            {
                ValueType = ConfigValueType.Null.ToString(),
                DefaultValue = 0,
                BackupValue = 0,
                Value = 0,
                Communication = new ModbusCommunication()
            };
        }

        private static int GetAccessCode(AccessCode accessCode)
        {
            // Param1 keeps 6 bits at shift 10, and Param2 and Param3 keep 5 bits at shifts 5 and
            // 0; for 1, 2, 3 this gives 0x13260000 + 0x400 + 0x40 + 0x3 = 0x13260443, and a Param1
            // of 64 is masked to 0.
            return 0x13260000 + ((accessCode.Param1 & 0b111111) << 10) + ((accessCode.Param2 & 0b011111) << 5) + (accessCode.Param3 & 0b011111);
        }

        public static readonly ushort CalibrationAccessRegistry = 0xF0B0; //Регистр, в который записывается код получения доступа
        public static readonly ushort CalibrationValueRegistry = 0xF0B2;  //Регистр, в который просиходит чтение/запись ОПЗУ
    }
}
