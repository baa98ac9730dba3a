using System.Runtime.Serialization;
using System.Collections.Generic;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Konfiguration der Ausfuhr
    /// </summary>
    [DataContract]
    public class ConfigurationFluidOutput
    {
        /// <summary>
        /// Gets or Sets IsEnabled
        /// </summary>
        [DataMember(Name="isEnabled", EmitDefaultValue=true)]
        public bool IsEnabled { get; set; }

        /// <summary>
        /// Gets or Sets Categories
        /// </summary>
        [DataMember(Name="categories", EmitDefaultValue=false)]
        public List<ConfigurationCareReportCategoriesInner> Categories { get; set; }

        /// <summary>
        /// Gets or Sets IsCategoryEnabled
        /// </summary>
        [DataMember(Name="isCategoryEnabled", EmitDefaultValue=true)]
        public bool IsCategoryEnabled { get; set; }
    }
}
