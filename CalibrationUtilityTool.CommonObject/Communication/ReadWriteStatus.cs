/*
 * Adds a settable NotWrittenParameters sequence to the partial ReadWriteResult and declares
 * ReadWriteStatus, the outcome its Status reports.
 */
namespace CalibrationUtilityTool.CommonObject.Communication
{
    using System.Collections.Generic;

    using CalibrationUtilityTool.CommonObject.ConfigurationClasses;

    public partial class ReadWriteResult
    {
        public IEnumerable<Parameter> NotWrittenParameters { get; set; }
    }

    public enum ReadWriteStatus
    {
        Success,
        Fail,
        PartialSuccess,
        Failed,
        Canceled,
        Aborted,
        Error
    }
}
