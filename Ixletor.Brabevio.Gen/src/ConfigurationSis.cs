using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: SIS
    /// </summary>
    [DataContract]
    public class ConfigurationSis
    {
    }
}
