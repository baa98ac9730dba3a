using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Strukturierte Informationssammlung eines Bewohners
    /// </summary>
    [DataContract]
    public class SIS
    {
    }
}
