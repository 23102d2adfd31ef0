namespace Calibration.Calculation.Models
{
    /// <summary>
    /// One calibration point.
    /// </summary>
    public class CheckPoint
    {
        /// <summary>
        /// Gets or sets the value measured at the point.
        /// </summary>
        public double X { get; set; }

        /// <summary>
        /// Gets or sets the reference value of the point.
        /// </summary>
        public double Y { get; set; }
    }
}
