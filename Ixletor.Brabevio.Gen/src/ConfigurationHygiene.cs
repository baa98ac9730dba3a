using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Hygiene
    /// </summary>
    [DataContract]
    public class ConfigurationHygiene
    {
    }
}
