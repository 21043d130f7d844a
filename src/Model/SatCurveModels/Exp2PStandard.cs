/*
 * Defines the saturation curve y = a(1 - e^(-bx)) for the solvers: its value and its partial
 * derivatives in a and b. From fitted parameters it also derives the T1 time and the intensity.
 */
using System;
using MathNet.Numerics.LinearAlgebra;

using WvvmDemo.Model.SatCurveModels;
using WvvmDemo.Helpers;

namespace WvvmDemo.Model.SatCurveModels
{
    /// <summary>
    /// Represents a two-parameter exponential model as described:
    /// http://mathworld.wolfram.com/LeastSquaresFittingExponential.html
    /// </summary>
    internal class Exp2PStandard : NonlinearModel
    {
        public Exp2PStandard() : base(new[] { "a", "b" })
        {
        }

        public override string Name => "y = a * (1-exp(-b*x))";

        public override double GetValue(double x, Vector<double> parameters)
        {
            return parameters[0] * (1.0 - Math.Exp(-parameters[1] * x));
        }

        public override void GetGradient(double x, Vector<double> parameters, ref Vector<double> gradient)
        {
            // Partial derivatives in a and b; the solvers write these as one Jacobian row per
            // point.
            gradient[0] = 1.0 - Math.Exp(-parameters[1] * x);
            gradient[1] = parameters[0] * x * Math.Exp(-parameters[1] * x);
        }

        public override double GetT1(double[] SolutionParameters)
        {
            // At x = ln(10)/b the exponential is 0.1, so the curve reaches 0.9a. For example, b =
            // 0.5 gives T1 ≈ 4.605.
            return Math.Log(10.0) / SolutionParameters[1];
        }

        public override double GetIntensity(double[] SolutionParameters)
        {
            // This equals GetValue at T1.
            return SolutionParameters[0] * 0.9;
        }
    }
}
