using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Inkontinenz
    /// </summary>
    [DataContract]
    public class ConfigurationIncontinence
    {
    }
}
