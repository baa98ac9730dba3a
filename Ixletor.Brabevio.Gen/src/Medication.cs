/*
 * Holds one medication record as a data-contract model and gives it debug text, indented JSON,
 * value equality and a matching hash. Serializers map each property to the camel-case name in its
 * DataMember attribute. Equality covers all nine properties. The == and != operators call
 * object.Equals, which handles nulls and same references and otherwise dispatches to
 * Equals(object). That override checks the exact runtime type before the typed Equals compares
 * field by field. GetHashCode folds the same nine properties, so instances that compare equal
 * produce the same hash.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using SwaggerDateConverter = Ixletor.Brabevio.Gen.Client.SwaggerDateConverter;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Medikation eines Bewohners
    /// </summary>
    [DataContract]
    public class Medication : System.IEquatable<Medication>
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets ResidentId
        /// </summary>
        [DataMember(Name="residentId", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string ResidentId { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Name { get; set; }

        /// <summary>
        /// Gets or Sets Unit
        /// </summary>
        [DataMember(Name="unit", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Unit { get; set; }

        /// <summary>
        /// Gets or Sets Comment
        /// </summary>
        [DataMember(Name="comment", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Comment { get; set; }

        /// <summary>
        /// Gets or Sets IsNarcotic
        /// </summary>
        [DataMember(Name="isNarcotic", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public bool IsNarcotic { get; set; }

        /// <summary>
        /// Gets or Sets IsPaused
        /// </summary>
        [DataMember(Name="isPaused", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public bool IsPaused { get; set; }

        /// <summary>
        /// Gets or Sets Start
        /// </summary>
        [DataMember(Name="start", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateTime? Start { get; set; }

        /// <summary>
        /// Gets or Sets End
        /// </summary>
        [DataMember(Name="end", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateTime? End { get; set; }


        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Writes one "  Label: value" line per property. A null string or null date appends
            // nothing, so its line ends right after the label. The flags print as True or False,
            // and dates use the current culture's DateTime format.
            var sb = new StringBuilder();
            sb.Append("class Medication {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  ResidentId: ").Append(ResidentId).Append("\n");
            sb.Append("  Name: ").Append(Name).Append("\n");
            sb.Append("  Unit: ").Append(Unit).Append("\n");
            sb.Append("  Comment: ").Append(Comment).Append("\n");
            sb.Append("  IsNarcotic: ").Append(IsNarcotic).Append("\n");
            sb.Append("  IsPaused: ").Append(IsPaused).Append("\n");
            sb.Append("  Start: ").Append(Start).Append("\n");
            sb.Append("  End: ").Append(End).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Newtonsoft honours the DataContract attributes, so only DataMember properties are
            // written, under their DataMember names. Id, ResidentId, Name and Comment are left out
            // when null, while Unit, Start and End appear as null. The Required attributes are not
            // checked here, so an incomplete instance still serializes.
            return Newtonsoft.Json.JsonConvert.SerializeObject(this, Newtonsoft.Json.Formatting.Indented);
        }

        /// <summary>
        /// Returns true if objects are equal
        /// </summary>
        /// <param name="obj">Object to be compared</param>
        /// <returns>Boolean</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            // Demands the exact runtime type, so through this overload a derived-class instance
            // never equals a Medication even with identical fields; it also makes the cast below
            // safe.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((Medication)obj);
        }

        /// <summary>
        /// Returns true if Medication instances are equal
        /// </summary>
        /// <param name="other">Instance of Medication to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Medication other)
        {
            // Goes through the overloaded == below, i.e. object.Equals(other, null), which returns
            // on its own null test without calling back into this method, so this check cannot
            // recurse.
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // The nine checks are joined with &&, so the first mismatch ends the comparison. For
            // strings, == already compares by value and treats two nulls as equal. Start and End
            // use lifted nullable comparison: two nulls match, but one null against a set date
            // does not.
            return 
                (
                    Id == other.Id ||
                    Id != null &&
                    Id.Equals(other.Id)
                ) && 
                (
                    ResidentId == other.ResidentId ||
                    ResidentId != null &&
                    ResidentId.Equals(other.ResidentId)
                ) && 
                (
                    Name == other.Name ||
                    Name != null &&
                    Name.Equals(other.Name)
                ) && 
                (
                    Unit == other.Unit ||
                    Unit != null &&
                    Unit.Equals(other.Unit)
                ) && 
                (
                    Comment == other.Comment ||
                    Comment != null &&
                    Comment.Equals(other.Comment)
                ) && 
                (
                    IsNarcotic == other.IsNarcotic ||
                    IsNarcotic.Equals(other.IsNarcotic)
                ) && 
                (
                    IsPaused == other.IsPaused ||
                    IsPaused.Equals(other.IsPaused)
                ) && 
                (
                    Start == other.Start ||
                    Start != null &&
                    Start.Equals(other.Start)
                ) && 
                (
                    End == other.End ||
                    End != null &&
                    End.Equals(other.End)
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
                // Each non-null field is folded as hash*59 + field hash, in declaration order;
                // null strings and dates are skipped, not counted as 0. With every string and both
                // dates null and both flags false: 41*59 + 0 = 2419, then 2419*59 + 0 = 142721.
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                if (Id != null)
                    hash = hash * 59 + Id.GetHashCode();
                if (ResidentId != null)
                    hash = hash * 59 + ResidentId.GetHashCode();
                if (Name != null)
                    hash = hash * 59 + Name.GetHashCode();
                if (Unit != null)
                    hash = hash * 59 + Unit.GetHashCode();
                if (Comment != null)
                    hash = hash * 59 + Comment.GetHashCode();
                // Both flags are always folded; false hashes to 0 and true to 1.
                hash = hash * 59 + IsNarcotic.GetHashCode();
                hash = hash * 59 + IsPaused.GetHashCode();
                if (Start != null)
                    hash = hash * 59 + Start.GetHashCode();
                if (End != null)
                    hash = hash * 59 + End.GetHashCode();
                // The result reads mutable properties, so changing any of them after the instance
                // is used as a dictionary key or set member leaves it filed under a stale hash.
                return hash;
            }
        }

        #region Operators

        /// <summary>
        /// Static object.Equals: true for two nulls or one shared reference, false when only one
        /// side is null, otherwise left's virtual Equals(object).
        /// </summary>
        public static bool operator ==(Medication left, Medication right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Exact negation of ==, so the two operators always give opposite results.
        /// </summary>
        public static bool operator !=(Medication left, Medication right)
        {
            return !Equals(left, right);
        }

        #endregion Operators
    }
}
