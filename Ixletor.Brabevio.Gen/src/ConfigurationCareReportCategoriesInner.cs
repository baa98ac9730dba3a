using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Kategorie
    /// </summary>
    [DataContract]
    public class ConfigurationCareReportCategoriesInner
    {
        /// <summary>
        /// Gets or Sets Id
        /// </summary>
        [DataMember(Name="id", EmitDefaultValue=false)]
        public string Id { get; set; }

        /// <summary>
        /// Gets or Sets Name
        /// </summary>
        [DataMember(Name="name", EmitDefaultValue=false)]
        public string Name { get; set; }
    }
}
