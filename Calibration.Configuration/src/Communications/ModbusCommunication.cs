using System.Runtime.Serialization;

namespace Calibration.Configuration.Communications
{
    /// <summary>
    /// Where a parameter lies in the device's Modbus register map
    /// </summary>
    [DataContract]
    public class ModbusCommunication
    {
        /// <summary>
        /// Identifies the parameter among the device parameters
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public ushort Register { get; set; }

        /// <summary>
        /// Number of 16-bit registers
        /// </summary>
        [DataMember]
        public int Length { get; set; }

        [DataMember]
        public ModbusReadCommand ModbusReadCommand { get; set; }

        [DataMember]
        public ModbusWriteCommand ModbusWriteCommand { get; set; }
    }

    public enum ModbusReadCommand
    {
        ReadHoldingRegisters
    }

    public enum ModbusWriteCommand
    {
        WriteMultipleHoldingRegisters
    }
}
