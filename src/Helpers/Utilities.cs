using System.Linq;

namespace WvvmDemo.Helpers
{
    public class Utilities
    {
        /// <summary>
        /// True only when every fitted parameter is a finite number above zero, as each model's T1
        /// needs.
        /// </summary>
        public static bool GetParamtersAreValid(double[] parameters)
        {
            return parameters != null && parameters.All(p => p > 0 && !double.IsInfinity(p));
        }
    }
}
