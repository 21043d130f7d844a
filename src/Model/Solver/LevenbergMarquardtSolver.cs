using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using System;
using System.Linq;
using WvvmDemo.Model.SatCurveModels;

namespace WvvmDemo.Model.Solver
{
    /// <summary>
    /// A linear solver for nonlinear functions.
    /// </summary>
    /// <remarks>
    /// \f[
    /// \mathbf{x}^{k+1} = \mathbf{x}^{k} + \left[\mathbf{J}^\mathsf{T}\mathbf{J}+\lambda\,\mathrm{diag}(\mathbf{J}^\mathsf{T}\mathbf{J}) \right]^{-1}\mathbf{J}^\mathsf{T}\mathbf{r}
    /// \f]
    /// - \f$\mathbf{J}\f$: Jacobian matrix
    /// - \f$\mathbf{r}\f$: residual vector
    /// </remarks>
    internal sealed class LevenbergMarquardtSolver : NonlinearSolver
    {
        /// <summary>
        /// Little damping at the start makes the first steps close to Gauss-Newton. Each accepted
        /// step divides lambda by 5 and each rejected one multiplies it by 5. For example, two
        /// acceptances give 1e-4 / 25 = 4e-6.
        /// </summary>
        const double LambdaInitial = 1e-4;
        const double LambdaFactor = 5.0;

        /// <summary>
        /// Estimates the given model parameters using the actual x- and y- data.
        /// </summary>
        /// <param name="model">The model to be optimized.</param>
        /// <param name="solverOptions">The solver's options.</param>
        /// <param name="pointCount">The number of data points to be used.</param>
        /// <param name="dataX">The x-data of the underlying data.</param>
        /// <param name="dataY">The y-data of the underlying data.</param>
        /// <returns>The estimated parameters.</returns>
        public override double[] Estimate(SatCurveModels.Model model, SolverOptions solverOptions, int pointCount, 
            Vector<double> dataX, Vector<double> dataY)
        {
            var iterationCount = 0;
            var parameterCount = solverOptions.Guess.Count;
            var lambdaCurrent = LambdaInitial;
            double[] solutionParameters = new double[parameterCount];

            //
            // Initialize
            //

            // Initial guess
            Vector<double> parametersCurrent = new DenseVector(solverOptions.Guess.ToArray());
            Vector<double> parametersNew = new DenseVector(parameterCount);

            // Initial value
            double valueCurrent;
            GetObjectiveValue(model, pointCount, dataX, dataY, parametersCurrent, out valueCurrent);

            //
            // Optimize
            //

            while (true)
            {
                // Compute new value
                double valueNew;

                Matrix<double> jacobian = new DenseMatrix(pointCount, parameterCount);
                Vector<double> residualVector = new DenseVector(pointCount);

                GetObjectiveJacobian(model, pointCount, dataX, dataY, parametersCurrent, ref jacobian);
                model.GetResidualVector(pointCount, dataX, dataY, parametersCurrent, ref residualVector);

                // Compute normal matrix and right-hand side
                var normalMatrix = jacobian.Transpose().Multiply(jacobian);
                // Damping is scaled by the diagonal of JᵀJ rather than the identity, so each
                // parameter is damped relative to its own curvature. A parameter whose gradient is
                // zero at every point still leaves the matrix singular.
                var diagonal = normalMatrix.Diagonal();
                var diagonalMatrix = new DiagonalMatrix(parameterCount, parameterCount, diagonal.ToArray());
               
                // Solve for step


                try
                {
                    // Residuals are model minus measurement, so the step is subtracted.
                    var step = normalMatrix.Add(diagonalMatrix.Multiply(lambdaCurrent)).Cholesky().Solve(jacobian.Transpose().Multiply(residualVector));
                    // Compute new parameters
                    parametersCurrent.Subtract(step, parametersNew);

                }
                catch (ArgumentException e)
                {
                    throw e;
                }

                // Get new value
                GetObjectiveValue(model, pointCount, dataX, dataY, parametersNew, out valueNew);

                // Rejected steps are counted too, so MaximumIterations limits trials, not
                // improvements.
                iterationCount++;

                // Store the best parameters so far: the trial if it improved, else the last accepted
                solutionParameters = (valueNew < valueCurrent ? parametersNew : parametersCurrent).ToArray();

                // Check termination condition
                if (ShouldTerminate(valueCurrent, valueNew, iterationCount, parametersCurrent, parametersNew,
                    solverOptions))
                {
                    break;
                }

                // Modify lambda and prepare for next iteration
                if (valueNew < valueCurrent)
                {
                    // On improvement the step is accepted and the damping moves toward
                    // Gauss-Newton.
                    lambdaCurrent = lambdaCurrent / LambdaFactor;

                    parametersNew.CopyTo(parametersCurrent);
                    valueCurrent = valueNew;
                }
                else
                {
                    // If the value is worse or equal, the current parameters and value are kept
                    // and damping rises, which shortens the next step toward gradient descent.
                    lambdaCurrent *= LambdaFactor;
                }
            }

            return solutionParameters;
        }
    }
}
