/*
 * Reads a saturation-curve model name, lower and upper spec limits and TIME:HEIGHT pairs from the
 * command line. It fits the named model to the points with IntensityCalculator and prints the
 * intensity, T1, T2 and whether the intensity lies within the spec. The points pass from the
 * arguments into MeasuredValue objects and then into the ChartValues collection that the
 * calculator reads. The exit code is 0 on success, 1 on bad usage and 2 when the fit is invalid.
 */
using System;
using System.Globalization;
using System.Linq;
using LiveCharts;
using LiveCharts.Defaults;
using WvvmDemo.Helpers;
using WvvmDemo.Model;
using WvvmDemo.ViewModel;

namespace WvvmDemo.Example
{
    /// <summary>
    /// Fits measured points from the command line: MODEL LOWER UPPER TIME:HEIGHT...
    /// </summary>
    internal class Program
    {
        private static int Main(string[] args)
        {
            // At least six arguments are needed: the model, two limits and three points. The model
            // name must match a SatCurveModels entry exactly, so "exp2p" is refused.
            if (args.Length < 6 || !MainViewModel.SatCurveModels.Contains(args[0]))
            {
                Console.WriteLine("usage: MODEL LOWER UPPER TIME:HEIGHT TIME:HEIGHT TIME:HEIGHT [...]");
                Console.WriteLine("models: " + string.Join(", ", MainViewModel.SatCurveModels));
                return 1;
            }
            // With the invariant culture, "0.25" parses with a dot whatever the machine's locale.
            var culture = CultureInfo.InvariantCulture;
            // Skip(3) drops the model and both limits. The query is lazy and runs in the foreach
            // below. A pair without a colon throws at pair[1], and "1:2:3" keeps only the first
            // two parts.
            var measuredValues = args.Skip(3).Select(pair => pair.Split(':')).Select(pair => new MeasuredValue
            {
                Time = double.Parse(pair[0], culture),
                Height = double.Parse(pair[1], culture)
            });
            var points = new ChartValues<ObservablePoint>();
            foreach (var value in measuredValues)
            {
                points.Add(new ObservablePoint(value.Time, value.Height));
            }

            var calculator = new IntensityCalculator();
            var result = calculator.Calculate(points, args[0]);
            Console.WriteLine("Model:     " + calculator.GetCalculationModel().Name);
            // This returns before the limits are parsed, so malformed limits go unnoticed when the
            // fit fails.
            if (!result.GetSolutionValid())
            {
                Console.WriteLine("The fit is not valid.");
                return 2;
            }
            var spec = new SpecRangeIndicator
            {
                LowerLimit = double.Parse(args[1], culture),
                UpperLimit = double.Parse(args[2], culture)
            };
            // The range is computed before the value is classified, as the indicator tests also
            // do.
            spec.updateRange();
            spec.updateColorAndLabelByValue(result.GetIntentity());
            // Rounded for millimetres to three decimals, for example 0.12346 prints as 0.123.
            Console.WriteLine("Intensity: " + UnitUtils.ConvertHeightByUnit(result.GetIntentity(), culture, "mm") + " mm");
            Console.WriteLine("T1:        " + result.GetT1().ToString(culture));
            Console.WriteLine("T2:        " + result.GetT2().ToString(culture));
            // Trim drops the leading spaces that pad the label.
            Console.WriteLine("Spec:      " + spec.Label.Trim());
            return 0;
        }
    }
}
