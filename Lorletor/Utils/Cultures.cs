/*
 * Replaces "${base:key}" tokens in strings and XML trees with resource strings, lists the cultures
 * the entry assembly has satellite assemblies for, and picks the code page that loses the fewest
 * characters of some text. The static constructor runs once and builds cultureAssemblies from
 * every manifest resource of the code assemblies; every ResourceTranslate call reads that map.
 * Culture discovery treats each subdirectory of an assembly's folder as a possible culture and
 * keeps only those the entry assembly has a satellite for.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Resources;
using System.Reflection;
using System.IO;
using System.Text.RegularExpressions;
using System.Xml;

namespace Lorletor.Utils
{
	public class Cultures
	{
        /// <summary>
        /// Group 1 is the resource base name, which cannot contain a colon, and group 2 is the key,
        /// which cannot contain a closing brace; "${A.Strings:Title}" gives "A.Strings" and
        /// "Title".
        /// </summary>
        private static Regex res = new Regex(@"\${([^:]+):([^}]+)}", RegexOptions.Compiled);

        static Cultures()
        {
            cultureAssemblies = new Dictionary<string, List<ResourceManager>>();

            foreach (Assembly ass in Reflection.CodeAssemblies())
            {
                string[] manifs = ass.GetManifestResourceNames();
                foreach (string str in manifs)
                {
                    // Cutting at the last dot drops the ".resources" suffix, so
                    // "A.Strings.resources" becomes the base name "A.Strings" that a
                    // ResourceManager expects.
                    string clipped = str.Remove(str.LastIndexOf('.'));
                    if (!cultureAssemblies.ContainsKey(clipped))
                    {
                        cultureAssemblies.Add(clipped, new List<ResourceManager>());
                    }
                    // Several assemblies can share a base name, and each gets its own manager in
                    // the list; ResourceTranslate tries them in the order they were added.
                    cultureAssemblies[clipped].Add(new ResourceManager(clipped, ass));
                }
            }
        }

        public enum NonPrintingCharAction
        {
            Leave, Drop, Hex
        }

		private static CultureInfo CultureForDirectory(DirectoryInfo di)
		{
			// The match is not anchored, so any name containing two lowercase letters, a hyphen
			// and two uppercase letters passes; every other folder maps to the invariant culture.
			if (Regex.Match(di.Name, "[a-z][a-z]-[A-Z][A-Z]").Success)
				return CultureInfo.GetCultureInfo(di.Name);

			return CultureInfo.InvariantCulture;
		}

        public static bool WeHaveASatelliteForCulture(CultureInfo ci)
        {
            try
            {
                // GetSatelliteAssembly throws when no satellite exists, and any exception counts
                // as false; the check is always made against the entry assembly.
                Assembly.GetEntryAssembly().GetSatelliteAssembly(ci);
                return true;
            }
            catch
            {
                return false;
            }
        }

		public static List<CultureInfo> CulturesForAssembly(Assembly ass, bool ensureHasEnglish)
		{
			List<CultureInfo> cis = new List<CultureInfo>(new List<DirectoryInfo>(new DirectoryInfo(Path.GetDirectoryName(ass.Location)).GetDirectories()).ConvertAll<CultureInfo>(CultureForDirectory)).FindAll(WeHaveASatelliteForCulture);

			// en-GB is added when asked even if it has no satellite, so callers can always offer
			// it.
			if (ensureHasEnglish && !cis.Contains(GetEnglishGB()))
				cis.Add(GetEnglishGB());

			return cis;
		}

		public static List<CultureInfo> CulturesForEntryAssembly(bool ensureHasEnglish)
		{
			return CulturesForAssembly(Assembly.GetEntryAssembly(), ensureHasEnglish);
		}

		public static CultureInfo GetEnglishGB()
		{
			return CultureInfo.GetCultureInfo("en-GB");
		}

        public static CultureInfo BestCultureFor(string lang)
        {
            CultureInfo best = null;
            // A two-letter code matches on language only, and the first hit in directory order
            // wins, so "fr" can return any French culture found; a longer name must be an exact
            // culture that is present. When nothing matches, the result is null.
            if (lang.Length == 2)
            {
                foreach (CultureInfo ci in CulturesForEntryAssembly(false))
                    if (ci.TwoLetterISOLanguageName == lang)
                    {
                        best = ci;
                        break;
                    }
            }
            else
            {
                best = CultureInfo.GetCultureInfo(lang);
                if (!CulturesForEntryAssembly(false).Contains(best))
                    best = null;
            }
            return best;
        }


        private static Dictionary<string, List<ResourceManager>> cultureAssemblies;

        public static string ResourceTranslate(string str)
        {
            return ResourceTranslate(str, NonPrintingCharAction.Leave);
        }

        /// <summary>
        /// Whitespace such as Environment.NewLine is not treated as a non-printing character.
        /// </summary>
        public static string ResourceTranslate(string str, NonPrintingCharAction npca)
        {
            // Control characters are handled before token substitution, and whitespace such as tab
            // or newline is left alone.
            switch (npca)
            {
                case NonPrintingCharAction.Drop:
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (char.IsControl(str, i) && !char.IsWhiteSpace(str, i))
                        {
                            str = str.Remove(i, 1);
                            // Stepping back keeps the index on the character that has just moved
                            // into the removed slot.
                            i--;
                        }
                    }
                    break;
                case NonPrintingCharAction.Hex:
                    for (int i = 0; i < str.Length; i++)
                    {
                        if (char.IsControl(str, i) && !char.IsWhiteSpace(str, i))
                        {
                            // For example, char 7 becomes "0x7"; advancing by length minus one
                            // lets the loop increment land just past the inserted text.
                            String newstr = String.Format("0x{0:x}", char.ConvertToUtf32(str, i));
                            str = str.Remove(i, 1);
                            str = str.Insert(i, newstr);
                            i += newstr.Length - 1;
                        }
                    }
                    break;
            }
            // The matches come from the string before any substitution, so adjust holds the net
            // shift of later text; replacing a 6-character token with "Hi" gives adjust = 2 - 6 =
            // -4, so a match at index 9 is edited at 5.
            MatchCollection mc = res.Matches(str);
            int adjust = 0;
            foreach (Match m in mc)
            {
                str = str.Remove(m.Index + adjust, m.Length);
                bool found = false;
                // A base name that was not loaded at startup throws KeyNotFoundException from this
                // indexer.
                foreach (ResourceManager rm in cultureAssemblies[m.Groups[1].Value])
                {
                    try
                    {
                        // A missing key, or a null value that Insert rejects, lands in the catch
                        // and the next manager is tried.
                        string v = rm.GetString(m.Groups[2].Value);
                        str = str.Insert(m.Index + adjust, v);
                        adjust += v.Length - m.Length;
                        found = true;
                        break;
                    }
                    catch { }
                }
                // An unresolved token stays removed, so the shift grows by its whole length.
                if (!found)
                    adjust -= m.Length;
            }
            return str;
        }

        public static void ResourceTranslate(XmlNode toTrans)
        {
            ResourceTranslate(toTrans, NonPrintingCharAction.Leave);
        }

        /// <summary>
        /// Attributes are translated first, then each child's value, and then the recursion
        /// descends into that child.
        /// </summary>
        public static void ResourceTranslate(XmlNode toTrans, NonPrintingCharAction npca)
        {
            if (toTrans.Attributes != null)
                foreach (XmlAttribute xa in toTrans.Attributes)
                {
                    xa.Value = ResourceTranslate(xa.Value, npca);
                }
            foreach (XmlNode xn in toTrans.ChildNodes)
            {
                if (xn.Value != null)
                {
                    xn.Value = ResourceTranslate(xn.Value, npca);
                }

                ResourceTranslate(xn, npca);
            }
        }

        private static int CountMissing(string text, Encoding e)
        {
            int r = 0;
            // Characters the encoding cannot represent come back altered by the round trip, and
            // each position that differs counts as one loss.
            string dud = e.GetString(e.GetBytes(text));
            for (int i = 0; i < dud.Length; i++)
                if (dud[i] != text[i])
                    r++;

            return r;
        }

        public static Encoding BestEncodingFor(IEnumerable<string> strings, IEnumerable<ushort> codepages)
        {
            Dictionary<Encoding, int> cps = new Dictionary<Encoding, int>();

            foreach (ushort cp in codepages)
            {
                Encoding codepage = Encoding.GetEncoding(cp);
                int failures = 0;
                foreach (string str in strings)
                {
                    failures += CountMissing(str, codepage);
                }
                // The first code page with no losses is returned at once, so the order of
                // codepages sets the preference.
                if (failures == 0)
                    return codepage;
                    
                cps[codepage] = failures;
            }

            int lowest = int.MaxValue;
            // With no code pages given, the result is ASCII; a strict less-than keeps the first
            // encoding seen among those with equal counts.
            Encoding bestsofar = Encoding.ASCII;

            foreach (KeyValuePair<Encoding, int> kvp in cps)
            {
                if (kvp.Value < lowest)
                {
                    lowest = kvp.Value;
                    bestsofar = kvp.Key;
                }
            }
            return bestsofar;
        }

        public static Encoding BestEncodingFor(string str, IEnumerable<ushort> codepages)
        {
            return BestEncodingFor(new string[] { str }, codepages);
        }
    }
}
