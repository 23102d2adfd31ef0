using System;
using System.Collections.Generic;
using Calibration.Calculation.Models;

namespace Calibration.Calculation
{
    /// <summary>
    /// Calculates the calibration coefficients of a formula from the calibration points.
    /// </summary>
    public static class CoefficientsCalculator
    {
        /// <summary>
        /// A column whose part independent of the previous columns is below this share of its length
        /// makes the system singular.
        /// </summary>
        const double SingularTolerance = 1e-10;

        /// <summary>
        /// Calculates the coefficients of the algorithm: exactly when there are as many points as
        /// coefficients, by least squares when there are more.
        /// </summary>
        /// <param name="algorithm">The calibration formula.</param>
        /// <param name="points">The calibration points.</param>
        /// <returns>The coefficients in the order a, b, c of the formula.</returns>
        /// <exception cref="ArgumentException">There are fewer points than coefficients, or the algorithm is unknown.</exception>
        /// <exception cref="InvalidOperationException">The points do not determine the coefficients.</exception>
        public static double[] Calculate(TypeAlgorithm algorithm, IReadOnlyList<CheckPoint> points)
        {
            var count = CoefficientCount(algorithm);
            if (points.Count < count)
                throw new ArgumentException($"{algorithm} needs at least {count} points, got {points.Count}.", nameof(points));

            // Each point gives one row of the linear system: row · coefficients = rhs.
            var rows = new double[points.Count][];
            for (var i = 0; i < points.Count; i++)
            {
                double x = points[i].X, y = points[i].Y;
                switch (algorithm)
                {
                    case TypeAlgorithm.Offset: rows[i] = new[] { 1, y - x }; break;
                    case TypeAlgorithm.Linear: rows[i] = new[] { x, 1, y }; break;
                    case TypeAlgorithm.Quadratic: rows[i] = new[] { x * x, x, 1, y }; break;
                    default: rows[i] = new[] { y, -x, -x * y }; break; // a·y − b·x = −x·y
                }
            }
            return SolveLeastSquares(rows, count);
        }

        /// <summary>
        /// Gets the number of coefficients of the algorithm.
        /// </summary>
        static int CoefficientCount(TypeAlgorithm algorithm)
        {
            switch (algorithm)
            {
                case TypeAlgorithm.Offset: return 1;
                case TypeAlgorithm.Linear: return 2;
                case TypeAlgorithm.Quadratic: return 3;
                case TypeAlgorithm.Resistance: return 2;
                default: throw new ArgumentOutOfRangeException(nameof(algorithm), algorithm, "Unknown calibration algorithm.");
            }
        }

        /// <summary>
        /// Solves the rows [coefficients..., rhs] in the least-squares sense by a QR factorization
        /// (modified Gram-Schmidt on the augmented columns); exact when the system is square.
        /// </summary>
        static double[] SolveLeastSquares(double[][] rows, int count)
        {
            var r = new double[count, count + 1];
            var lengths = new double[count];
            for (var k = 0; k < count; k++)
                lengths[k] = ColumnLength(rows, k);
            for (var k = 0; k < count; k++)
            {
                var norm = ColumnLength(rows, k);
                if (norm == 0 || norm <= SingularTolerance * lengths[k])
                    throw new InvalidOperationException("The calibration points do not determine the coefficients.");
                r[k, k] = norm;
                foreach (var row in rows)
                    row[k] /= norm;
                for (var j = k + 1; j <= count; j++)
                {
                    double dot = 0;
                    foreach (var row in rows)
                        dot += row[k] * row[j];
                    r[k, j] = dot;
                    foreach (var row in rows)
                        row[j] -= dot * row[k];
                }
            }
            var coefficients = new double[count];
            for (var k = count - 1; k >= 0; k--)
            {
                var sum = r[k, count];
                for (var j = k + 1; j < count; j++)
                    sum -= r[k, j] * coefficients[j];
                coefficients[k] = sum / r[k, k];
            }
            return coefficients;
        }

        /// <summary>
        /// Gets the Euclidean length of the column k of the rows.
        /// </summary>
        static double ColumnLength(double[][] rows, int k)
        {
            double sum = 0;
            foreach (var row in rows)
                sum += row[k] * row[k];
            return Math.Sqrt(sum);
        }
    }
}
