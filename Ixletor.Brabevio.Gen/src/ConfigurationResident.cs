using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der Bewohnerdaten
    /// </summary>
    [DataContract]
    public class ConfigurationResident
    {
        /// <summary>
        /// Gets or Sets IsImageEnabled
        /// </summary>
        [DataMember(Name="isImageEnabled", EmitDefaultValue=true)]
        public bool IsImageEnabled { get; set; }
    }
}
