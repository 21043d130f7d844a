namespace WvvmDemo.ViewModel
{
    public class MainViewModel
    {
        /// <summary>
        /// Names of the saturation curve models, in the order IntensityCalculator reads them:
        /// Exp2PStandard, Exp3PStandard, F2PStandard.
        /// </summary>
        public static readonly string[] SatCurveModels = { "Exp2P", "Exp3P", "F2P" };
    }
}
