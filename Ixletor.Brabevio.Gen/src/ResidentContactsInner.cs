using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using Ixletor.Brabevio.Gen.Converters;
using SwaggerDateConverter = Ixletor.Brabevio.Gen.Client.SwaggerDateConverter;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Kontaktperson eines Bewohners
    /// </summary>
    [DataContract]
    public class ResidentContactsInner : System.IEquatable<ResidentContactsInner>
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets Relationship
        /// </summary>
        [DataMember(Name="relationship", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public RelationshipEnum? Relationship { get; set; }

        /// <summary>
        /// Defines Relationship
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<RelationshipEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum RelationshipEnum
        {
            
            /// <summary>
            /// Enum RELATIVE for value: RELATIVE
            /// </summary>
            [EnumMember(Value = "RELATIVE")]
            RELATIVEEnum = 1,
            
            /// <summary>
            /// Enum LEGALGUARDIAN for value: LEGAL_GUARDIAN
            /// </summary>
            [EnumMember(Value = "LEGAL_GUARDIAN")]
            LEGALGUARDIANEnum = 2,
            
            /// <summary>
            /// Enum DOCTOR for value: DOCTOR
            /// </summary>
            [EnumMember(Value = "DOCTOR")]
            DOCTOREnum = 3,
            
            /// <summary>
            /// Enum OTHER for value: OTHER
            /// </summary>
            [EnumMember(Value = "OTHER")]
            OTHEREnum = 4,
            
            /// <summary>
            /// Enum NullEnum for value: null
            /// </summary>
            [EnumMember(Value = "null")]
            NullEnum = 5
        }

        /// <summary>
        /// Gets or Sets Salutation
        /// </summary>
        [DataMember(Name="salutation", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Salutation { get; set; }

        /// <summary>
        /// Gets or Sets FirstName
        /// </summary>
        [DataMember(Name="firstName", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or Sets LastName
        /// </summary>
        [DataMember(Name="lastName", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or Sets Phone
        /// </summary>
        [DataMember(Name="phone", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Phone { get; set; }

        /// <summary>
        /// Gets or Sets Mobile
        /// </summary>
        [DataMember(Name="mobile", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Mobile { get; set; }

        /// <summary>
        /// Gets or Sets Email
        /// </summary>
        [DataMember(Name="email", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Email { get; set; }

        /// <summary>
        /// Gets or Sets Address
        /// </summary>
        [DataMember(Name="address", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Address { get; set; }


        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Text for logs and debugging only. Null strings append nothing.
            var sb = new StringBuilder();
            sb.Append("class ResidentContactsInner {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            // Prints the C# member name, for example "LEGALGUARDIANEnum", not the wire value
            // "LEGAL_GUARDIAN". Null prints nothing.
            sb.Append("  Relationship: ").Append(Relationship).Append("\n");
            sb.Append("  Salutation: ").Append(Salutation).Append("\n");
            sb.Append("  FirstName: ").Append(FirstName).Append("\n");
            sb.Append("  LastName: ").Append(LastName).Append("\n");
            sb.Append("  Phone: ").Append(Phone).Append("\n");
            sb.Append("  Mobile: ").Append(Mobile).Append("\n");
            sb.Append("  Email: ").Append(Email).Append("\n");
            sb.Append("  Address: ").Append(Address).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // A null id, firstName or lastName is omitted. A null relationship, salutation, phone,
            // mobile, email or address is written as null. NullEnum is sent as the string "null",
            // which differs from a C# null Relationship sent as JSON null.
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
            // An exact type match keeps equality symmetric between this type and any derived type.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((ResidentContactsInner)obj);
        }

        /// <summary>
        /// Returns true if ResidentContactsInner instances are equal
        /// </summary>
        /// <param name="other">Instance of ResidentContactsInner to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(ResidentContactsInner other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // All nine fields must match, and strings compare ordinally and case-sensitively.
            // Emails differing only in letter case, or phone numbers differing only in spacing,
            // make two contacts unequal. Resident's SequenceEqual over Contacts depends on this.
            return 
                (
                    Id == other.Id ||
                    Id != null &&
                    Id.Equals(other.Id)
                ) && 
                (
                    Relationship == other.Relationship ||
                    Relationship != null &&
                    Relationship.Equals(other.Relationship)
                ) && 
                (
                    Salutation == other.Salutation ||
                    Salutation != null &&
                    Salutation.Equals(other.Salutation)
                ) && 
                (
                    FirstName == other.FirstName ||
                    FirstName != null &&
                    FirstName.Equals(other.FirstName)
                ) && 
                (
                    LastName == other.LastName ||
                    LastName != null &&
                    LastName.Equals(other.LastName)
                ) && 
                (
                    Phone == other.Phone ||
                    Phone != null &&
                    Phone.Equals(other.Phone)
                ) && 
                (
                    Mobile == other.Mobile ||
                    Mobile != null &&
                    Mobile.Equals(other.Mobile)
                ) && 
                (
                    Email == other.Email ||
                    Email != null &&
                    Email.Equals(other.Email)
                ) && 
                (
                    Address == other.Address ||
                    Address != null &&
                    Address.Equals(other.Address)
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
                // Null strings are skipped, but Relationship is always folded in. Worked example:
                // with all strings null and Relationship = DOCTOREnum, the result is 41 * 59 + 3 =
                // 2422.
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                if (Id != null)
                    hash = hash * 59 + Id.GetHashCode();
                // A null Relationship hashes to 0. An enum value hashes to its underlying number,
                // so RELATIVEEnum adds 1.
                hash = hash * 59 + Relationship.GetHashCode();
                if (Salutation != null)
                    hash = hash * 59 + Salutation.GetHashCode();
                if (FirstName != null)
                    hash = hash * 59 + FirstName.GetHashCode();
                if (LastName != null)
                    hash = hash * 59 + LastName.GetHashCode();
                if (Phone != null)
                    hash = hash * 59 + Phone.GetHashCode();
                if (Mobile != null)
                    hash = hash * 59 + Mobile.GetHashCode();
                if (Email != null)
                    hash = hash * 59 + Email.GetHashCode();
                if (Address != null)
                    hash = hash * 59 + Address.GetHashCode();
                return hash;
            }
        }

        #region Operators

        /// <summary>
        /// Two null references compare equal. A single null compares unequal.
        /// </summary>
        public static bool operator ==(ResidentContactsInner left, ResidentContactsInner right)
        {
            return Equals(left, right);
        }

        public static bool operator !=(ResidentContactsInner left, ResidentContactsInner right)
        {
            return !Equals(left, right);
        }

        #endregion Operators
    }
}
