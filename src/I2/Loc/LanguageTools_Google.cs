/*
 * Defines a translation request holding the source text, its language code, the target language
 * codes and the results. Also defines byte-sized flags whose All value, 255, sets every bit.
 */
using System.Security.Cryptography;
using System.Web;

namespace I2.Loc
{
	public struct TranslationRequest
	{
		public string	Term;
		public string	Text;
		public string	LanguageCode;
        public string[] TargetLanguagesCode;
        public string[] Results;
	}

	public enum TranslationFlag : byte { AutoTranslated_Normal = 1, AutoTranslated_Touch=2, AutoTranslated_All = 255}
}
