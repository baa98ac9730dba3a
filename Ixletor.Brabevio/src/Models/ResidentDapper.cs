/*
 * Resident subclass that starts with empty contact, characteristic and device lists and exposes
 * its DateOnly birthdate as a nullable DateTime.
 */
using Ixletor.Brabevio.Gen.Models;

namespace Ixletor.Brabevio.Models;


public class ResidentDapper : Resident
{
    public ResidentDapper()
    {
        Contacts = new List<ResidentContactsInner>();
        Characteristics = new List<string>();
        MedicalDevices = new List<string>();
    }

    internal DateTime? Birthdate2
    {
        // Time of day is dropped, so reading back always yields midnight of the same date.
        set { Birthdate = value == null ? null : DateOnly.FromDateTime(value.Value.Date); }
        get { return Birthdate == null ? null : Birthdate.Value.ToDateTime(TimeOnly.MinValue); }
    }
}
