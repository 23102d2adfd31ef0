namespace CalibrationUtilityTool.CommonObject.ConfigurationClasses
{ 
    /// <summary>Parameter type</summary>
    public enum ElementType
    {
        /// <summary>Floating point</summary>
        Float = 0,
        /// <summary>Fixed point</summary>
        FixPoint,
        /// <summary>Unsigned</summary>
        Unsigned,
        /// <summary>Signed</summary>
        Signed,
        /// <summary>Enumeration</summary>
        Enum,
        /// <summary>Date and Time</summary>
        DateTime,
        /// <summary>Date</summary>
        Date,
        /// <summary>Time</summary>
        Time,
        /// <summary>String</summary>
        String,
        /// <summary>Byte Stream</summary>
        Stream,
        IpAddress,
    }
}
