/*
 * Holds one resident record as a data-contract model. Its fields are string identity and name
 * fields, a presence flag, a nullable gender, a nullable DateOnly birthdate and three lists:
 * contacts, characteristics and medical devices. Gender uses a nested enum whose members serialize
 * through StringEnumConverter to the strings in their EnumMember attributes. Equality and hashing
 * cover all eleven properties. The lists are compared item by item in order, and
 * ResidentContactsInner items use that class's own Equals and GetHashCode. The == and != operators
 * go through object.Equals into the exact-type check of Equals(object) and then the typed Equals.
 */
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.ComponentModel;
using System.Collections.Generic;
using Ixletor.Brabevio.Gen.Converters;
using SwaggerDateConverter = Ixletor.Brabevio.Gen.Client.SwaggerDateConverter;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Bewohner
    /// </summary>
    [DataContract]
    public class Resident : System.IEquatable<Resident>
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Id { get; set; }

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
        /// Gets or Sets IsPresent
        /// </summary>
        [DataMember(Name="isPresent", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public bool IsPresent { get; set; }

        /// <summary>
        /// Gets or Sets Room
        /// </summary>
        [DataMember(Name="room", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public string Room { get; set; }

        /// <summary>
        /// Gets or Sets Gender
        /// </summary>
        [DataMember(Name="gender", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public GenderEnum? Gender { get; set; }

        /// <summary>
        /// Defines Gender
        /// </summary>
        [TypeConverter(typeof(CustomEnumConverter<GenderEnum>))]
        [JsonConverter(typeof(StringEnumConverter))]
        public enum GenderEnum
        {
            
            /// <summary>
            /// Enum MALE for value: MALE
            /// </summary>
            [EnumMember(Value = "MALE")]
            MALEEnum = 1,
            
            /// <summary>
            /// Enum FEMALE for value: FEMALE
            /// </summary>
            [EnumMember(Value = "FEMALE")]
            FEMALEEnum = 2,
            
            /// <summary>
            /// Enum OTHER for value: OTHER
            /// </summary>
            [EnumMember(Value = "OTHER")]
            OTHEREnum = 3,
            
            /// <summary>
            /// Enum NullEnum for value: null
            /// </summary>
            [EnumMember(Value = "null")]
            NullEnum = 4
        }

        /// <summary>
        /// Gets or Sets Birthdate
        /// </summary>
        [DataMember(Name="birthdate", EmitDefaultValue=true)]
        [System.ComponentModel.DataAnnotations.Required]
        public System.DateOnly? Birthdate { get; set; }

        /// <summary>
        /// Gets or Sets Contacts
        /// </summary>
        [DataMember(Name="contacts", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public List<ResidentContactsInner> Contacts { get; set; }

        /// <summary>
        /// Gets or Sets Characteristics
        /// </summary>
        [DataMember(Name="characteristics", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public List<string> Characteristics { get; set; }

        /// <summary>
        /// Gets or Sets MedicalDevices
        /// </summary>
        [DataMember(Name="medicalDevices", EmitDefaultValue=false)]
        [System.ComponentModel.DataAnnotations.Required]
        public List<string> MedicalDevices { get; set; }


        /// <summary>
        /// Returns the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            // Writes one "  Label: value" line per property. Null strings, a null Gender and a
            // null Birthdate append nothing, and IsPresent prints as True or False.
            var sb = new StringBuilder();
            sb.Append("class Resident {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  Salutation: ").Append(Salutation).Append("\n");
            sb.Append("  FirstName: ").Append(FirstName).Append("\n");
            sb.Append("  LastName: ").Append(LastName).Append("\n");
            sb.Append("  IsPresent: ").Append(IsPresent).Append("\n");
            sb.Append("  Room: ").Append(Room).Append("\n");
            // Prints the C# member name, e.g. MALEEnum or NullEnum, not the MALE or null wire
            // string. NullEnum (value 4) is a real member distinct from a null Gender: ToJson
            // writes it as the string "null", whereas a null Gender is written as JSON null.
            sb.Append("  Gender: ").Append(Gender).Append("\n");
            sb.Append("  Birthdate: ").Append(Birthdate).Append("\n");
            // The three lists go through List<T>.ToString, which yields the list's type name
            // rather than its items.
            sb.Append("  Contacts: ").Append(Contacts).Append("\n");
            sb.Append("  Characteristics: ").Append(Characteristics).Append("\n");
            sb.Append("  MedicalDevices: ").Append(MedicalDevices).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

        /// <summary>
        /// Returns the JSON string presentation of the object
        /// </summary>
        /// <returns>JSON string presentation of the object</returns>
        public string ToJson()
        {
            // Id, FirstName, LastName and the three lists are omitted when null
            // (EmitDefaultValue=false), while Salutation, Room, Gender and Birthdate are written
            // as null. Each contact is written under its own DataMember names.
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
            // never equals a Resident; it also makes the cast below safe.
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return Equals((Resident)obj);
        }

        /// <summary>
        /// Returns true if Resident instances are equal
        /// </summary>
        /// <param name="other">Instance of Resident to be compared</param>
        /// <returns>Boolean</returns>
        public bool Equals(Resident other)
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

            // Scalar fields compare by value, and for Gender two nulls match while NullEnum never
            // matches a null. A list passes when both sides are the same reference, including both
            // null. It also passes when both are non-null and SequenceEqual finds equal counts and
            // pairwise-equal items in the same order. So ["a","b"] against ["b","a"] fails, two
            // empty lists pass, and an empty list never equals a null one. Contacts are compared
            // with ResidentContactsInner.Equals.
            return 
                (
                    Id == other.Id ||
                    Id != null &&
                    Id.Equals(other.Id)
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
                    IsPresent == other.IsPresent ||
                    IsPresent.Equals(other.IsPresent)
                ) && 
                (
                    Room == other.Room ||
                    Room != null &&
                    Room.Equals(other.Room)
                ) && 
                (
                    Gender == other.Gender ||
                    Gender != null &&
                    Gender.Equals(other.Gender)
                ) && 
                (
                    Birthdate == other.Birthdate ||
                    Birthdate != null &&
                    Birthdate.Equals(other.Birthdate)
                ) && 
                (
                    Contacts == other.Contacts ||
                    Contacts != null &&
                    other.Contacts != null &&
                    Contacts.SequenceEqual(other.Contacts)
                ) && 
                (
                    Characteristics == other.Characteristics ||
                    Characteristics != null &&
                    other.Characteristics != null &&
                    Characteristics.SequenceEqual(other.Characteristics)
                ) && 
                (
                    MedicalDevices == other.MedicalDevices ||
                    MedicalDevices != null &&
                    other.MedicalDevices != null &&
                    MedicalDevices.SequenceEqual(other.MedicalDevices)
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
                int hash = 41;
                // Suitable nullity checks etc, of course :)
                if (Id != null)
                    hash = hash * 59 + Id.GetHashCode();
                if (Salutation != null)
                    hash = hash * 59 + Salutation.GetHashCode();
                if (FirstName != null)
                    hash = hash * 59 + FirstName.GetHashCode();
                if (LastName != null)
                    hash = hash * 59 + LastName.GetHashCode();
                // IsPresent is always folded; false hashes to 0 and true to 1.
                hash = hash * 59 + IsPresent.GetHashCode();
                if (Room != null)
                    hash = hash * 59 + Room.GetHashCode();
                // Gender is folded even when null. Nullable's GetHashCode gives 0 for no value, so
                // a null Gender still multiplies by 59, unlike the skipped null fields. A set
                // Gender adds its int-backed enum hash, e.g. 1 for MALEEnum.
                hash = hash * 59 + Gender.GetHashCode();
                if (Birthdate != null)
                    hash = hash * 59 + Birthdate.GetHashCode();
                // Each list gets its own 41/59 chain over its items, with null items counted as 0,
                // and that result is folded into the outer hash. An empty list adds 41, a null
                // list is skipped, and a list holding one null item adds 41*59 + 0 = 2419. Order
                // matters, matching SequenceEqual.
                if (Contacts != null)
                    hash = hash * 59 + Contacts.Aggregate(41, (listHash, item) => listHash * 59 + (item == null ? 0 : item.GetHashCode()));
                if (Characteristics != null)
                    hash = hash * 59 + Characteristics.Aggregate(41, (listHash, item) => listHash * 59 + (item == null ? 0 : item.GetHashCode()));
                if (MedicalDevices != null)
                    hash = hash * 59 + MedicalDevices.Aggregate(41, (listHash, item) => listHash * 59 + (item == null ? 0 : item.GetHashCode()));
                // The hash depends on the lists' current contents, so adding or removing a
                // contact, characteristic or device after the resident is used as a key or set
                // member changes its hash.
                return hash;
            }
        }

        #region Operators

        /// <summary>
        /// Static object.Equals: true for two nulls or one shared reference, false when only one
        /// side is null, otherwise left's virtual Equals(object).
        /// </summary>
        public static bool operator ==(Resident left, Resident right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Exact negation of ==, so the two operators always give opposite results.
        /// </summary>
        public static bool operator !=(Resident left, Resident right)
        {
            return !Equals(left, right);
        }

        #endregion Operators
    }
}
