using System.Runtime.Serialization;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Formular eines gemeldeten Ereignisses
    /// </summary>
    [DataContract]
    public class SubmitEventAnyOfFormsInner
    {
        /// <summary>
        /// Defines Type
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum TypeEnum
        {
            /// <summary>
            /// Enum FILLINEDITOR for value: FILL_IN_EDITOR
            /// </summary>
            [EnumMember(Value = "FILL_IN_EDITOR")]
            FILLINEDITOR = 1,

            /// <summary>
            /// Enum VITAL for value: VITAL
            /// </summary>
            [EnumMember(Value = "VITAL")]
            VITAL = 2,

            /// <summary>
            /// Enum INPUTANDOUTPUT for value: FLUID_INTAKE
            /// </summary>
            [EnumMember(Value = "FLUID_INTAKE")]
            INPUTANDOUTPUT = 3,

            /// <summary>
            /// Enum KEMIDIURESE for value: FLUID_OUTPUT
            /// </summary>
            [EnumMember(Value = "FLUID_OUTPUT")]
            KEMIDIURESE = 4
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
        /// Gets or Sets Vital
        /// </summary>
        [DataMember(Name="vital", EmitDefaultValue=false)]
        public EventFormsInnerAnyOf10Vital Vital { get; set; }

        /// <summary>
        /// Gets or Sets Comment
        /// </summary>
        [DataMember(Name="comment", EmitDefaultValue=false)]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name="amount", EmitDefaultValue=false)]
        public decimal? Amount { get; set; }
    }
}
