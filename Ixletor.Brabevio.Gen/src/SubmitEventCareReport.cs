using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Pflegebericht zu einem gemeldeten Ereignis
    /// </summary>
    [DataContract]
    public class SubmitEventCareReport
    {
        /// <summary>
        /// Gets or Sets Text
        /// </summary>
        [DataMember(Name="text", EmitDefaultValue=false)]
        public string Text { get; set; }
    }
}
