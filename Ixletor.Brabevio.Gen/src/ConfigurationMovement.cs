using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Bewegung
    /// </summary>
    [DataContract]
    public class ConfigurationMovement
    {
    }
}
