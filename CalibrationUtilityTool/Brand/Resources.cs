namespace Brand.Properties
{
    /// <summary>
    /// Brand texts of the program
    /// </summary>
    public static class Resources
    {
        public static string ApplicationTitle => "Calibration Utility Tool";
    }
}
