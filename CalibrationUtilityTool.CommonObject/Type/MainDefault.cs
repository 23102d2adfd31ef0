namespace CalibrationUtilityTool.CommonObject.Type
{
    /// <summary>
    /// Some of the constants
    /// </summary>
    public static class MainDefault
    {
        public static class CaseParameterType
        {
            public const string U = "U";

            public const string I = "I";

            public const string R = "R";

            public const string TCJ = "TCJ";
        }

        public static class CaseType
        {
            /// <summary>
            /// Type of case.
            /// IN this case a value is setting manually
            /// </summary>
            public const string CaseReferenceSignal = "ReferenceSignal";

            /// <summary>
            /// Type of case.
            /// </summary>
            public const string CaseMeasurementMeans = "MeasurementMeans";

            /// <summary>
            /// Type of case.
            /// IN this case a value is reading and setted manually
            /// </summary>
            public const string CaseManually = "Manually";
        }
    }
}
