using System;
using System.Text;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{ 
    /// <summary>
    /// MeasureFormsInnerAnyOf11
    /// </summary>
    [DataContract]
    public partial class MeasureFormsInnerAnyOf11 : IEquatable<MeasureFormsInnerAnyOf11>
    {

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        public enum TypeEnum
        {
            
            /// <summary>
            /// Enum WOUNDDEVELOPMENTEnum for  WOUND_DEVELOPMENT
            /// </summary>
            [EnumMember(Value = "WOUND_DEVELOPMENT")]
            WOUNDDEVELOPMENTEnum = 1
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = true)]
        [Required]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Gets or Sets WoundId
        /// </summary>
        [DataMember(Name = "woundId", EmitDefaultValue = false)]
        [Required]
        public string WoundId { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MeasureFormsInnerAnyOf11 {\n");
            // This prints the member name WOUNDDEVELOPMENTEnum, not WOUND_DEVELOPMENT, and prints
            // 0 while Type is unset.
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  WoundId: ").Append(WoundId).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // woundId is left out while null; an empty string is still written.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            if (ReferenceEquals(this, obj)) return true;
            // The exact type match keeps a derived instance from equaling a base one.
            if (obj.GetType() != GetType()) return false;
            return Equals((MeasureFormsInnerAnyOf11)obj);
        }

        /// <summary>
        /// Returns true if MeasureFormsInnerAnyOf11 instances are equal
        /// </summary>
        /// <param name="other">Instance of MeasureFormsInnerAnyOf11 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MeasureFormsInnerAnyOf11 other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // WoundId compares ordinally and case-sensitively, so w1 and W1 differ. A null WoundId
            // matches only another null.
            return 
                (
                    Type == other.Type ||
                    Type.Equals(other.Type)
                ) && 
                (
                    WoundId == other.WoundId ||
                    WoundId != null &&
                    WoundId.Equals(other.WoundId)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            unchecked // Overflow is fine, just wrap
            {
                // WOUND_DEVELOPMENT (1) with no WoundId gives 41 * 59 + 1 = 2420, the same as a
                // MeasureFormsInnerAnyOf with CARE_REPORT. Equals(object) still keeps the two
                // types apart.
                int hashCode = 41;
                    hashCode = (hashCode * 59) + Type.GetHashCode();
                    if (WoundId != null)
                        hashCode = (hashCode * 59) + WoundId.GetHashCode();
                return hashCode;
            }
        }

        #region Operators
        #pragma warning disable 1591

        public static bool operator ==(MeasureFormsInnerAnyOf11 left, MeasureFormsInnerAnyOf11 right)
        {
            // Object.Equals settles the null cases before calling Equals(object), so the operator
            // does not call itself.
            return Object.Equals(left, right);
        }

        public static bool operator !=(MeasureFormsInnerAnyOf11 left, MeasureFormsInnerAnyOf11 right)
        {
            return !Object.Equals(left, right);
        }

        #pragma warning restore 1591
        #endregion Operators
    }
}
