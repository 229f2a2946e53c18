/*
 * Six language codes numbered by position: RUS is 0, ITL is 5.
 */
namespace FiscalStatisticManager
{
    enum Language { RUS, ENG, ESP, FRN, DEU, ITL }
}
