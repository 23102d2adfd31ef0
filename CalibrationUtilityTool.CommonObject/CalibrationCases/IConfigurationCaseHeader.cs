/*
 * Read-only summary of a stored calibration case that the case manager lists and passes back to
 * load, save, rename or delete the full case.
 */
namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    using Calibration.Configuration.DataTypes;

    public interface IConfigurationCaseHeader
    {
        int Id { get; }

        string Name { get; }

        string TypeDev { get; }

        string Tooltip { get; }

        string ProtocolName { get; }

        string Dev { get; }

        object Bundle { get; }

        int Order { get; }

        TypeScenario Type { get; }

        /// <summary>
        /// Checked is the only writable member of the header.
        /// </summary>
        bool Checked { get; set; }
    }
}
