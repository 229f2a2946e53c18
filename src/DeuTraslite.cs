/*
 * Factory whose Translate builds a fresh DeuLanguage on every call.
 */
namespace FiscalStatisticManager
{
    public class DeuTraslite : CreateTranslate
    {
        public override LanguageManager Translate()
        {
            return new DeuLanguage();
        }
    }
}
