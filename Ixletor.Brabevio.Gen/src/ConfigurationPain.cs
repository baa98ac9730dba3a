using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Schmerz
    /// </summary>
    [DataContract]
    public class ConfigurationPain
    {
    }
}
