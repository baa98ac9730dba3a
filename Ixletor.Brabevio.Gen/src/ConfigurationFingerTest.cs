using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Fingertest
    /// </summary>
    [DataContract]
    public class ConfigurationFingerTest
    {
    }
}
