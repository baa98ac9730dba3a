using Ixletor.Brabevio.Gen.Models;

namespace Ixletor.Brabevio.Models;


/// <summary>
/// Defaults the narcotic and paused flags to false so that rows without those columns still get a
/// defined value.
/// </summary>
public class MedicationDapper : Medication
{
    public MedicationDapper() : base()
    {
        IsNarcotic = false;
        IsPaused = false;
    }

    /// <summary>
    /// Null passes through unchanged in both directions; any other value is stored as UTC and read
    /// back in German local time. A value of unspecified Kind is set as German local time.
    /// </summary>
    internal DateTime? Start2
    {
        get { return Start == null ? null : TimeZoneInfo.ConvertTimeFromUtc(Start.Value, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time")); }
        set { Start = value == null ? null : value.Value.GermanLocalToUtc(); }
    }
    internal DateTime? End2
    {
        get { return End == null ? null : TimeZoneInfo.ConvertTimeFromUtc(End.Value, TimeZoneInfo.FindSystemTimeZoneById("W. Europe Standard Time")); }
        set { End = value == null ? null : value.Value.GermanLocalToUtc(); }
    }
}
