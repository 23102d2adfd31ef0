namespace Calibration.Configuration.DataTypes
{
    /// <summary>
    /// Value types of the tree parameters, written in the tree by name
    /// </summary>
    public enum ConfigValueType
    {
        Null,
        Unsigned,
        Integer,
        UInteger,
        Float,
        DecimalWithErrorCode
    }

    /// <summary>
    /// Storage formats of the calibration tree
    /// </summary>
    public enum ProviderType
    {
        Json
    }

    /// <summary>
    /// Kinds of calibration scenarios
    /// </summary>
    public enum TypeScenario
    {
    }
}
