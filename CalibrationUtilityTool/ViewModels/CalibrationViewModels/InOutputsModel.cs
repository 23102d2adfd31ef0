using CalibrationUtilityTool.DataTypes;

namespace CalibrationUtilityTool.ViewModels.CalibrationViewModels
{
    /// <summary>
    /// One selectable group: its display name from the calibration tree and its kind.
    /// </summary>
    public record InOutputsModel
    {
        public IOType IoType { get; }

        public string Name { get; }

        /// <summary>
        /// The second parameter holds the group kind for any IOType value, not only inputs.
        /// </summary>
        public InOutputsModel(string name, IOType inputs)
        {
            Name = name;
            IoType = inputs;
        }
    }
}
