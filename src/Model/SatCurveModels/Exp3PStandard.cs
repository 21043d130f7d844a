/*
 * Defines the saturation curve y = a(1 - e^(-b x^c)) with its value and gradient for the solvers.
 * T1 is found by a step search, and the intensity is the curve value at that T1.
 */
using System;
using System.Reflection;
using log4net;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using WvvmDemo.Helpers;

namespace WvvmDemo.Model.SatCurveModels
{
    /// <summary>
    /// Represents a three parameter exponential model.
    /// \f$ y = a(1-e^{-b*x^c}) \f$
    /// </summary>
    internal class Exp3PStandard : NonlinearModel
    {

        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        public Exp3PStandard() : base(new[] { "a", "b", "c" })
        {
        }

        public override string Name => "y = a * (1-exp(-b*x^c))";

        public override double GetValue(double x, Vector<double> parameters)
        {
            return parameters[0] * (1.0 - Math.Exp(-parameters[1] * Math.Pow(x, parameters[2])));
        }

        public override void GetGradient(double x, Vector<double> parameters, ref Vector<double> gradient)
        {
            gradient[0] = 1.0 - Math.Exp(-parameters[1] * Math.Pow(x, parameters[2]));
            gradient[1] = parameters[0] * Math.Pow(x, parameters[2]) * Math.Exp(-parameters[1] * Math.Pow(x, parameters[2]));
            gradient[2] = parameters[0] * parameters[1] * Math.Pow(x, parameters[2]) * Math.Log(x) * Math.Exp(-parameters[1] * Math.Pow(x, parameters[2]));
        }

        public override double GetT1(double[] SolutionParameters)
        {
            
            double a = SolutionParameters[0];
            double b = SolutionParameters[1];
            double c = SolutionParameters[2];

            double currentT1 = 10.0;

            double stepSize = 10.0;

            // Iterate to find T1, where doubling the time raises the intensity by 10 %
            while (true)
            {
                // The margin is 1.1·y(T1) − y(2·T1). It is positive when doubling the time adds
                // less than 10 %.
                var tenPercentRuleMargin = 1.1 * a * (1 - Math.Exp(-b * Math.Pow(currentT1, c))) - a * (1 - Math.Exp(-b * Math.Pow(2 * currentT1, c)));

                // A positive margin moves T1 back by half the step, and a non-positive one moves
                // it forward by the whole step. The search starts at T1 = 10 with step 10. The
                // step halves 10, 5, 2.5 and so on, and the loop stops at the first positive
                // margin once the step is at or below 0.01, which is 0.009765625 at the earliest.
                if (tenPercentRuleMargin > 0.0)
                {
                    if (!(stepSize > 0.01))
                    {
                        break;
                    }

                    stepSize *= 0.5;
                    currentT1 -= stepSize;
                }
                else
                {
                    currentT1 += stepSize;
                }

                log.Debug("Current step size for finding T1: " + stepSize + " - T1: " + currentT1);
            }

            return currentT1;

        }

        

        public override double GetIntensity(double[] SolutionParameters)
        {
            // This calls GetT1, so the whole search runs again for every intensity request.
            return SolutionParameters[0] * (1.0 - Math.Exp(-SolutionParameters[1] * Math.Pow(GetT1(SolutionParameters), SolutionParameters[2])));
        }
    }
}
