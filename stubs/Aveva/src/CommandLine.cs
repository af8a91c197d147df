// Stand-in for PDMS's command line (Aveva.Pdms.Utilities.CommandLine.Command): the PML it runs works on a
// plain store of variables and view properties (assignment, ARRAY(), Append, index reads, delete()).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Aveva.Pdms.Utilities.CommandLine
{
    public class Command
    {
        // PML names are case-insensitive; a value is a double or an array (List<double>).
        private static readonly Dictionary<string, object> variables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        private static readonly Regex call = new Regex(@"^\s*(?<v>!{1,2}[\w.]+)\.(?<m>\w+)\((?<a>.*)\)\s*$");
        private static readonly Regex assign = new Regex(@"^\s*(?<v>!{1,2}[\w.]+)\s*=\s*(?<e>.+?)\s*$");
        private static readonly Regex element = new Regex(@"^(?<v>!{1,2}[\w.]+)\[(?<i>\d+)\]$");

        private readonly string text;

        private Command(string text)
        {
            this.text = text;
        }

        public static Command CreateCommand(string text)
        {
            return new Command(text);
        }

        /// <summary>Runs each line in turn; false at the first line PML would reject.</summary>
        public bool Run()
        {
            foreach (string line in text.Split('\n'))
            {
                Match m = call.Match(line);
                object value;
                if (m.Success && m.Groups["m"].Value.Equals("delete", StringComparison.OrdinalIgnoreCase))
                {
                    if (!variables.Remove(m.Groups["v"].Value)) return false;
                }
                else if (m.Success && m.Groups["m"].Value.Equals("append", StringComparison.OrdinalIgnoreCase))
                {
                    if (!variables.TryGetValue(m.Groups["v"].Value, out object array) || !(array is List<double> list)
                        || !(Evaluate(m.Groups["a"].Value.Trim()) is double item)) return false;
                    list.Add(item);
                }
                else if ((m = assign.Match(line)).Success && (value = Evaluate(m.Groups["e"].Value)) != null)
                {
                    variables[m.Groups["v"].Value] = value;
                }
                else
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>The real value of the global variable !!name.</summary>
        public double GetPMLVariableReal(string name)
        {
            return (double)variables["!!" + name];
        }

        // A number, ARRAY(), a variable (an array is copied) or an array element (1-based); null when PML
        // would fail.
        private static object Evaluate(string expression)
        {
            if (expression.Equals("ARRAY()", StringComparison.OrdinalIgnoreCase)) return new List<double>();
            Match m = element.Match(expression);
            if (m.Success)
            {
                int index = int.Parse(m.Groups["i"].Value);
                if (variables.TryGetValue(m.Groups["v"].Value, out object array) && array is List<double> list && index >= 1 && index <= list.Count)
                    return list[index - 1];
                return null;
            }
            if (expression.StartsWith("!"))
            {
                if (!variables.TryGetValue(expression, out object value)) return null;
                return value is List<double> list ? new List<double>(list) : value;
            }
            if (double.TryParse(expression, NumberStyles.Float, CultureInfo.InvariantCulture, out double number)) return number;
            return null;
        }
    }
}
