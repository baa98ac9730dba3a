using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Ereignis, das die App meldet
    /// </summary>
    [DataContract]
    public class SubmitEvent
    {
        /// <summary>
        /// Defines Type
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            /// <summary>
            /// Enum INFORMATION for value: INFORMATION
            /// </summary>
            [EnumMember(Value = "INFORMATION")]
            INFORMATION = 1,

            /// <summary>
            /// Enum TASKDONE for value: TASK_DONE
            /// </summary>
            [EnumMember(Value = "TASK_DONE")]
            TASKDONE = 2,

            /// <summary>
            /// Enum MEASURECOMPLETED for value: MEASURE_COMPLETED
            /// </summary>
            [EnumMember(Value = "MEASURE_COMPLETED")]
            MEASURECOMPLETED = 3,

            /// <summary>
            /// Enum NONCOMPLIANCE for value: NONCOMPLIANCE
            /// </summary>
            [EnumMember(Value = "NONCOMPLIANCE")]
            NONCOMPLIANCE = 4,

            /// <summary>
            /// Enum TASKPOSTPONED for value: TASK_POSTPONED
            /// </summary>
            [EnumMember(Value = "TASK_POSTPONED")]
            TASKPOSTPONED = 5
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name="type", EmitDefaultValue=true)]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Gets or Sets ResidentId
        /// </summary>
        [DataMember(Name="residentId", EmitDefaultValue=false)]
        public string ResidentId { get; set; }

        /// <summary>
        /// Gets or Sets MeasureId
        /// </summary>
        [DataMember(Name="measureId", EmitDefaultValue=false)]
        public string MeasureId { get; set; }

        /// <summary>
        /// Gets or Sets CreatedAt
        /// </summary>
        [DataMember(Name="createdAt", EmitDefaultValue=true)]
        public System.DateTime CreatedAt { get; set; }

        /// <summary>
        /// Gets or Sets PostponedTo
        /// </summary>
        [DataMember(Name="postponedTo", EmitDefaultValue=false)]
        public System.DateTime? PostponedTo { get; set; }

        /// <summary>
        /// Gets or Sets Forms
        /// </summary>
        [DataMember(Name="forms", EmitDefaultValue=false)]
        public List<SubmitEventAnyOfFormsInner> Forms { get; set; }

        /// <summary>
        /// Gets or Sets CareReport
        /// </summary>
        [DataMember(Name="careReport", EmitDefaultValue=false)]
        public SubmitEventCareReport CareReport { get; set; }
    }
}
