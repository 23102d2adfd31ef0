/*
 * Checks CoefficientsCalculator.Calculate against points made from known coefficients. Formula
 * evaluates each algorithm's curve, Points samples it at the given X values, and the theory
 * expects the fit to give the same coefficients back. A second test feeds point sets that allow no
 * fit or are too short, and expects a different exception type for each kind.
 */
using System;
using System.Linq;
using Calibration.Calculation;
using Calibration.Calculation.Models;
using Xunit;

namespace CalibrationUtilityTool.Tests
{
    public class CalculationTests
    {
        /// <summary>
        /// Evaluates the formula of the algorithm with the coefficients a, b, c.
        /// </summary>
        static double Formula(TypeAlgorithm algorithm, double[] k, double x)
        {
            // The default branch serves Resistance, y = x·b/(x + a) with a = k[0] and b = k[1].
            // For example, a = 1000, b = 2000 and x = 100 give 200000/1100 ≈ 181.8.
            switch (algorithm)
            {
                case TypeAlgorithm.Offset: return x + k[0];
                case TypeAlgorithm.Linear: return k[0] * x + k[1];
                case TypeAlgorithm.Quadratic: return k[0] * x * x + k[1] * x + k[2];
                default: return x * k[1] / (x + k[0]);
            }
        }

        /// <summary>
        /// Each Y comes from the same coefficients, so the points lie exactly on the curve.
        /// </summary>
        static CheckPoint[] Points(TypeAlgorithm algorithm, double[] coefficients, params double[] xs) =>
            xs.Select(x => new CheckPoint { X = x, Y = Formula(algorithm, coefficients, x) }).ToArray();

        [Theory]
        // as many points as coefficients: exact solve
        [InlineData(TypeAlgorithm.Offset, new[] { -0.75 }, new[] { 12.5 })]
        [InlineData(TypeAlgorithm.Linear, new[] { 1.02, -0.3 }, new[] { 4.0, 20.0 })]
        [InlineData(TypeAlgorithm.Quadratic, new[] { 2e-6, 1.001, -0.5 }, new[] { 0.0, 500.0, 1000.0 })]
        [InlineData(TypeAlgorithm.Resistance, new[] { 1000.0, 2000.0 }, new[] { 100.0, 3000.0 })]
        // more points than coefficients: least squares
        [InlineData(TypeAlgorithm.Linear, new[] { 0.98, 0.1 }, new[] { 0.0, 2.5, 5.0, 7.5, 10.0 })]
        public void Calculate_RecoversTheCoefficientsOfExactPoints(TypeAlgorithm algorithm, double[] coefficients, double[] xs)
        {
            var result = CoefficientsCalculator.Calculate(algorithm, Points(algorithm, coefficients, xs));
            Assert.Equal(coefficients.Length, result.Length);
            // The tolerance is relative above a size of 1 and an absolute 1e-9 below it. So 2e-6
            // must come back within ±1e-9, and 1000 within ±1e-6.
            for (var i = 0; i < coefficients.Length; i++)
                Assert.Equal(coefficients[i], result[i], 1e-9 * Math.Max(1, Math.Abs(coefficients[i])));
        }

        [Fact]
        public void Calculate_FailsWhenThePointsCannotBeFitted()
        {
            var sameX = new[] { new CheckPoint { X = 2, Y = 1 }, new CheckPoint { X = 2, Y = 5 } };
            Assert.Throws<InvalidOperationException>(() => CoefficientsCalculator.Calculate(TypeAlgorithm.Linear, sameX));
            // Both points have Y = 2X. Putting them into y·(x + a) = b·x gives 2a − b = −2 and 2a
            // − b = −6, which no a and b satisfy.
            var sameRatio = new[] { new CheckPoint { X = 1, Y = 2 }, new CheckPoint { X = 3, Y = 6 } };
            Assert.Throws<InvalidOperationException>(() => CoefficientsCalculator.Calculate(TypeAlgorithm.Resistance, sameRatio));
            // Too few points (two for a quadratic, none for an offset) are expected as
            // ArgumentException, not InvalidOperationException.
            Assert.Throws<ArgumentException>(() => CoefficientsCalculator.Calculate(TypeAlgorithm.Quadratic, Points(TypeAlgorithm.Quadratic, new[] { 1.0, 2, 3 }, 0, 1)));
            Assert.Throws<ArgumentException>(() => CoefficientsCalculator.Calculate(TypeAlgorithm.Offset, new CheckPoint[0]));
        }
    }
}
