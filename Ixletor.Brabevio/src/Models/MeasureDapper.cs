using Ixletor.Brabevio.Gen.Models;

namespace Ixletor.Brabevio.Models;


/// <summary>
/// Adds database columns to the generated measure model and shows the due time in German local
/// time.
/// </summary>
public class MeasureDapper : Measure
{
    public MeasureDapper()
    {
        Forms = new List<MeasureFormsInner>();
    }

    internal DateTime DueAt2
    {
        // Converts the stored UTC due time to German local time, so 10:00 UTC in summer reads as
        // 12:00.
        get { return TimeZoneInfo.ConvertTimeFromUtc(DueAt, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time")); }
        // A due time of unspecified Kind, as the database gives it, is German local time.
        set { DueAt = value.GermanLocalToUtc(); }
    }

    public decimal? Wert1 { get; set; }
    public decimal? Wert2 { get; set; }
    public decimal? Wert3 { get; set; }
    public long? MaßnahmeID { get; set; }
}
