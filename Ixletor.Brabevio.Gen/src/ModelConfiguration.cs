/*
 * Aggregates fifteen section objects, each of its own configuration type, into one data-contract
 * model. Resident and CareReport carry the Required attribute and the other thirteen do not, but
 * nothing in this class enforces either marking. Text output, equality and hashing all delegate to
 * the sections: ToString appends each section's own text, Equals calls each section's Equals, and
 * GetHashCode folds each section's hash. The == and != operators go through object.Equals into the
 * exact-type check of Equals(object) and then the typed Equals. As a result, comparing two
 * configurations compares all fifteen sections in turn.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using SwaggerDateConverter = Ixletor.Brabevio.Gen.Client.SwaggerDateConverter;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der einzelnen Dokumentationsbereiche
    /// </summary>
    [DataContract]
    public class ModelConfiguration : System.IEquatable<ModelConfiguration>
    {
        /// <summary>
        /// Gets or Sets Resident
        /// </summary>
        [DataMember(Name="resident", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public ConfigurationResident Resident { get; set; }

        /// <summary>
        /// Gets or Sets CareReport
        /// </summary>
        [DataMember(Name="careReport", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public ConfigurationCareReport CareReport { get; set; }

        /// <summary>
        /// Gets or Sets Measure
        /// </summary>
        [DataMember(Name="measure", EmitDefaultValue=false)]
        public ConfigurationMeasure Measure { get; set; }

        /// <summary>
        /// Gets or Sets FluidIntake
        /// </summary>
        [DataMember(Name="fluidIntake", EmitDefaultValue=false)]
        public ConfigurationFluidIntake FluidIntake { get; set; }

        /// <summary>
        /// Gets or Sets FluidOutput
        /// </summary>
        [DataMember(Name="fluidOutput", EmitDefaultValue=false)]
        public ConfigurationFluidOutput FluidOutput { get; set; }

        /// <summary>
        /// Gets or Sets Vital
        /// </summary>
        [DataMember(Name="vital", EmitDefaultValue=false)]
        public ConfigurationVital Vital { get; set; }

        /// <summary>
        /// Gets or Sets Hygiene
        /// </summary>
        [DataMember(Name="hygiene", EmitDefaultValue=false)]
        public ConfigurationHygiene Hygiene { get; set; }

        /// <summary>
        /// Gets or Sets Movement
        /// </summary>
        [DataMember(Name="movement", EmitDefaultValue=false)]
        public ConfigurationMovement Movement { get; set; }

        /// <summary>
        /// Gets or Sets FingerTest
        /// </summary>
        [DataMember(Name="fingerTest", EmitDefaultValue=false)]
        public ConfigurationFingerTest FingerTest { get; set; }

        /// <summary>
        /// Gets or Sets Nutrition
        /// </summary>
        [DataMember(Name="nutrition", EmitDefaultValue=false)]
        public ConfigurationNutrition Nutrition { get; set; }

        /// <summary>
        /// Gets or Sets Incontinence
        /// </summary>
        [DataMember(Name="incontinence", EmitDefaultValue=false)]
        public ConfigurationIncontinence Incontinence { get; set; }

        /// <summary>
        /// Gets or Sets Pain
        /// </summary>
        [DataMember(Name="pain", EmitDefaultValue=false)]
        public ConfigurationPain Pain { get; set; }

        /// <summary>
        /// Gets or Sets Wound
        /// </summary>
        [DataMember(Name="wound", EmitDefaultValue=false)]
        public ConfigurationWound Wound { get; set; }

        /// <summary>
        /// Gets or Sets Sis
        /// </summary>
        [DataMember(Name="sis", EmitDefaultValue=false)]
        public ConfigurationSis Sis { get; set; }

        /// <summary>
        /// Gets or Sets Medication
        /// </summary>
        [DataMember(Name="medication", EmitDefaultValue=false)]
        public ConfigurationMedication Medication { get; set; }


        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Each section is appended through Append(object), i.e. its own ToString. A null
            // section leaves its line empty after the label. Whatever text a section type returns
            // is inserted as-is, without added indentation.
            var sb = new StringBuilder();
            sb.Append("class ModelConfiguration {\n");
            sb.Append("  Resident: ").Append(Resident).Append("\n");
            sb.Append("  CareReport: ").Append(CareReport).Append("\n");
            sb.Append("  Measure: ").Append(Measure).Append("\n");
            sb.Append("  FluidIntake: ").Append(FluidIntake).Append("\n");
            sb.Append("  FluidOutput: ").Append(FluidOutput).Append("\n");
            sb.Append("  Vital: ").Append(Vital).Append("\n");
            sb.Append("  Hygiene: ").Append(Hygiene).Append("\n");
            sb.Append("  Movement: ").Append(Movement).Append("\n");
            sb.Append("  FingerTest: ").Append(FingerTest).Append("\n");
            sb.Append("  Nutrition: ").Append(Nutrition).Append("\n");
            sb.Append("  Incontinence: ").Append(Incontinence).Append("\n");
            sb.Append("  Pain: ").Append(Pain).Append("\n");
            sb.Append("  Wound: ").Append(Wound).Append("\n");
            sb.Append("  Sis: ").Append(Sis).Append("\n");
            // Inside this class the name Medication resolves to the ConfigurationMedication
            // property, not to the Medication model type, here and in Equals and GetHashCode.
            sb.Append("  Medication: ").Append(Medication).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Newtonsoft recurses into each section under its DataMember name. Every member here
            // has EmitDefaultValue=false, so a null section is omitted rather than written as
            // null. For example, a configuration with only Resident and CareReport set yields JSON
            // with just the resident and careReport keys.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            // A null argument never equals an existing instance.
            if (obj == null)
            {
                return false;
            }
            // Same instance short-circuits before the type test and the fifteen section
            // comparisons.
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Demands the exact runtime type, so through this overload a derived-class instance
            // never equals a ModelConfiguration; it also makes the cast below safe.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((ModelConfiguration)obj);
        }

        /// <summary>
        /// Returns true if ModelConfiguration instances are equal
        /// </summary>
        /// <param name="other">Instance of ModelConfiguration to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ModelConfiguration other)
        {
            // Uses the overloaded == below, which becomes object.Equals(other, null); that returns
            // on its own null test without calling back here, so there is no recursion.
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Fifteen section checks are joined with &&, so evaluation stops at the first
            // mismatch. A check passes when == on the section type accepts both sides, such as one
            // shared instance, or when the left section is non-null and its own Equals accepts the
            // right one. A null left section against a non-null right one fails. How deep the
            // comparison reaches therefore depends on each section type's Equals.
            return 
                (
                    Resident == other.Resident ||
                    Resident != null &&
                    Resident.Equals(other.Resident)
                ) && 
                (
                    CareReport == other.CareReport ||
                    CareReport != null &&
                    CareReport.Equals(other.CareReport)
                ) && 
                (
                    Measure == other.Measure ||
                    Measure != null &&
                    Measure.Equals(other.Measure)
                ) && 
                (
                    FluidIntake == other.FluidIntake ||
                    FluidIntake != null &&
                    FluidIntake.Equals(other.FluidIntake)
                ) && 
                (
                    FluidOutput == other.FluidOutput ||
                    FluidOutput != null &&
                    FluidOutput.Equals(other.FluidOutput)
                ) && 
                (
                    Vital == other.Vital ||
                    Vital != null &&
                    Vital.Equals(other.Vital)
                ) && 
                (
                    Hygiene == other.Hygiene ||
                    Hygiene != null &&
                    Hygiene.Equals(other.Hygiene)
                ) && 
                (
                    Movement == other.Movement ||
                    Movement != null &&
                    Movement.Equals(other.Movement)
                ) && 
                (
                    FingerTest == other.FingerTest ||
                    FingerTest != null &&
                    FingerTest.Equals(other.FingerTest)
                ) && 
                (
                    Nutrition == other.Nutrition ||
                    Nutrition != null &&
                    Nutrition.Equals(other.Nutrition)
                ) && 
                (
                    Incontinence == other.Incontinence ||
                    Incontinence != null &&
                    Incontinence.Equals(other.Incontinence)
                ) && 
                (
                    Pain == other.Pain ||
                    Pain != null &&
                    Pain.Equals(other.Pain)
                ) && 
                (
                    Wound == other.Wound ||
                    Wound != null &&
                    Wound.Equals(other.Wound)
                ) && 
                (
                    Sis == other.Sis ||
                    Sis != null &&
                    Sis.Equals(other.Sis)
                ) && 
                (
                    Medication == other.Medication ||
                    Medication != null &&
                    Medication.Equals(other.Medication)
                );
        }

        /// <summary>
        /// Gets the hash code
        /// </summary>
        /// <returns>Hash code</returns>
        public override int GetHashCode()
        {
            // unchecked keeps the multiply-and-add wrapping instead of throwing OverflowException
            // even when the build enables overflow checking.
            unchecked // Overflow is fine, just wrap
            {
                // Starts at 41 and, for every non-null section in declaration order, multiplies by
                // 59 and adds that section's hash; null sections are skipped. With all fifteen
                // sections null the result is simply 41. With only Resident set, to an object
                // whose hash is h, it is 41*59 + h = 2419 + h.
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                if (Resident != null)
                    hash = hash * 59 + Resident.GetHashCode();
                if (CareReport != null)
                    hash = hash * 59 + CareReport.GetHashCode();
                if (Measure != null)
                    hash = hash * 59 + Measure.GetHashCode();
                if (FluidIntake != null)
                    hash = hash * 59 + FluidIntake.GetHashCode();
                if (FluidOutput != null)
                    hash = hash * 59 + FluidOutput.GetHashCode();
                if (Vital != null)
                    hash = hash * 59 + Vital.GetHashCode();
                if (Hygiene != null)
                    hash = hash * 59 + Hygiene.GetHashCode();
                if (Movement != null)
                    hash = hash * 59 + Movement.GetHashCode();
                if (FingerTest != null)
                    hash = hash * 59 + FingerTest.GetHashCode();
                if (Nutrition != null)
                    hash = hash * 59 + Nutrition.GetHashCode();
                if (Incontinence != null)
                    hash = hash * 59 + Incontinence.GetHashCode();
                if (Pain != null)
                    hash = hash * 59 + Pain.GetHashCode();
                if (Wound != null)
                    hash = hash * 59 + Wound.GetHashCode();
                if (Sis != null)
                    hash = hash * 59 + Sis.GetHashCode();
                if (Medication != null)
                    hash = hash * 59 + Medication.GetHashCode();
                // The hash depends on the current sections and on their own hashes, so replacing
                // or changing a section after the configuration is used as a dictionary key or set
                // member leaves it under a stale hash.
                return hash;
            }
        }

        #region Operators

        /// <summary>
        /// Static object.Equals: true for two nulls or one shared reference, false when only one
        /// side is null, otherwise left's virtual Equals(object).
        /// </summary>
        public static bool operator ==(ModelConfiguration left, ModelConfiguration right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Exact negation of ==, so the two operators always give opposite results.
        /// </summary>
        public static bool operator !=(ModelConfiguration left, ModelConfiguration right)
        {
            return !Equals(left, right);
        }

        #endregion Operators
    }
}
