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
    /// MeasureFormsInnerAnyOf10
    /// </summary>
    [DataContract]
    public partial class MeasureFormsInnerAnyOf10 : IEquatable<MeasureFormsInnerAnyOf10>
    {

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [TypeConverter(typeof(CustomEnumConverter<TypeEnum>))]
        public enum TypeEnum
        {
            
            /// <summary>
            /// Enum VITALDEPENDENTMEDICATIONEnum for  VITAL_DEPENDENT_MEDICATION
            /// </summary>
            [EnumMember(Value = "VITAL_DEPENDENT_MEDICATION")]
            VITALDEPENDENTMEDICATIONEnum = 1
        }

        /// <summary>
        /// Gets or Sets Vital
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [TypeConverter(typeof(CustomEnumConverter<VitalEnum>))]
        public enum VitalEnum
        {
            
            /// <summary>
            /// Enum BLOODSUGAREnum for  BLOOD_SUGAR
            /// </summary>
            [EnumMember(Value = "BLOOD_SUGAR")]
            BLOODSUGAREnum = 1
        }

        /// <summary>
        /// Gets or Sets Type
        /// </summary>
        [DataMember(Name = "type", EmitDefaultValue = true)]
        [Required]
        public TypeEnum Type { get; set; }

        /// <summary>
        /// Gets or Sets Vital
        /// </summary>
        [DataMember(Name = "vital", EmitDefaultValue = true)]
        [Required]
        public VitalEnum Vital { get; set; }

        /// <summary>
        /// Gets or Sets MedicationName
        /// </summary>
        [DataMember(Name = "medicationName", EmitDefaultValue = false)]
        [Required]
        public string MedicationName { get; set; }

        /// <summary>
        /// Gets or Sets MedicationUnit
        /// </summary>
        [DataMember(Name = "medicationUnit", EmitDefaultValue = false)]
        [Required]
        public string MedicationUnit { get; set; }

        /// <summary>
        /// Gets or Sets DosagePlan
        /// </summary>
        [DataMember(Name = "dosagePlan", EmitDefaultValue = false)]
        [Required]
        public List<MeasureFormsInnerAnyOf10DosagePlanInner> DosagePlan { get; set; }

        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MeasureFormsInnerAnyOf10 {\n");
            // Both enums here start at 1 with a single member, so an unset Type or Vital prints 0.
            sb.Append("  Type: ").Append(Type).Append("\n");
            sb.Append("  Vital: ").Append(Vital).Append("\n");
            sb.Append("  MedicationName: ").Append(MedicationName).Append("\n");
            sb.Append("  MedicationUnit: ").Append(MedicationUnit).Append("\n");
            sb.Append("  DosagePlan: ").Append(DosagePlan).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }
  
        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Vital has EmitDefaultValue true here, unlike MeasureFormsInner, so vital is always
            // written, even while 0. medicationName, medicationUnit and dosagePlan are left out
            // only while null.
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
            return Equals((MeasureFormsInnerAnyOf10)obj);
        }

        /// <summary>
        /// Returns true if MeasureFormsInnerAnyOf10 instances are equal
        /// </summary>
        /// <param name="other">Instance of MeasureFormsInnerAnyOf10 to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MeasureFormsInnerAnyOf10 other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Dosage tiers compare in order with their own value equality. The same tiers in
            // another order make the forms unequal.
            return 
                (
                    Type == other.Type ||
                    Type.Equals(other.Type)
                ) && 
                (
                    Vital == other.Vital ||
                    Vital.Equals(other.Vital)
                ) && 
                (
                    MedicationName == other.MedicationName ||
                    MedicationName != null &&
                    MedicationName.Equals(other.MedicationName)
                ) && 
                (
                    MedicationUnit == other.MedicationUnit ||
                    MedicationUnit != null &&
                    MedicationUnit.Equals(other.MedicationUnit)
                ) && 
                (
                    DosagePlan == other.DosagePlan ||
                    DosagePlan != null &&
                    other.DosagePlan != null &&
                    DosagePlan.SequenceEqual(other.DosagePlan)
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
                // Example: VITAL_DEPENDENT_MEDICATION (1) and BLOOD_SUGAR (1) with nothing else
                // set give (41 * 59 + 1) * 59 + 1 = 142781.
                int hashCode = 41;
                    hashCode = (hashCode * 59) + Type.GetHashCode();
                    // BLOOD_SUGAR hashes as 1 here but as 2 in MeasureFormsInner, so equal-looking
                    // forms of the two classes hash differently.
                    hashCode = (hashCode * 59) + Vital.GetHashCode();
                    if (MedicationName != null)
                        hashCode = (hashCode * 59) + MedicationName.GetHashCode();
                    if (MedicationUnit != null)
                        hashCode = (hashCode * 59) + MedicationUnit.GetHashCode();
                    if (DosagePlan != null)
                        hashCode = (hashCode * 59) + DosagePlan.Aggregate(41, (listHash, item) => (listHash * 59) + (item == null ? 0 : item.GetHashCode()));
                return hashCode;
            }
        }

        #region Operators
        #pragma warning disable 1591

        public static bool operator ==(MeasureFormsInnerAnyOf10 left, MeasureFormsInnerAnyOf10 right)
        {
            return Object.Equals(left, right);
        }

        public static bool operator !=(MeasureFormsInnerAnyOf10 left, MeasureFormsInnerAnyOf10 right)
        {
            return !Object.Equals(left, right);
        }

        #pragma warning restore 1591
        #endregion Operators
    }
}
