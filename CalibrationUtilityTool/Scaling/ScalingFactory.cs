/*
 * Chooses the IScaling implementation for a scaling type and passes the same tree, sensor, channel
 * and IO type to whichever one it builds. Callers can then convert values without knowing which
 * formula applies.
 */
using System;
using Calibration.Configuration.CalibrationTree;
using CalibrationUtilityTool.DataTypes;
using CalibrationConfiguration = Calibration.Configuration.CalibrationTree.CalibrationTree;

namespace CalibrationUtilityTool.Scaling
{
    public static class ScalingFactory
    {
        public static IScaling GetInstance(ScalingType scalingType, 
                                           CalibrationConfiguration calibrationTree, 
                                           Sensor selectedSensor, 
                                           string selectedChannel, 
                                           IOType ioType)
        {
            switch (scalingType)
            {
                case ScalingType.LinearCharacteristic:
                    return new LinearCharacteristicScaling(calibrationTree, selectedSensor, selectedChannel, ioType);
                case ScalingType.Resistance:
                    return new ResistanceScaling(calibrationTree, selectedSensor, selectedChannel, ioType);
                default:
                    // Any ScalingType value without a case is rejected here instead of returning
                    // null, including an integer cast to the enum that names no member.
                    throw new ArgumentOutOfRangeException(nameof(scalingType), scalingType, null);
            }
        }
    }
}
