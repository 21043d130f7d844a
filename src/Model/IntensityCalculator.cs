/*
 * Fits a saturation curve to measured (x, y) points with a Levenberg–Marquardt solver. Calculate
 * copies the point coordinates into vectors, then picks the curve model and its starting
 * parameters by matching the model name against MainViewModel.SatCurveModels. After the solver
 * runs, valid parameters yield T1 and the curve value at T1, both rounded to 8 decimals. The
 * chosen model stays in a field, so GetCalculationModel returns the model from the most recent
 * Calculate call.
 */
using System;
using System.Linq;
using LiveCharts;
using LiveCharts.Defaults;
using MathNet.Numerics.LinearAlgebra;
using MathNet.Numerics.LinearAlgebra.Double;
using WvvmDemo.Model.SatCurveModels;
using WvvmDemo.ViewModel;
using WvvmDemo.Model.Solver;
using log4net;
using WvvmDemo.Helpers;

namespace WvvmDemo.Model
{
    public class IntensityCalculator
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Null until Calculate first matches a model name; replaced on each later match.
        /// </summary>
        private SatCurveModels.Model Model;
        private LevenbergMarquardtSolver Solver = new LevenbergMarquardtSolver();

        public SatCurveModels.Model GetCalculationModel()
        {
            return Model;
        }

        public SolvingResult Calculate(ChartValues<ObservablePoint> Values, string SatCurveModel)
        {
            var measurementCount = Values.Count;
          
            var X_Vector = new double[measurementCount];
            for (int i = 0; i < measurementCount; i++)
            {
                X_Vector[i] = Values[i].X;
            }
            // bestimmt die unabhängigen Kanten der x-Achse.
            Vector<double> x = new DenseVector(X_Vector);
            
            var Y_Vector = new double[measurementCount];
            for (int i = 0; i < measurementCount; i++)
            {
                Y_Vector[i] = Values[i].Y;
            }
            // bestimmt die abhängigen Kanten der y-Achse.
            Vector<double> y = new DenseVector(Y_Vector);

            // initial vector depending on result of prediction
            var a = Values.Max(point => point.Y);

           
            // Starting rate scales with the largest X, e.g. a largest X of 10 gives b = 0.5; a
            // largest X of 0 gives positive infinity.
            var b = 5 / Values.Max(point => point.X);
            Vector<double> initialGuess = null;

            // When the name matches none of the three entries, Model keeps its previous value and
            // initialGuess stays null.
            if (SatCurveModel.Equals(MainViewModel.SatCurveModels[0]))
            {
                Model = new Exp2PStandard();
                initialGuess = new DenseVector(new double[]
                {
                    a, b
                });
            }
            // The three-parameter model starts from b = 1 and d = 0.7 instead of the X-based rate.
            if (SatCurveModel.Equals(MainViewModel.SatCurveModels[1]))
            {
                Model = new Exp3PStandard();
                b = 1;
                var d = 0.7;
                initialGuess = new DenseVector(new double[]
                {
                    a, b, d
                });
            }
            if (SatCurveModel.Equals(MainViewModel.SatCurveModels[2]))
            {
                Model = new F2PStandard();
                b = 1;
                initialGuess = new DenseVector(new double[]
                {
                    a, b
                });
            }

            var solverOptions = new SolverOptions(
                false,
                0.000001,
                0.000001,
                100,
                initialGuess
            );

            try
            {
                // Levenberg-Marquardt algorithm    
                var solutionParameters = Solver.Estimate(Model, solverOptions, Values.Count, x, y);

                // Invalid parameters produce a zeroed result flagged false rather than an
                // exception.
                if (Utilities.GetParamtersAreValid(solutionParameters))
                {
                    // calculate the x intersection
                    var t1 = Math.Round(Model.GetT1(solutionParameters), 8);
                    // The curve value is evaluated at the already rounded T1, so value and T1 stay
                    // consistent with each other.
                    return new SolvingResult(Math.Round(Model.GetValue(t1, new DenseVector(solutionParameters)), 8), t1, solutionParameters, true);
                }
                else
                {
                    return new SolvingResult(0, 0, null, false);
                }
            }
            catch (ArgumentException argumentException)
            {
                log.Error(argumentException);
                return new SolvingResult(0, 0, null, false);
            }
            

        }
    }
}
