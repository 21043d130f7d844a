using System.Collections.ObjectModel;
using MathNet.Numerics;
using MathNet.Numerics.LinearAlgebra;
using WvvmDemo.Helpers;

namespace WvvmDemo.Model.SatCurveModels
{
    /// <summary>
    /// Base class for generic models.
    /// </summary>
    public abstract class Model
    {
        /// <summary>
        /// Set once at construction. Its count is the length of the parameter vector that
        /// subclasses index into.
        /// </summary>
        private readonly ReadOnlyCollection<string> parameterNames;

        /// <summary>
        /// Gets the name of the model.
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Computes the value of the model function at a (x,p) tuple.
        /// </summary>
        /// <param name="x">The independent (real) variable of the model function.</param>
        /// <param name="parameters">The parameter vector of the model function.</param>
        /// <returns>The value of the model function at the specified (x,p) tuple.</returns>
        public abstract double GetValue(double x, Vector<double> parameters);

        /// <summary>
        /// Computes the gradient of the residual function of the model at a (x,p) tuple.</summary>
        /// <param name="x">The independent (real) variable of the model function.</param>
        /// <param name="parameters">The parameter vector of the model function.</param>
        /// <param name="gradient">The gradient of the residual function of the model at the specified (x,p) tuple.</param>
        public abstract void GetGradient(double x, Vector<double> parameters, ref Vector<double> gradient);


        /// <summary>
        /// Takes the fitted parameters in the order of ParameterNames and returns the saturation
        /// time.
        /// </summary>
        public abstract double GetT1(double[] SolutionParameters);

        /// <summary>
        /// In every model here this is the curve value at the time returned by GetT1.
        /// </summary>
        public abstract double GetIntensity(double[] SolutionParameters);

        /// <summary>
        /// Gets an object that allows for iterating over the parameters of the model.
        /// </summary>
        public ReadOnlyCollection<string> ParameterNames => parameterNames;

        /// <summary>
        /// Initializes a new instance of the <see cref="Model"/> class.
        /// </summary>
        /// <param name="parameterNames">The names of the parameters of the model function.</param>
        protected Model(string[] parameterNames)
        {
            // ReadOnlyCollection wraps the given array without copying it.
            this.parameterNames = new ReadOnlyCollection<string>(parameterNames);
        }

        /// <summary>
        /// Computes the residual vector of the model function using the specified x-data, y-data, and parameter vector.
        /// </summary>
        /// <param name="pointCount">The number of data points to be used.</param>
        /// <param name="dataX">The x-data of the underlying data.</param>
        /// <param name="dataY">The y-data of the underlying data.</param>
        /// <param name="parameters">The parameter vector of the model function.</param>
        /// <param name="residual">The residual vector.</param>
        public void GetResidualVector(int pointCount, Vector<double> dataX, Vector<double> dataY, Vector<double> parameters, 
            ref Vector<double> residual)
        {
            // Residuals are model minus measurement, the sign the solvers depend on when they
            // subtract the step. residual must hold at least pointCount entries, and only those
            // are written.
            for (var pointIndex = 0; pointIndex < pointCount; pointIndex++)
            {
                var value = this.GetValue(dataX[pointIndex], parameters);
                residual[pointIndex] = value - dataY[pointIndex];
            }
        }


    }
}
