using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using System.Linq;
using WvvmDemo.Model.SatCurveModels;

namespace WvvmDemo.Model.Solver
{
    /// <summary>
    /// A linear solver for nonlinear functions.
    /// </summary>
    /// <remarks>
    /// \f[
    /// \mathbf{x}^{k+1} = \mathbf{x}^{k} + [\mathbf{J}^\mathsf{T}\mathbf{J}]^{-1}\mathbf{J}^\mathsf{T}\mathbf{r}
    /// \f]
    /// - \f$\mathbf{J}\f$: Jacobian matrix
    /// - \f$\mathbf{r}\f$: residual vector
    /// </remarks>
    internal sealed class GaussNewtonSolver : NonlinearSolver
    {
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
            Vector<double> dataX, 
            Vector<double> dataY)
        {
            var iterationCount = 0;
            // The guess length sets the parameter count, so it must equal the number of parameters
            // the model reads.
            var parameterCount = solverOptions.Guess.Count;
            // This is replaced in every iteration before the loop can exit, so its initial length
            // is never returned.
            double[] solutionParameters = new double[2];

            //
            // Initialize
            //

            // Initial guess
            Vector<double> parametersCurrent = new DenseVector(solverOptions.Guess.ToArray());
            // Residuals are model minus measurement, so the step is subtracted rather than added.
            // The result is written into this vector in place.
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
                
                // Both are rebuilt each iteration with one row per data point. pointCount must not
                // exceed the length of dataX or dataY.
                Matrix<double> jacobian = new DenseMatrix(pointCount, parameterCount);
                Vector<double> residualVector = new DenseVector(pointCount); 

                // The Jacobian and residuals are taken at the current parameters. The Cholesky
                // solve needs JᵀJ positive definite, so fewer usable points than parameters makes
                // it throw.
                GetObjectiveJacobian(model, pointCount, dataX, dataY, parametersCurrent, ref jacobian);
                model.GetResidualVector(pointCount, dataX, dataY, parametersCurrent, ref residualVector);

                // Solve for step
                var step = jacobian.Transpose().Multiply(jacobian).Cholesky().Solve(jacobian.Transpose().Multiply(residualVector));

                // Compute new parameters
                parametersCurrent.Subtract(step, parametersNew);

                // Get new value
                GetObjectiveValue(model, pointCount, dataX, dataY, parametersNew, out valueNew);

                // Store last guess
                solutionParameters = parametersNew.ToArray();

                iterationCount++;

                // Check termination condition
                if (ShouldTerminate(valueCurrent, valueNew, iterationCount, parametersCurrent, parametersNew,
                    solverOptions))
                {
                    // The parameters of the last step are returned whether or not that step
                    // lowered the objective value.
                    break;
                }

                // Prepare for next iteration
                parametersNew.CopyTo(parametersCurrent);
                // Keeps the next termination test comparing consecutive steps.
                valueCurrent = valueNew;
            }

            return solutionParameters;
        }
    }
}
