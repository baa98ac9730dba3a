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
    /// MeasureFormsInner
    /// </summary>
    [DataContract]
    public partial class MeasureFormsInner : IEquatable<MeasureFormsInner>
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
            CAREREPORTEnum = 1,
            
            /// <summary>
            /// Enum FINGERTESTEnum for  FINGER_TEST
            /// </summary>
            [EnumMember(Value = "FINGER_TEST")]
            FINGERTESTEnum = 2,
            
            /// <summary>
            /// Enum FLUIDINTAKEEnum for  FLUID_INTAKE
            /// </summary>
            [EnumMember(Value = "FLUID_INTAKE")]
            FLUIDINTAKEEnum = 3,
            
            /// <summary>
            /// Enum FLUIDOUTPUTEnum for  FLUID_OUTPUT
            /// </summary>
            [EnumMember(Value = "FLUID_OUTPUT")]
            FLUIDOUTPUTEnum = 4,
            
            /// <summary>
            /// Enum HYGIENEEnum for  HYGIENE
            /// </summary>
            [EnumMember(Value = "HYGIENE")]
            HYGIENEEnum = 5,
            
            /// <summary>
            /// Enum INCONTINENCEEnum for  INCONTINENCE
            /// </summary>
            [EnumMember(Value = "INCONTINENCE")]
            INCONTINENCEEnum = 6,
            
            /// <summary>
            /// Enum MOVEMENTEnum for  MOVEMENT
            /// </summary>
            [EnumMember(Value = "MOVEMENT")]
            MOVEMENTEnum = 7,
            
            /// <summary>
            /// Enum NUTRITIONEnum for  NUTRITION
            /// </summary>
            [EnumMember(Value = "NUTRITION")]
            NUTRITIONEnum = 8,
            
            /// <summary>
            /// Enum PAINEnum for  PAIN
            /// </summary>
            [EnumMember(Value = "PAIN")]
            PAINEnum = 9,
            
            /// <summary>
            /// Enum VITALEnum for  VITAL
            /// </summary>
            [EnumMember(Value = "VITAL")]
            VITALEnum = 10,
            
            /// <summary>
            /// Enum VITALDEPENDENTMEDICATIONEnum for  VITAL_DEPENDENT_MEDICATION
            /// </summary>
            [EnumMember(Value = "VITAL_DEPENDENT_MEDICATION")]
            VITALDEPENDENTMEDICATIONEnum = 11,
            
            /// <summary>
            /// Enum WOUNDDEVELOPMENTEnum for  WOUND_DEVELOPMENT
            /// </summary>
            [EnumMember(Value = "WOUND_DEVELOPMENT")]
            WOUNDDEVELOPMENTEnum = 12
        }

        /// <summary>
        /// Gets or Sets Vital
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        [TypeConverter(typeof(CustomEnumConverter<VitalEnum>))]
        public enum VitalEnum
        {
            
            /// <summary>
            /// Enum BLOODPRESSUREEnum for  BLOOD_PRESSURE
            /// </summary>
            [EnumMember(Value = "BLOOD_PRESSURE")]
            BLOODPRESSUREEnum = 1,
            
            /// <summary>
            /// Enum BLOODSUGAREnum for  BLOOD_SUGAR
            /// </summary>
            [EnumMember(Value = "BLOOD_SUGAR")]
            BLOODSUGAREnum = 2,
            
            /// <summary>
            /// Enum BODYTEMPERATUREEnum for  BODY_TEMPERATURE
            /// </summary>
            [EnumMember(Value = "BODY_TEMPERATURE")]
            BODYTEMPERATUREEnum = 3,
            
            /// <summary>
            /// Enum PULSEEnum for  PULSE
            /// </summary>
            [EnumMember(Value = "PULSE")]
            PULSEEnum = 4,
            
            /// <summary>
            /// Enum BODYWEIGHTEnum for  BODY_WEIGHT
            /// </summary>
            [EnumMember(Value = "BODY_WEIGHT")]
            BODYWEIGHTEnum = 5,
            
            /// <summary>
            /// Enum BODYHEIGHTEnum for  BODY_HEIGHT
            /// </summary>
            [EnumMember(Value = "BODY_HEIGHT")]
            BODYHEIGHTEnum = 6,
            
            /// <summary>
            /// Enum BODYMASSINDEXEnum for  BODY_MASS_INDEX
            /// </summary>
            [EnumMember(Value = "BODY_MASS_INDEX")]
            BODYMASSINDEXEnum = 7,
            
            /// <summary>
            /// Enum ENERGYCONSUMPTIONEnum for  ENERGY_CONSUMPTION
            /// </summary>
            [EnumMember(Value = "ENERGY_CONSUMPTION")]
            ENERGYCONSUMPTIONEnum = 8,
            
            /// <summary>
            /// Enum BREATHINGFREQUENCYEnum for  BREATHING_FREQUENCY
            /// </summary>
            [EnumMember(Value = "BREATHING_FREQUENCY")]
            BREATHINGFREQUENCYEnum = 9,
            
            /// <summary>
            /// Enum OXYGENSATURATIONEnum for  OXYGEN_SATURATION
            /// </summary>
            [EnumMember(Value = "OXYGEN_SATURATION")]
            OXYGENSATURATIONEnum = 10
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
        /// Gets or Sets CategoryId
        /// </summary>
        [DataMember(Name = "categoryId", EmitDefaultValue = false)]
        [Required]
        public string CategoryId { get; set; }

        /// <summary>
        /// Gets or Sets Amount
        /// </summary>
        [DataMember(Name = "amount", EmitDefaultValue = false)]
        [Required]
        public decimal? Amount { get; set; }

        /// <summary>
        /// Gets or Sets ProductId
        /// </summary>
        [DataMember(Name = "productId", EmitDefaultValue = false)]
        public string ProductId { get; set; }

        /// <summary>
        /// Gets or Sets UnitId
        /// </summary>
        [DataMember(Name = "unitId", EmitDefaultValue = false)]
        [Required]
        public string UnitId { get; set; }

        /// <summary>
        /// Gets or Sets Vital
        /// </summary>
        [DataMember(Name = "vital", EmitDefaultValue = false)]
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
            // One class carries the fields of every form variant, so fields the current Type does
            // not use still print here. A null string or a null Amount prints as nothing.
            StringBuilder sb = new StringBuilder();
            sb.Append("class MeasureFormsInner {\n");
            // An enum appends its member name, such as CAREREPORTEnum, not the wire value
            // CARE_REPORT that ToJson writes. An unset Type prints 0, because no member has that
            // value.
            sb.Append("  Type: ").Append(Type).Append("\n");
            // A list appends the list type's own text, not its elements.
            sb.Append("  BodyRegionIds: ").Append(BodyRegionIds).Append("\n");
            sb.Append("  CategoryId: ").Append(CategoryId).Append("\n");
            sb.Append("  Amount: ").Append(Amount).Append("\n");
            sb.Append("  ProductId: ").Append(ProductId).Append("\n");
            sb.Append("  UnitId: ").Append(UnitId).Append("\n");
            sb.Append("  Vital: ").Append(Vital).Append("\n");
            sb.Append("  MedicationName: ").Append(MedicationName).Append("\n");
            sb.Append("  MedicationUnit: ").Append(MedicationUnit).Append("\n");
            sb.Append("  DosagePlan: ").Append(DosagePlan).Append("\n");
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
            // Only DataMember properties are written, under their JSON names. Members with
            // EmitDefaultValue false are left out while null or default. So an unset Vital (0)
            // disappears, while an unset Type (0) is still written. [Required] is not checked by
            // this serializer.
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
            // The exact type match keeps equality symmetric for subclasses of this partial class:
            // an instance of a derived type never equals a base instance.
            if (obj.GetType() != GetType()) return false;
            return Equals((MeasureFormsInner)obj);
        }

        /// <summary>
        /// Returns true if MeasureFormsInner instances are equal
        /// </summary>
        /// <param name="other">Instance of MeasureFormsInner to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(MeasureFormsInner other)
        {
            if (ReferenceEquals(null, other)) return false;
            if (ReferenceEquals(this, other)) return true;

            // Every field must match. Strings compare ordinally and case-sensitively, and two
            // nulls match. A list matches only if both are null, both are the same instance, or
            // both hold equal elements in the same order, so ["a","b"] differs from ["b","a"] and
            // duplicates count. DosagePlan elements compare by their own value equality.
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
                ) && 
                (
                    CategoryId == other.CategoryId ||
                    CategoryId != null &&
                    CategoryId.Equals(other.CategoryId)
                ) && 
                (
                    Amount == other.Amount ||
                    Amount != null &&
                    Amount.Equals(other.Amount)
                ) && 
                (
                    ProductId == other.ProductId ||
                    ProductId != null &&
                    ProductId.Equals(other.ProductId)
                ) && 
                (
                    UnitId == other.UnitId ||
                    UnitId != null &&
                    UnitId.Equals(other.UnitId)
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
            // Unchecked lets the running product wrap instead of throwing when the project builds
            // with overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // The hash starts at 41; each field multiplies it by 59 and adds its own hash, and
                // null fields are skipped. Example: CARE_REPORT (1) gives 41 * 59 + 1 = 2420. With
                // everything else unset, Vital (0) then gives 2420 * 59 + 0 = 142780.
                int hashCode = 41;
                    // An enum hashes to its underlying number, and these numbers differ from the
                    // variant classes: VITAL_DEPENDENT_MEDICATION is 11 here but 1 in
                    // MeasureFormsInnerAnyOf10. Convert between the enums by name or wire value,
                    // not by casting.
                    hashCode = (hashCode * 59) + Type.GetHashCode();
                    if (BodyRegionIds != null)
                        hashCode = (hashCode * 59) + BodyRegionIds.Aggregate(41, (listHash, item) => (listHash * 59) + (item == null ? 0 : item.GetHashCode()));
                    if (CategoryId != null)
                        hashCode = (hashCode * 59) + CategoryId.GetHashCode();
                    if (Amount != null)
                        hashCode = (hashCode * 59) + Amount.GetHashCode();
                    if (ProductId != null)
                        hashCode = (hashCode * 59) + ProductId.GetHashCode();
                    if (UnitId != null)
                        hashCode = (hashCode * 59) + UnitId.GetHashCode();
                    // Vital is always mixed in, even for forms that are not vital readings.
                    // BLOOD_SUGAR is 2 here but 1 in MeasureFormsInnerAnyOf10.
                    hashCode = (hashCode * 59) + Vital.GetHashCode();
                    if (MedicationName != null)
                        hashCode = (hashCode * 59) + MedicationName.GetHashCode();
                    if (MedicationUnit != null)
                        hashCode = (hashCode * 59) + MedicationUnit.GetHashCode();
                    if (DosagePlan != null)
                        hashCode = (hashCode * 59) + DosagePlan.Aggregate(41, (listHash, item) => (listHash * 59) + (item == null ? 0 : item.GetHashCode()));
                    if (WoundId != null)
                        hashCode = (hashCode * 59) + WoundId.GetHashCode();
                return hashCode;
            }
        }

        #region Operators
        #pragma warning disable 1591

        public static bool operator ==(MeasureFormsInner left, MeasureFormsInner right)
        {
            // Object.Equals returns true for two nulls and false when only one is null, and only
            // then calls Equals(object). So these operators never recurse into themselves.
            return Object.Equals(left, right);
        }

        public static bool operator !=(MeasureFormsInner left, MeasureFormsInner right)
        {
            return !Object.Equals(left, right);
        }

        #pragma warning restore 1591
        #endregion Operators
    }
}
