using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der Medikation
    /// </summary>
    [DataContract]
    public class ConfigurationMedication
    {
        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name="isEnabled", EmitDefaultValue=true)]
        public bool IsEnabled { get; set; }
    }
}
