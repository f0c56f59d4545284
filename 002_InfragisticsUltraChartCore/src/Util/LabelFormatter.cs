using System;
using System.Text.RegularExpressions;

namespace Infragistics.UltraChart.Core.Util
{
	/// <summary>
	/// Fills label format strings from ChartCore.Environment.
	/// </summary>
	public sealed class LabelFormatter
	{
		private static readonly Regex keyword = new Regex("<([^<>:]+)(?::([^<>]*))?>");

		private LabelFormatter()
		{
		}

		/// <summary>
		/// Replaces each &lt;KEY&gt; or &lt;KEY:format&gt; by the value of KEY in ChartCore.Environment,
		/// numbers and dates formatted with the format; unknown keys are left as they are.
		/// </summary>
		public static string replaceKeywords(string format)
		{
			if (format == null)
				return null;
			return keyword.Replace(format, new MatchEvaluator(Replace));
		}

		private static string Replace(Match m)
		{
			string key = m.Groups[1].Value;
			if (!ChartCore.Environment.ContainsKey(key))
				return m.Value;
			object value = ChartCore.Environment[key];
			if (value == null)
				return "";
			IFormattable formattable = value as IFormattable;
			if (formattable != null && m.Groups[2].Success)
				return formattable.ToString(m.Groups[2].Value, null);
			return value.ToString();
		}
	}
}
