// Stand-in for the protocol plug-in: turns tree parameters into the parameters the device reads and writes.
using Calibration.Configuration.Communications;
using Calibration.Configuration.DataTypes;
using CalibrationUtilityTool.CommonObject.Communication;
using CalibrationUtilityTool.CommonObject.ConfigurationClasses;
using TreeNodeParameter = Calibration.Configuration.TreeNodes.Parameter;

namespace DeviceStandIn
{
    /// <summary>
    /// Wraps a tree parameter's communication, if it has one, in ModbusParameters, and maps its
    /// type name: Unsigned or UInteger to Unsigned, Integer to Signed, any other to Float.
    /// </summary>
    public class ParameterConvertor : IParameterConvertor
    {
        public Parameter Convert(TreeNodeParameter parameter)
        {
            var communication = parameter.Communication == null ? null : new ModbusParameters(parameter.Communication);
            return new Parameter(parameter.Name, ToElementType(parameter.ValueType), communication, parameter.Value, null);
        }

        private static ElementType ToElementType(string valueType)
        {
            switch (valueType)
            {
                case nameof(ConfigValueType.Unsigned):
                case nameof(ConfigValueType.UInteger):
                    return ElementType.Unsigned;
                case nameof(ConfigValueType.Integer):
                    return ElementType.Signed;
                default:
                    return ElementType.Float;
            }
        }
    }

    /// <summary>
    /// Register of a parameter; Id is the tree parameter's communication Id
    /// </summary>
    public class ModbusParameters : IParametersCommunication
    {
        public ModbusParameters(ModbusCommunication communication)
        {
            Id = communication.Id;
            Register = communication.Register;
        }

        public object Id { get; }

        public ushort Register { get; }
    }
}
