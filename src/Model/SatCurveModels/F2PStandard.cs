/*
 * Defines the hyperbolic saturation curve y = ax/(x+b) with its value and gradient for the
 * solvers, and gives T1 and intensity in closed form.
 */
using MathNet.Numerics.LinearAlgebra;
using WvvmDemo.Helpers;

namespace WvvmDemo.Model.SatCurveModels
{
    /// <summary>
    /// Represents a Two Parameter Hyperbolic Model \f$ y=\frac{ax}{x+b} \f$
    /// </summary>
    internal class F2PStandard : NonlinearModel
    {
        public F2PStandard() : base(new[] { "a", "b" })
        {
        }

        public override string Name => "y = (a*x) / (x+b)";

        public override double GetValue(double x, Vector<double> parameters)
        {
            return parameters[0] * x / (x + parameters[1]);
        }

        public override void GetGradient(double x, Vector<double> parameters, ref Vector<double> gradient)
        {
            gradient[0] = x / (parameters[1] + x);
            gradient[1] = -parameters[0] * x / ((x + parameters[1]) * (x + parameters[1]));
        }

        public override double GetT1(double[] SolutionParameters)
        {
            // At x = 4.5b the curve is 9a/11, and at 9b it is 0.9a, exactly 1.1 times that. For
            // example, b = 2 gives T1 = 9.
            return (9.0 * SolutionParameters[1]) / 2.0;
        }

        public override double GetIntensity(double[] SolutionParameters)
        {
            // This equals GetValue at T1.
            return ((9.0 * SolutionParameters[0]) / 11.0);
        }
    }
}
