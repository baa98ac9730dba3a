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
    /// MeasureFormsInnerAnyOf
    /// </summary>
    [DataContract]
    public partial class MeasureFormsInnerAnyOf : IEquatable<MeasureFormsInnerAnyOf>
    {

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        public enum TypeEnum
        {
            
            /// <summary>
            /// Enum CAREREPORTEnum for  CARE_REPORT
            /// </summary>
            [EnumMember(Value = "CARE_REPORT")]
            CAREREPORTEnum = 1
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = true)]
        [Required]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MeasureFormsInnerAnyOf {\n");
            // TypeEnum holds only CARE_REPORT, at 1. A new instance keeps 0 until Type is set, and
            // then this prints 0.
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Type has EmitDefaultValue true, so it is written even while left at 0.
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
            // The exact type match means a derived instance never equals a base one, which keeps
            // equality symmetric.
            if (obj.GetType() != GetType()) return false;
            return Equals((MeasureFormsInnerAnyOf)obj);
        }

        /// <summary>
        /// Returns true if MeasureFormsInnerAnyOf instances are equal
        /// </summary>
        /// <param name="other">Instance of MeasureFormsInnerAnyOf to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MeasureFormsInnerAnyOf other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Type is the only field, so any two instances with the same Type are equal.
            return 
                (
                    Type == other.Type ||
                    Type.Equals(other.Type)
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
                // Example: CARE_REPORT (1) gives 41 * 59 + 1 = 2420. Every instance with Type set
                // shares this value.
                int hashCode = 41;
                    hashCode = (hashCode * 59) + Type.GetHashCode();
                return hashCode;
            }
        }

        #region Operators
        #pragma warning disable 1591

        public static bool operator ==(MeasureFormsInnerAnyOf left, MeasureFormsInnerAnyOf right)
        {
            // Object.Equals settles the null cases before calling Equals(object), so the operator
            // does not call itself.
            return Object.Equals(left, right);
        }

        public static bool operator !=(MeasureFormsInnerAnyOf left, MeasureFormsInnerAnyOf right)
        {
            return !Object.Equals(left, right);
        }

        #pragma warning restore 1591
        #endregion Operators
    }
}
