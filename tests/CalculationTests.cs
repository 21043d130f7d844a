/*
 * Checks IntensityCalculator and both solvers against data built exactly from known curves. Curves
 * maps each model's formula text to a function of parameters and time, and Points samples a curve
 * at the five Times. The first theory checks that the fit recovers the parameters, and that T1,
 * intensity and T2 follow from the curve. The others check the invalid result and call each solver
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LiveCharts;
using LiveCharts.Defaults;
using MathNet.Numerics.LinearAlgebra.Double;
using WvvmDemo.Model;
using WvvmDemo.Model.SatCurveModels;
using WvvmDemo.Model.Solver;
using WvvmDemo.ViewModel;
using Xunit;

public class CalculationTests
{
    /// <summary>
    /// Five times that double from 1 to 16, enough points for the three-parameter model.
    /// </summary>
    static readonly double[] Times = { 1, 2, 4, 8, 16 };

    /// <summary>
    /// The keys equal the names the calculator reports, so they can be compared with
    /// GetCalculationModel().Name.
    /// </summary>
    static readonly Dictionary<string, Func<double[], double, double>> Curves = new Dictionary<string, Func<double[], double, double>>
    {
        { "y = a * (1-exp(-b*x))", (p, t) => p[0] * (1 - Math.Exp(-p[1] * t)) },
        { "y = a * (1-exp(-b*x^c))", (p, t) => p[0] * (1 - Math.Exp(-p[1] * Math.Pow(t, p[2]))) },
        { "y = (a*x) / (x+b)", (p, t) => p[0] * t / (t + p[1]) },
    };

    static ChartValues<ObservablePoint> Points(Func<double, double> height)
    {
        var values = new ChartValues<ObservablePoint>();
        foreach (var t in Times)
        {
            values.Add(new ObservablePoint(t, height(t)));
        }
        return values;
    }

    [Theory]
    [InlineData(0, "y = a * (1-exp(-b*x))", new[] { 0.3, 0.5 })]
    [InlineData(1, "y = a * (1-exp(-b*x^c))", new[] { 0.3, 0.5, 0.8 })]
    [InlineData(2, "y = (a*x) / (x+b)", new[] { 0.3, 2.0 })]
    public void Calculate_FitsExactDataAndReadsOffT1WhereDoublingAddsTenPercent(int modelIndex, string formula, double[] truth)
    {
        var curve = Curves[formula];
        var calculator = new IntensityCalculator();

        // The index picks from SatCurveModels in order, so index 0 pairs Exp2P with the first
        // formula.
        var result = calculator.Calculate(Points(t => curve(truth, t)), MainViewModel.SatCurveModels[modelIndex]);

        Assert.Equal(formula, calculator.GetCalculationModel().Name);
        Assert.True(result.GetSolutionValid());
        var fitted = result.GetSolutionParameters();
        Assert.Equal(truth.Length, fitted.Length);
        for (var i = 0; i < truth.Length; i++)
        {
            // Three decimals, since the solvers stop on tolerances rather than exactly.
            Assert.Equal(truth[i], fitted[i], 3);
        }
        var t1 = result.GetT1();
        // With a 0.3 and b 0.5, u = exp(-0.5*T1) gives 1+u = 1.1, so u = 0.1 and T1 = 2 ln 10,
        // about 4.605. The height is then 0.27 at T1 and 0.297 at 2*T1, which is 1.1 times 0.27.
        Assert.Equal(1.1 * curve(truth, t1), curve(truth, 2 * t1), 3);
        // Intensity is the curve height at T1, 0.27 in that example.
        Assert.Equal(curve(truth, t1), result.GetIntentity(), 5);
        // Exact equality: T2 is exactly twice T1.
        Assert.Equal(2 * t1, result.GetT2());
    }

    [Theory]
    [InlineData("Exp2P", -0.1)] // falling heights: the fit has a parameter below zero
    [InlineData("F2P", 0.0)]    // zero heights: the solver's matrix is singular and it throws
    public void Calculate_GivesAnInvalidResultWhenTheFitHasNoPositiveParameters(string model, double slope)
    {
        var result = new IntensityCalculator().Calculate(Points(t => slope * t), model);

        // The F2P solver throws, yet Calculate returns a result here instead of letting the
        // exception out.
        Assert.False(result.GetSolutionValid());
        // An invalid result has null parameters and zero intensity and T1, which is why Program
        // checks validity before reading them.
        Assert.Null(result.GetSolutionParameters());
        Assert.Equal(0, result.GetIntentity());
        Assert.Equal(0, result.GetT1());
    }

    [Fact]
    public void GaussNewton_EstimatesTheParametersOfExactData()
    {
        var truth = new[] { 0.3, 2.0 };
        var x = new DenseVector(Times);
        var y = new DenseVector(Times.Select(t => Curves["y = (a*x) / (x+b)"](truth, t)).ToArray());
        // Tolerances 1e-12 on value and 1e-9 on parameters, 100 iterations, starting near the
        // truth of 0.3 and 2.0.
        var options = new SolverOptions(false, 1e-12, 1e-9, 100, new DenseVector(new[] { 0.25, 1.5 }));

        var estimate = new GaussNewtonSolver().Estimate(new F2PStandard(), options, Times.Length, x, y);

        Assert.Equal(truth[0], estimate[0], 6);
        Assert.Equal(truth[1], estimate[1], 6);
    }

    [Fact]
    public void LevenbergMarquardt_KeepsTheAcceptedParametersWhenTheLastTrialIsWorse()
    {
        var x = new DenseVector(Times);
        var y = new DenseVector(Times.Select(t => Curves["y = a * (1-exp(-b*x))"](new[] { 0.3, 0.5 }, t)).ToArray());
        // From b = 2 the first, nearly Gauss-Newton step overshoots to b < 0, and one trial is allowed.
        var options = new SolverOptions(false, 1e-6, 1e-6, 1, new DenseVector(new[] { 0.3, 2.0 }));

        var estimate = new LevenbergMarquardtSolver().Estimate(new Exp2PStandard(), options, Times.Length, x, y);

        // The only trial is rejected, so the estimate is exactly the starting guess.
        Assert.Equal(new[] { 0.3, 2.0 }, estimate);
    }
}
