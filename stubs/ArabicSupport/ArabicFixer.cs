// Stand-in for the ArabicSupport plugin (ArabicSupport.ArabicFixer): a small working replacement
// written from the Unicode standard. Unity draws text left to right with no shaping, so Fix turns
// Arabic letters (U+0621..U+064A) into their contextual presentation forms (Arabic Presentation
// Forms-B: isolated, final, initial, medial; lam-alef ligatures) and writes each line in visual
// order: the Arabic is reversed, runs of Latin letters and digits keep their own order.
// Lines without Arabic letters pass through unchanged.
using System.Text;

namespace ArabicSupport
{
	public static class ArabicFixer
	{
		// Forms per letter in Presentation Forms-B, in letter order from U+0621 (0: no forms).
		// 1 = never joins (hamza), 2 = joins only to the previous letter, 4 = joins on both sides.
		const string FormCounts = "12222424244444222244444444" + "000000" + "4444444224";
		const char Tatweel = '\u0640', Lam = '\u0644';
		static readonly int[] FirstForm = new int[FormCounts.Length];

		static ArabicFixer()
		{
			int next = 0xFE80;
			for (int i = 0; i < FormCounts.Length; i++)
			{
				FirstForm[i] = next;
				next += FormCounts[i] - '0';
			}
		}

		/// <summary>Shapes and orders Arabic text for display, dropping tashkeel, keeping digits.</summary>
		public static string Fix(string str)
		{
			return Fix(str, false, false);
		}

		/// <summary>Shapes and orders Arabic text for display; keeps tashkeel (harakat) when
		/// showTashkeel, writes digits as Arabic-Indic digits when useHinduNumbers.</summary>
		public static string Fix(string str, bool showTashkeel, bool useHinduNumbers)
		{
			if (string.IsNullOrEmpty(str))
				return str;
			string[] lines = str.Split('\n');
			for (int i = 0; i < lines.Length; i++)
				lines[i] = FixLine(lines[i], showTashkeel, useHinduNumbers);
			return string.Join("\n", lines);
		}

		static int Forms(char c)
		{
			return c >= '\u0621' && c < '\u0621' + FormCounts.Length ? FormCounts[c - '\u0621'] - '0' : 0;
		}

		static bool IsTashkeel(char c) { return c >= '\u064B' && c <= '\u0652'; }

		static bool IsAlef(char c) { return c == '\u0622' || c == '\u0623' || c == '\u0625' || c == '\u0627'; }

		// Joins to the letter after it (dual-joining letters and tatweel).
		static bool JoinsNext(char c) { return Forms(c) == 4 || c == Tatweel; }

		// Joins to the letter before it (every letter with a final form, and tatweel).
		static bool JoinsPrevious(char c) { return Forms(c) >= 2 || c == Tatweel; }

		static int NextLetter(string s, int i)
		{
			i++;
			while (i < s.Length && IsTashkeel(s[i]))
				i++;
			return i;
		}

		static string FixLine(string line, bool showTashkeel, bool useHinduNumbers)
		{
			bool arabic = false;
			foreach (char c in line)
				arabic |= Forms(c) > 0;
			if (!arabic)
				return line;

			// Shaping, in logical order.
			var shaped = new StringBuilder(line.Length);
			char previous = ' ';
			for (int i = 0; i < line.Length; i++)
			{
				char c = line[i];
				if (IsTashkeel(c))
				{
					if (showTashkeel)
						shaped.Append(c);
					continue;
				}
				int n = NextLetter(line, i);
				char next = n < line.Length ? line[n] : ' ';
				bool joinsBefore = JoinsNext(previous) && JoinsPrevious(c);
				if (c == Lam && IsAlef(next))
				{
					// Lam-alef ligature: U+FEF5 (madda), FEF7 (hamza above), FEF9 (hamza below), FEFB (plain).
					int lig = next == '\u0622' ? 0xFEF5 : next == '\u0623' ? 0xFEF7 : next == '\u0625' ? 0xFEF9 : 0xFEFB;
					shaped.Append((char)(lig + (joinsBefore ? 1 : 0)));
					for (int k = i + 1; k < n; k++)
						if (showTashkeel)
							shaped.Append(line[k]);
					i = n;
					previous = next;
					continue;
				}
				int forms = Forms(c);
				if (forms > 0)
				{
					bool joinsAfter = JoinsNext(c) && JoinsPrevious(next);
					int form = joinsBefore ? (joinsAfter ? 3 : 1) : (joinsAfter ? 2 : 0);
					c = (char)(FirstForm[c - '\u0621'] + form);
				}
				else if (useHinduNumbers && c >= '0' && c <= '9')
					c = (char)('\u0660' + (c - '0'));
				shaped.Append(c);
				previous = line[i];
			}

			// Visual order: reverse the line, keeping runs of left-to-right text in their own order
			// and each letter's tashkeel after it.
			string s = shaped.ToString();
			var result = new StringBuilder(s.Length);
			int j = s.Length - 1;
			while (j >= 0)
			{
				if (IsLeftToRight(s[j]))
				{
					int start = j;
					for (int k = j; k >= 0 && !IsRightToLeft(s[k]); k--)
						if (IsLeftToRight(s[k]))
							start = k;
					result.Append(s, start, j - start + 1);
					j = start - 1;
				}
				else
				{
					int b = j;
					while (b > 0 && IsTashkeel(s[b]))
						b--;
					result.Append(Mirror(s[b]));
					result.Append(s, b + 1, j - b);
					j = b - 1;
				}
			}
			return result.ToString();
		}

		static bool InRightToLeftBlock(char c)
		{
			return c >= '\u0590' && c <= '\u08FF' || c >= '\uFB1D' && c <= '\uFDFF' || c >= '\uFE70' && c <= '\uFEFF';
		}

		static bool IsRightToLeft(char c) { return InRightToLeftBlock(c) && !char.IsDigit(c); }

		// Strong left-to-right text, and numbers (also Arabic-Indic digits are written left to right).
		static bool IsLeftToRight(char c) { return char.IsDigit(c) || char.IsLetter(c) && !InRightToLeftBlock(c); }

		// Bidi mirroring of paired punctuation inside right-to-left text.
		static char Mirror(char c)
		{
			const string pairs = "()[]{}<>\u00AB\u00BB";
			int i = pairs.IndexOf(c);
			return i < 0 ? c : pairs[i ^ 1];
		}
	}
}
