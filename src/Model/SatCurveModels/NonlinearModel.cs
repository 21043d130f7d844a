namespace WvvmDemo.Model.SatCurveModels
{
    /// <summary>
    /// Base class for generic nonlinear models.
    /// </summary>
    internal abstract class NonlinearModel : Model
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NonlinearModel"/> class.
        /// </summary>
        /// <param name="parameterNames">The names of the parameters of the model function.</param>
        protected NonlinearModel(string[] parameterNames) : base(parameterNames)
        {
        }
    }
}
