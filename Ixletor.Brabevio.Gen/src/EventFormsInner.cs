using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Formular eines Ereignisses
    /// </summary>
    [DataContract]
    public class EventFormsInner
    {
        /// <summary>
        /// Defines Type
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            /// <summary>
            /// Enum Bericht for value: CARE_REPORT
            /// </summary>
            [EnumMember(Value = "CARE_REPORT")]
            Bericht = 1,

            /// <summary>
            /// Enum Massnahme for value: Massnahme
            /// </summary>
            [EnumMember(Value = "Massnahme")]
            Massnahme = 2,

            /// <summary>
            /// Enum FluidMenge for value: FluidMenge
            /// </summary>
            [EnumMember(Value = "FluidMenge")]
            FluidMenge = 3,

            /// <summary>
            /// Enum FluidArt for value: FluidArt
            /// </summary>
            [EnumMember(Value = "FluidArt")]
            FluidArt = 4,

            /// <summary>
            /// Enum VITAL for value: VITAL
            /// </summary>
            [EnumMember(Value = "VITAL")]
            VITAL = 5,

            /// <summary>
            /// Enum INPUTANDOUTPUT for value: FLUID_INTAKE
            /// </summary>
            [EnumMember(Value = "FLUID_INTAKE")]
            INPUTANDOUTPUT = 6,

            /// <summary>
            /// Enum KEMIDIURESE for value: FLUID_OUTPUT
            /// </summary>
            [EnumMember(Value = "FLUID_OUTPUT")]
            KEMIDIURESE = 7
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name="type", EmitDefaultValue=true)]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Gets or Sets Text
        /// </summary>
        [DataMember(Name="text", EmitDefaultValue=false)]
        public string Text { get; set; }

        /// <summary>
        /// Gets or Sets CategoryIds
        /// </summary>
        [DataMember(Name="categoryIds", EmitDefaultValue=false)]
        public List<string> CategoryIds { get; set; }

        /// <summary>
        /// Gets or Sets ImportantForEmergency
        /// </summary>
        [DataMember(Name="importantForEmergency", EmitDefaultValue=true)]
        public bool ImportantForEmergency { get; set; }

        /// <summary>
        /// Gets or Sets ImportantForShiftTransition
        /// </summary>
        [DataMember(Name="importantForShiftTransition", EmitDefaultValue=true)]
        public bool ImportantForShiftTransition { get; set; }

        /// <summary>
        /// Gets or Sets Vital
        /// </summary>
        [DataMember(Name="vital", EmitDefaultValue=false)]
        public EventFormsInnerAnyOf10Vital Vital { get; set; }

        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name="amount", EmitDefaultValue=false)]
        public decimal? Amount { get; set; }

        /// <summary>
        /// Gets or Sets CategoryId
        /// </summary>
        [DataMember(Name="categoryId", EmitDefaultValue=false)]
        public string CategoryId { get; set; }

        /// <summary>
        /// Gets or Sets Comment
        /// </summary>
        [DataMember(Name="comment", EmitDefaultValue=false)]
        public string Comment { get; set; }
    }
}
