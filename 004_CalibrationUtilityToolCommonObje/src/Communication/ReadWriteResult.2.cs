namespace CalibrationUtilityTool.CommonObject.Communication
{
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

    public class ReadWriteResult
    {
        public IEnumerable<Parameter> NotWrittenParameters { get; set; }

        public ReadWriteStatus Status { get; set; }
    }

    public enum ReadWriteStatus
    {
        Success,
        Fail,
        PartialSuccess
    }
}
