using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Zeitraum der Maßnahmen
    /// </summary>
    [DataContract]
    public class ConfigurationMeasureTimeFramesInner
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Start
        /// </summary>
        [DataMember(Name="start", EmitDefaultValue=false)]
        public string Start { get; set; }
    }
}
