// Stand-in for the part of the Visual Basic runtime (Microsoft.VisualBasic.dll) that ColorPickerEditor calls:
// Debian's Mono ships no Visual Basic runtime, and NuGet's Microsoft.VisualBasic package has no InStr.
using System;

namespace Microsoft.VisualBasic
{
	/// <summary>
	/// How two strings are compared.
	/// </summary>
	public enum CompareMethod
	{
		Binary,
		Text
	}

	/// <summary>
	/// The string functions that the project calls.
	/// </summary>
	public sealed class Strings
	{
		private Strings()
		{
		}

		/// <summary>
		/// The one-based position of the first match of String2 in String1, searched from the one-based Start, or 0.
		/// </summary>
		public static int InStr(int Start, string String1, string String2, CompareMethod Compare)
		{
			if (Start < 1)
				throw new ArgumentException("Start");
			if (String1 == null || Start > String1.Length)
				return 0;
			if (String2 == null || String2.Length == 0)
				return Start;
			StringComparison comparison = Compare == CompareMethod.Text ? StringComparison.CurrentCultureIgnoreCase : StringComparison.Ordinal;
			return String1.IndexOf(String2, Start - 1, comparison) + 1;
		}

		/// <summary>
		/// The one-based position of the first match of String2 in String1, or 0.
		/// </summary>
		public static int InStr(string String1, string String2, CompareMethod Compare)
		{
			return InStr(1, String1, String2, Compare);
		}
	}
}
