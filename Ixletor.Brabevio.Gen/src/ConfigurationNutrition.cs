using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration: Ernährung
    /// </summary>
    [DataContract]
    public class ConfigurationNutrition
    {
    }
}
