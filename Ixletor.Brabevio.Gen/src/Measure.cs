using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Geplante Maßnahme eines Bewohners
    /// </summary>
    [DataContract]
    public class Measure
    {
        /// <summary>
        /// Defines Status
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<StatusEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum StatusEnum
        {
            /// <summary>
            /// Enum TODO for value: TODO
            /// </summary>
            [EnumMember(Value = "TODO")]
            TODO = 1,

            /// <summary>
            /// Enum DONE for value: DONE
            /// </summary>
            [EnumMember(Value = "DONE")]
            DONE = 2,

            /// <summary>
            /// Enum NONCOMPLIANCE for value: NONCOMPLIANCE
            /// </summary>
            [EnumMember(Value = "NONCOMPLIANCE")]
            NONCOMPLIANCE = 3,

            /// <summary>
            /// Enum CHECKREQUIRED for value: CHECK_REQUIRED
            /// </summary>
            [EnumMember(Value = "CHECK_REQUIRED")]
            CHECKREQUIRED = 4
        }

        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets ResidentId
        /// </summary>
        [DataMember(Name="residentId", EmitDefaultValue=false)]
        public string ResidentId { get; set; }

        /// <summary>
        /// Gets or Sets DueAt
        /// </summary>
        [DataMember(Name="dueAt", EmitDefaultValue=true)]
        public System.DateTime DueAt { get; set; }

        /// <summary>
        /// Gets or Sets HasTime
        /// </summary>
        [DataMember(Name="hasTime", EmitDefaultValue=true)]
        public bool HasTime { get; set; }

        /// <summary>
        /// Gets or Sets Status
        /// </summary>
        [DataMember(Name="status", EmitDefaultValue=true)]
        public StatusEnum Status { get; set; }

        /// <summary>
        /// Gets or Sets Title
        /// </summary>
        [DataMember(Name="title", EmitDefaultValue=false)]
        public string Title { get; set; }

        /// <summary>
        /// Gets or Sets Description
        /// </summary>
        [DataMember(Name="description", EmitDefaultValue=false)]
        public string Description { get; set; }

        /// <summary>
        /// Gets or Sets Forms
        /// </summary>
        [DataMember(Name="forms", EmitDefaultValue=false)]
        public List<MeasureFormsInner> Forms { get; set; }

        /// <summary>
        /// Gets or Sets IsMedicationMeasure
        /// </summary>
        [DataMember(Name="isMedicationMeasure", EmitDefaultValue=true)]
        public bool IsMedicationMeasure { get; set; }

        /// <summary>
        /// Gets or Sets IsTreatmentCareMeasure
        /// </summary>
        [DataMember(Name="isTreatmentCareMeasure", EmitDefaultValue=true)]
        public bool IsTreatmentCareMeasure { get; set; }

        /// <summary>
        /// Gets or Sets IsRoutineMeasure
        /// </summary>
        [DataMember(Name="isRoutineMeasure", EmitDefaultValue=true)]
        public bool IsRoutineMeasure { get; set; }
    }
}
