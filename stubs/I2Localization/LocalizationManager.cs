// Stand-in for the I2 Localization asset's runtime: the languages and terms come from the game's
// data file src/I2/Loc/Languages.csv (I2's CSV columns: Key, Type, Desc, then one per language).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace I2.Loc
{
    public static class LocalizationManager
    {
        static List<string> languages;
        static readonly Dictionary<string, string[]> terms = new Dictionary<string, string[]>();
        static string current;

        static void Load()
        {
            if (languages != null) return;
            using (StreamReader reader = new StreamReader(typeof(LocalizationManager).Assembly.GetManifestResourceStream("I2Languages.csv")))
            {
                languages = reader.ReadLine().Split(',').Skip(3).ToList();
                for (string line = reader.ReadLine(); !string.IsNullOrEmpty(line); line = reader.ReadLine())
                {
                    string[] cells = line.Split(',');
                    terms[cells[0]] = cells.Skip(3).ToArray();
                }
            }
            current = languages[0];
        }

        // Starts at the first language and takes only a language of the data file.
        public static string CurrentLanguage
        {
            get { Load(); return current; }
            set { if (HasLanguage(value)) current = value; }
        }

        public static List<string> GetAllLanguages()
        {
            Load();
            return new List<string>(languages);
        }

        public static bool HasLanguage(string language, bool allowDiscartingRegion = true, bool initialize = true)
        {
            Load();
            return languages.Contains(language);
        }

        public static string GetTermTranslation(string term)
        {
            Load();
            return terms.TryGetValue(term, out string[] row) ? row[languages.IndexOf(current)] : null;
        }
    }

    public class Localize : MonoBehaviour
    {
        public static string MainTranslation;
    }

    public class LanguageSource : MonoBehaviour
    {
    }
}
