/*
 * Holds one Language value fixed at construction and returns it through GetLang.
 */
namespace FiscalStatisticManager
{
    struct LanguageSystem
    {
        Language _Lang;

        public LanguageSystem(Language lang) 
        {
            _Lang = lang;
        }

        public Language GetLang() { return _Lang; }
    }
}
