/*
 * Immutable record that pairs a calibration-tree group's display name with its IOType; record
 * equality compares both values.
 */
using CalibrationUtilityTool.DataTypes;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    public record InOutputsModel
    {
        public IOType IoType { get; }

        public string Name { get; }

        public InOutputsModel(string name, IOType ioType)
        {
            Name = name;
            IoType = ioType;
        }
    }
}
