using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Dokumentiertes Ereignis eines Bewohners
    /// </summary>
    [DataContract]
    public class Event
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets ResidentId
        /// </summary>
        [DataMember(Name="residentId", EmitDefaultValue=false)]
        public string ResidentId { get; set; }

        /// <summary>
        /// Gets or Sets CreatedAt
        /// </summary>
        [DataMember(Name="createdAt", EmitDefaultValue=true)]
        public System.DateTime CreatedAt { get; set; }

        /// <summary>
        /// Gets or Sets CreatedBy
        /// </summary>
        [DataMember(Name="createdBy", EmitDefaultValue=false)]
        public string CreatedBy { get; set; }

        /// <summary>
        /// Gets or Sets Forms
        /// </summary>
        [DataMember(Name="forms", EmitDefaultValue=false)]
        public List<EventFormsInner> Forms { get; set; }
    }
}
