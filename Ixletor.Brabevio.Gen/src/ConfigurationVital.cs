using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der Vitalwerte
    /// </summary>
    [DataContract]
    public class ConfigurationVital
    {
        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name="isEnabled", EmitDefaultValue=true)]
        public bool IsEnabled { get; set; }
    }
}
