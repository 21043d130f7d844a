using MathNet.Numerics.LinearAlgebra;

namespace WvvmDemo.Model.Solver
{
    /// <summary>
    /// Termination limits and initial guess for the nonlinear solvers, set only at construction.
    /// </summary>
    public class SolverOptions
    {
        /// <param name="flag">Passed by the calculator and read by no solver.</param>
        public SolverOptions(bool flag, double minimumDeltaValue, double minimumDeltaParameters, int maximumIterations,
            Vector<double> guess)
        {
            MinimumDeltaValue = minimumDeltaValue;
            MinimumDeltaParameters = minimumDeltaParameters;
            MaximumIterations = maximumIterations;
            Guess = guess;
        }

        public double MinimumDeltaValue { get; }
        public double MinimumDeltaParameters { get; }
        public int MaximumIterations { get; }
        public Vector<double> Guess { get; }
    }
}
