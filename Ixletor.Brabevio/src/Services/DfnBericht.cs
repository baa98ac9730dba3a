/*
 * Holds three string properties, none null by default, one preset to a phrase.
 */
namespace Ixletor.Brabevio.Services
{
    public class DfnBericht
    {
        public string Stichwort { get; set; } = "mobile Dokumentation";
        public string Bemerkung { get; set; } = string.Empty;
        public string Bericht { get; set; } = string.Empty;
    }
}
