using log4net;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Reflection;
using WvvmDemo.Model.SatCurveModels;

namespace WvvmDemo.Model.Solver
{
    /// <summary>
    /// The base class for all solvers for nonlinear functions.
    /// </summary>
    internal abstract class NonlinearSolver : Solver
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Estimates the given model parameters using the actual x- and y- data.
        /// </summary>
        /// <param name="model">The model to be optimized.</param>
        /// <param name="solverOptions">The solver's options.</param>
        /// <param name="pointCount">The number of data points to be used.</param>
        /// <param name="dataX">The x-data of the underlying data.</param>
        /// <param name="dataY">The y-data of the underlying data.</param>
        /// <returns>The estimated parameters.</returns>
        public abstract double[] Estimate(SatCurveModels.Model model, SolverOptions solverOptions, int pointCount, Vector<double> dataX, 
            Vector<double> dataY);

        /// <summary>
        /// Stops on the first of three tests that holds: objective change at most
        /// MinimumDeltaValue, Euclidean step length at most MinimumDeltaParameters, or the
        /// iteration cap.
        /// </summary>
        protected static bool ShouldTerminate(double valueCurrent, double valueNew, int iterationCount,
            Vector<double> parametersCurrent, Vector<double> parametersNew, SolverOptions solverOptions)
        {
            // This is an absolute change, so a small rise stops the loop as readily as a small
            // fall.
            var error = Math.Abs(valueNew - valueCurrent);

            log.Debug("Iteration: " + iterationCount + " -- Error: " + error);

            
            if (error <= solverOptions.MinimumDeltaValue)
            {
                return true;
            }
            if (parametersNew.Subtract(parametersCurrent).Norm(2) <= solverOptions.MinimumDeltaParameters)
            {
                return true;
            }
            // Callers increment before calling, so a cap of N allows exactly N steps, and a cap of
            // 1 or less stops after the first.
            if (!(iterationCount < solverOptions.MaximumIterations))
            {
                return true;
            }

            return false;
        }
    }
}
