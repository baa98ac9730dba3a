using System;
using System.Text;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Ixletor.Brabevio.Gen.Converters;

namespace Ixletor.Brabevio.Gen.Models
{ 
    /// <summary>
    /// MeasureFormsInnerAnyOf10DosagePlanInner
    /// </summary>
    [DataContract]
    public partial class MeasureFormsInnerAnyOf10DosagePlanInner : IEquatable<MeasureFormsInnerAnyOf10DosagePlanInner>
    {
        /// <summary>
        /// Gets or Sets Above
        /// </summary>
        [DataMember(Name = "above", EmitDefaultValue = true)]
        [Required]
        public decimal? Above { get; set; }

        /// <summary>
        /// Gets or Sets BelowOrEqual
        /// </summary>
        [DataMember(Name = "belowOrEqual", EmitDefaultValue = true)]
        [Required]
        public decimal? BelowOrEqual { get; set; }

        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name = "amount", EmitDefaultValue = true)]
        [Required]
        public decimal? Amount { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Decimals print with their scale, so 5.0 and 5.00 print differently even though they
            // compare equal.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MeasureFormsInnerAnyOf10DosagePlanInner {\n");
            sb.Append("  Above: ").Append(Above).Append("\n");
            sb.Append("  BelowOrEqual: ").Append(BelowOrEqual).Append("\n");
            sb.Append("  Amount: ").Append(Amount).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // All three members emit defaults, so a null value is written as an explicit null
            // rather than left out.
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
            if (obj.GetType() != GetType()) return false;
            // The exact type match keeps a derived instance from equaling a base one.
            return Equals((MeasureFormsInnerAnyOf10DosagePlanInner)obj);
        }

        /// <summary>
        /// Returns true if MeasureFormsInnerAnyOf10DosagePlanInner instances are equal
        /// </summary>
        /// <param name="other">Instance of MeasureFormsInnerAnyOf10DosagePlanInner to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MeasureFormsInnerAnyOf10DosagePlanInner other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Each nullable decimal matches when both are null or both hold the same value
            // regardless of scale, so 1.0 equals 1.00.
            return 
                (
                    Above == other.Above ||
                    Above != null &&
                    Above.Equals(other.Above)
                ) && 
                (
                    BelowOrEqual == other.BelowOrEqual ||
                    BelowOrEqual != null &&
                    BelowOrEqual.Equals(other.BelowOrEqual)
                ) && 
                (
                    Amount == other.Amount ||
                    Amount != null &&
                    Amount.Equals(other.Amount)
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
                // With every member null, the hash stays 41. Because nulls are skipped, Above 5
                // with BelowOrEqual null hashes the same as Above null with BelowOrEqual 5. Equals
                // still tells these apart.
                int hashCode = 41;
                    if (Above != null)
                        hashCode = (hashCode * 59) + Above.GetHashCode();
                    if (BelowOrEqual != null)
                        hashCode = (hashCode * 59) + BelowOrEqual.GetHashCode();
                    if (Amount != null)
                        hashCode = (hashCode * 59) + Amount.GetHashCode();
                return hashCode;
            }
        }

        #region Operators
        #pragma warning disable 1591

        public static bool operator ==(MeasureFormsInnerAnyOf10DosagePlanInner left, MeasureFormsInnerAnyOf10DosagePlanInner right)
        {
            return Object.Equals(left, right);
        }

        public static bool operator !=(MeasureFormsInnerAnyOf10DosagePlanInner left, MeasureFormsInnerAnyOf10DosagePlanInner right)
        {
            return !Object.Equals(left, right);
        }

        #pragma warning restore 1591
        #endregion Operators
    }
}
