/*
 * Holds the result of one curve fit (intensity, T1, fitted parameters and validity). The values
 * are set once in the constructor and read through getters.
 */
namespace WvvmDemo.Model.Solver
{
    public class SolvingResult
    {
        private double Intensity;
        private double T1;
        private bool SolutionValid;
        private double[] SolutionParameters;

        public SolvingResult(double Intensity,
                            double T1,
                            double[] SolutionParameters,
                            bool SolutionValid) 
        {
            this.Intensity = Intensity;
            this.T1 = T1;
            this.SolutionParameters = SolutionParameters;
            this.SolutionValid = SolutionValid;
        }

        public double GetIntentity()
        {
            return this.Intensity;
        }
        public double GetT1()
        {
            return this.T1;
        }
        /// <summary>
        /// T2 is not stored but derived as twice T1, so T1 = 4.5 gives 9.
        /// </summary>
        public double GetT2()
        {
            return this.T1 * 2;
        }
        public bool GetSolutionValid()
        {
            return this.SolutionValid;
        }
        /// <summary>
        /// Returns the stored array itself, so a caller's changes show in this result.
        /// </summary>
        public double[] GetSolutionParameters()
        {
            return this.SolutionParameters;
        }
    }
}
