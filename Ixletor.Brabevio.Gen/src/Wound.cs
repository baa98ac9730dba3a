using System.Runtime.Serialization;

namespace Ixletor.Brabevio.Gen.Models
{
    /// <summary>
    /// Wunde eines Bewohners
    /// </summary>
    [DataContract]
    public class Wound
    {
    }
}
