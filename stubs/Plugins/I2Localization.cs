// Stand-in for the I2 Localization plug-in, written for this project: the game has one language whose texts are its terms.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string GetTranslation(string Term, bool FixForRTL = true, int maxLineLengthAtRTL = 0, bool ignoreRTLnumbers = true,
            bool applyParameters = false, UnityEngine.GameObject localParametersRoot = null, string overrideLanguage = null)
        {
            return Term;
        }
    }
}
