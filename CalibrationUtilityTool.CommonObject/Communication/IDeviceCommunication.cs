namespace CalibrationUtilityTool.CommonObject.Communication
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;

    using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

    /// <summary>
    /// Device object
    /// </summary>
    public interface IDeviceCommunication
    {
        string ProtocolName { get; }

        /// <summary>
        /// Brief device description.
        /// </summary>
        string Address { get; }

        string Ver { get; }

        string Dev { get; }

        string Id { get; }

        /// <summary>
        /// Model of the device. May be null.
        /// </summary>
        Device CurrentDevice { get; set; }

        /// <summary>
        /// Check the current connection if online.
        /// </summary>
        /// <returns>true if all is readonly.</returns>
        Task<bool> CheckIsOnline();

        /// <summary>
        /// Write Parameter
        /// </summary>
        Task<ReadWriteResult> WriteParameters(IEnumerable<Parameter> parameters);

        /// <summary>
        /// Reding parameters based on connection.
        /// </summary>
        /// <param name="parameters">Parameters to reed.</param>
        /// <returns>Hash table with the name and a value of a parameter.</returns>
        Task < Dictionary < Parameter, object >> ReadParametersValues(IEnumerable<Parameter> parameters);

        /// <summary>
        /// Get model of the device. May update a device property in the moment of call.
        /// </summary>
        /// <param name="password">Password. Nullable.</param>
        /// <param name="cancellationToken">A SD token.</param>
        /// <returns>A task with Device.</returns>
        Task<Device> RereadDevice(string password, CancellationToken cancellationToken);

        T GetService<T>() where T : class;

        Dictionary < string, IDeviceService> AvailableServices { get; }
    }
}
