/*
 * Kind of plugin that a matching entry names: calibrator or editor.
 */
namespace CalibrationUtilityTool.CommonObject.Type
{
    public enum TypePlugin
    {
        Calibrator,
        Editor,
    }
}
