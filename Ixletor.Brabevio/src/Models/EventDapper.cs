using Ixletor.Brabevio.Gen.Models;

namespace Ixletor.Brabevio.Models;


/// <summary>
/// Adds report-database columns to the generated event model, together with a local-time view of
/// its timestamp.
/// </summary>
public class EventDapper : Event
{
    public EventDapper()
    {
        Forms = new List<EventFormsInner>();
    }

    /// <summary>
    /// Reads the stored UTC time as German local time. The setter takes a value of unspecified
    /// Kind, as the database gives it, as German local time; a Local or Utc value is converted
    /// by its Kind.
    /// </summary>
    internal DateTime CreatedAt2
    {
        // Time zone id "W. Europe Standard Time" is a Windows id; hosts without that id throw
        // TimeZoneNotFoundException on every read.
        get { return TimeZoneInfo.ConvertTimeFromUtc(CreatedAt, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time")); }
        set { CreatedAt = value.GermanLocalToUtc(); }
    }

    public required string Stichwort { get; set; }
    public string? Text { get; set; }
    public decimal? Wert1 { get; set; }
    public decimal? Wert2 { get; set; }
    public decimal? Wert3 { get; set; }
}
