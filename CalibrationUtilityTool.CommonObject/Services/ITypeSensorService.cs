/*
 * Device service giving read-only lists of Enum items for each integer container key.
 */
namespace CalibrationUtilityTool.CommonObject.Services
{
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.Communication;
    using CalibrationUtilityTool.CommonObject.ValueTypes;

    public interface ITypeSensorService : IDeviceService
    {
        IReadOnlyDictionary<int, IReadOnlyList<Enum>> ContainerItems { get; }
    }
}
