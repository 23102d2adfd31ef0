/*
 * Holds one settable reference to an IGeneralCalibrationSerializer in its Serializer property and
 * nothing else.
 */
using CalibrationUtilityTool.CommonObject.DeviceMap;

namespace CalibrationUtilityTool.CommonObject.Communication
{
    /// <summary>
    /// Расширяет методы для класса <see cref="IDeviceCommunication"/>
    /// </summary>
    public class DeviceCommunicationExtension
    {
        public IGeneralCalibrationSerializer Serializer { get; set; }
    }
}
