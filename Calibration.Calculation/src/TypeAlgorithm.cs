namespace Calibration.Calculation
{
    /// <summary>
    /// The calibration formulas. The values are the formula numbers of the calibration tree.
    /// </summary>
    public enum TypeAlgorithm
    {
        /// <summary>
        /// y = x + a.
        /// </summary>
        Offset = 1,

        /// <summary>
        /// y = a·x + b.
        /// </summary>
        Linear = 2,

        /// <summary>
        /// y = a·x² + b·x + c.
        /// </summary>
        Quadratic = 3,

        /// <summary>
        /// y = x·b / (x + a), the resistance formula.
        /// </summary>
        Resistance = 4
    }
}
