using System;
using MathNet.Numerics.LinearAlgebra.Double;
using MathNet.Numerics.LinearAlgebra;
using WvvmDemo.Model.SatCurveModels;

namespace WvvmDemo.Model.Solver
{
    /// <summary>
    /// The base class for all mathematical solvers.
    /// </summary>
    internal abstract class Solver
    {
        /// <summary>
        /// Computes the value of the given objective function.
        /// </summary>
        /// <param name="model">The model to be optimized.</param>
        /// <param name="pointCount">The number of data points to be used.</param>
        /// <param name="dataX">The x-data of the underlying data.</param>
        /// <param name="dataY">The y-data of the underlying data.</param>
        /// <param name="parameters">The model parameter vector to evaluate the objective function at.</param>
        /// <param name="value">The value of the objective function.</param>
        protected static void GetObjectiveValue(SatCurveModels.Model model, int pointCount, Vector<double> dataX, Vector<double> dataY, 
            Vector<double> parameters, out double value)
        {
            // Half the sum of squared residuals over the first pointCount points. For example,
            // residuals 0.1 and -0.2 give 0.5 × (0.01 + 0.04) = 0.025. The factor 0.5 makes the
            // gradient Jᵀr, and zero points give 0.
            value = 0;
            var modelValue = 0.0;
            for (var pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                modelValue = model.GetValue(dataX[pointIndex], parameters);
                value += Math.Pow(modelValue - dataY[pointIndex], 2);
            }
            value *= 0.5;
        }

        /// <summary>
        /// Computes the Jacobian of the given objective function.
        /// </summary>
        /// <remarks>
        /// \f$J\f$ is the vertically stacked transposed gradient vector of the objective function.
        /// </remarks>
        /// <param name="model">The model to be optimized.</param>
        /// <param name="pointCount">The number of data points to be used.</param>
        /// <param name="dataX">The x-data of the underlying data.</param>
        /// <param name="dataY">The y-data of the underlying data.</param>
        /// <param name="parameters">The model parameter vector to evaluate the objective function at.</param>
        /// <param name="jacobian">The Jacobian.</param>
        protected void GetObjectiveJacobian(SatCurveModels.Model model, int pointCount, Vector<double> dataX, Vector<double> dataY, 
            Vector<double> parameters, ref Matrix<double> jacobian)
        {
            // Row i is the model gradient at dataX[i]. Since residuals are model minus
            // measurement, this is also the Jacobian of the residuals. The matrix must already
            // have pointCount rows and parameters.Count columns.
            var parameterCount = parameters.Count;

            for (var pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                Vector<double> gradient = new DenseVector(parameterCount);
                model.GetGradient(dataX[pointIndex], parameters, ref gradient);

                jacobian.SetRow(pointIndex, gradient);
            }
        }
    }
}
