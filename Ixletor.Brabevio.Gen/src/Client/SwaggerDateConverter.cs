namespace Ixletor.Brabevio.Gen.Client
{
    /// <summary>
    /// Formatter for 'date' swagger formats as defined by full-date - RFC3339
    /// </summary>
    public class SwaggerDateConverter
    {
    }
}
