using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Wunden
    /// </summary>
    [DataContract]
    public class ConfigurationWound
    {
    }
}
