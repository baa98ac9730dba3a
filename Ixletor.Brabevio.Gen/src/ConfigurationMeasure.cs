using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der Maßnahmen
    /// </summary>
    [DataContract]
    public class ConfigurationMeasure
    {
        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name="isEnabled", EmitDefaultValue=true)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets TimeFrames
        /// </summary>
        [DataMember(Name="timeFrames", EmitDefaultValue=false)]
        public List<ConfigurationMeasureTimeFramesInner> TimeFrames { get; set; }

        /// <summary>
        /// Gets or Sets EarlyShiftStart
        /// </summary>
        [DataMember(Name="earlyShiftStart", EmitDefaultValue=false)]
        public string EarlyShiftStart { get; set; }

        /// <summary>
        /// Gets or Sets LateShiftStart
        /// </summary>
        [DataMember(Name="lateShiftStart", EmitDefaultValue=false)]
        public string LateShiftStart { get; set; }

        /// <summary>
        /// Gets or Sets NightShiftStart
        /// </summary>
        [DataMember(Name="nightShiftStart", EmitDefaultValue=false)]
        public string NightShiftStart { get; set; }
    }
}
