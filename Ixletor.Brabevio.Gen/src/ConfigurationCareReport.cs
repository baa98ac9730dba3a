using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der Pflegeberichte
    /// </summary>
    [DataContract]
    public class ConfigurationCareReport
    {
        /// <summary>
        /// Gets or Sets IsCategoryRequired
        /// </summary>
        [DataMember(Name="isCategoryRequired", EmitDefaultValue=true)]
        public bool IsCategoryRequired { get; set; }

        /// <summary>
        /// Gets or Sets IsCategoryMultiSelect
        /// </summary>
        [DataMember(Name="isCategoryMultiSelect", EmitDefaultValue=true)]
        public bool IsCategoryMultiSelect { get; set; }

        /// <summary>
        /// Gets or Sets Categories
        /// </summary>
        [DataMember(Name="categories", EmitDefaultValue=false)]
        public List<ConfigurationCareReportCategoriesInner> Categories { get; set; }
    }
}
