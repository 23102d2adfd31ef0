/*
 * Metadata attached to the lazily created case and case tool modules.
 */
namespace CalibrationUtilityTool.CommonObject.CalibrationCases
{
    public interface IPluginMetadata
    {
        string TypeName { get; }
    }
}
