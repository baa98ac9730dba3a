using System.Runtime.Serialization;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Vitalwert
    /// </summary>
    [DataContract]
    public class EventFormsInnerAnyOf10Vital
    {
        /// <summary>
        /// Defines Type
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            /// <summary>
            /// Enum BLOODPRESSURE for value: BLOOD_PRESSURE
            /// </summary>
            [EnumMember(Value = "BLOOD_PRESSURE")]
            BLOODPRESSURE = 1,

            /// <summary>
            /// Enum BLOODSUGAR for value: BLOOD_SUGAR
            /// </summary>
            [EnumMember(Value = "BLOOD_SUGAR")]
            BLOODSUGAR = 2,

            /// <summary>
            /// Enum BODYTEMPERATURE for value: BODY_TEMPERATURE
            /// </summary>
            [EnumMember(Value = "BODY_TEMPERATURE")]
            BODYTEMPERATURE = 3,

            /// <summary>
            /// Enum PULSE for value: PULSE
            /// </summary>
            [EnumMember(Value = "PULSE")]
            PULSE = 4,

            /// <summary>
            /// Enum WEIGHT for value: BODY_WEIGHT
            /// </summary>
            [EnumMember(Value = "BODY_WEIGHT")]
            WEIGHT = 5,

            /// <summary>
            /// Enum BODYHEIGHT for value: BODY_HEIGHT
            /// </summary>
            [EnumMember(Value = "BODY_HEIGHT")]
            BODYHEIGHT = 6,

            /// <summary>
            /// Enum BMI for value: BODY_MASS_INDEX
            /// </summary>
            [EnumMember(Value = "BODY_MASS_INDEX")]
            BMI = 7,

            /// <summary>
            /// Enum ENERGY for value: ENERGY_CONSUMPTION
            /// </summary>
            [EnumMember(Value = "ENERGY_CONSUMPTION")]
            ENERGY = 8,

            /// <summary>
            /// Enum BREATHINGFREQUENCY for value: BREATHING_FREQUENCY
            /// </summary>
            [EnumMember(Value = "BREATHING_FREQUENCY")]
            BREATHINGFREQUENCY = 9,

            /// <summary>
            /// Enum OXYGENSATURATION for value: OXYGEN_SATURATION
            /// </summary>
            [EnumMember(Value = "OXYGEN_SATURATION")]
            OXYGENSATURATION = 10
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name="type", EmitDefaultValue=true)]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Gets or Sets Value
        /// </summary>
        [DataMember(Name="value", EmitDefaultValue=false)]
        public decimal? Value { get; set; }

        /// <summary>
        /// Gets or Sets Systolic
        /// </summary>
        [DataMember(Name="systolic", EmitDefaultValue=false)]
        public decimal? Systolic { get; set; }

        /// <summary>
        /// Gets or Sets Diastolic
        /// </summary>
        [DataMember(Name="diastolic", EmitDefaultValue=false)]
        public decimal? Diastolic { get; set; }
    }
}
