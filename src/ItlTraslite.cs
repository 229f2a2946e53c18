/*
 * Factory whose Translate builds a fresh ItlLanguage on every call.
 */
namespace FiscalStatisticManager
{
    public class ItlTraslite : CreateTranslate
    {
        public override LanguageManager Translate()
        {
            return new ItlLanguage();
        }
    }
}
