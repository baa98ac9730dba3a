using System;
using System.Text;
using System.Linq;
using System.Runtime.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{ 
    /// <summary>
    /// MeasureFormsInnerAnyOf1
    /// </summary>
    [DataContract]
    public partial class MeasureFormsInnerAnyOf1 : IEquatable<MeasureFormsInnerAnyOf1>
    {

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        public enum TypeEnum
        {
            
            /// <summary>
            /// Enum FINGERTESTEnum for  FINGER_TEST
            /// </summary>
            [EnumMember(Value = "FINGER_TEST")]
            FINGERTESTEnum = 1
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = true)]
        [Required]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Gets or Sets BodyRegionIds
        /// </summary>
        [DataMember(Name = "bodyRegionIds", EmitDefaultValue = false)]
        [Required]
        public List<string> BodyRegionIds { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // TypeEnum holds only FINGER_TEST, at 1; an unset Type prints 0.
            sb.Append("class MeasureFormsInnerAnyOf1 {\n");
            sb.Append("  Type: ").Append(Type).Append("\n");
            // The list appends its type's own text, not the region ids.
            sb.Append("  BodyRegionIds: ").Append(BodyRegionIds).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // bodyRegionIds is left out while null, but an empty list is still written as [].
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
            return Equals((MeasureFormsInnerAnyOf1)obj);
        }

        /// <summary>
        /// Returns true if MeasureFormsInnerAnyOf1 instances are equal
        /// </summary>
        /// <param name="other">Instance of MeasureFormsInnerAnyOf1 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MeasureFormsInnerAnyOf1 other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Region ids compare in order, and duplicates count: ["a","a"] differs from ["a"]. A
            // null list matches only another null.
            return 
                (
                    Type == other.Type ||
                    Type.Equals(other.Type)
                ) && 
                (
                    BodyRegionIds == other.BodyRegionIds ||
                    BodyRegionIds != null &&
                    other.BodyRegionIds != null &&
                    BodyRegionIds.SequenceEqual(other.BodyRegionIds)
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
                // FINGER_TEST (1) gives 41 * 59 + 1 = 2420. A non-null list then adds to 2420 *
                // 59.
                int hashCode = 41;
                    hashCode = (hashCode * 59) + Type.GetHashCode();
                    if (BodyRegionIds != null)
                        hashCode = (hashCode * 59) + BodyRegionIds.Aggregate(41, (listHash, item) => (listHash * 59) + (item == null ? 0 : item.GetHashCode()));
                return hashCode;
            }
        }

        #region Operators
        #pragma warning disable 1591

        public static bool operator ==(MeasureFormsInnerAnyOf1 left, MeasureFormsInnerAnyOf1 right)
        {
            // Object.Equals handles null on either side before calling Equals(object).
            return Object.Equals(left, right);
        }

        public static bool operator !=(MeasureFormsInnerAnyOf1 left, MeasureFormsInnerAnyOf1 right)
        {
            return !Object.Equals(left, right);
        }

        #pragma warning restore 1591
        #endregion Operators
    }
}
