/*
 * Unit tests, run without a database or HTTP, that pin down the helpers behind the jobs: the sub
 * and pvalue claims, form type names, and FormsHelper's mapping between submitted forms and
 * EventDapper rows in both directions. They also cover the forms given to measures by title and
 * the value equality of generated models. Each test compares tuples, so one assertion covers
 * several fields of a result.
 */
using System.Security.Claims;
using Ixletor.Brabevio.Gen.Models;
using Ixletor.Brabevio.Models;
using Ixletor.Brabevio.Services;
using Newtonsoft.Json;
using Vital = Ixletor.Brabevio.Gen.Models.EventFormsInnerAnyOf10Vital.TypeEnum;

namespace Ixletor.Brabevio.Tests;

/// <summary>The rules of the helpers that the jobs rest on.</summary>
public class HelperRuleTests
{
    /// <summary>
    /// Builds a principal whose identity has an authentication type, so it counts as authenticated,
    /// with the claims in the given order; the order matters because the helpers are expected to
    /// read the first claim of a type.
    /// </summary>
    private static ClaimsPrincipal User(params (string Type, string Value)[] claims) =>
        new(new ClaimsIdentity(claims.Select(c => new Claim(c.Type, c.Value)), "test"));

    [Fact]
    public void Subject_splits_into_user_generated_id_and_key()
    {
        // With two sub claims the first one counts: 7&app&key splits at each ampersand into user
        // id 7, app and key, and 8&x&y is ignored.
        Assert.Equal((7, "app", "key"), User(("sub", "7&app&key"), ("sub", "8&x&y")).SplitSubject());
        // A missing sub claim gives user id 0 and a null principal gives the default tuple, but a
        // non-numeric first part or a subject with only two parts throws.
        Assert.Equal(0, User(("aud", "r_db_demo")).GetUserId());
        Assert.Equal(default, ((ClaimsPrincipal?)null).SplitSubject());
        Assert.Throws<FormatException>(() => User(("sub", "anna&app&key")).SplitSubject());
        Assert.Throws<IndexOutOfRangeException>(() => User(("sub", "7&app")).SplitSubject());
    }

    [Fact]
    public void PValue_is_the_first_claim_as_number_else_zero()
    {
        // The first pvalue claim decides, giving 3 and not 4; a value that is not a number and a
        // missing claim both give 0.
        Assert.Equal(3, User(("pvalue", "3"), ("pvalue", "4")).GetPValue());
        Assert.Equal(0, User(("pvalue", "drei")).GetPValue());
        Assert.Equal(0, User().GetPValue());
    }

    [Fact]
    public void Form_names_parse_by_name_or_wire_value_and_unknown_ones_throw()
    {
        // Both the C# member name Bericht and the serialized name CARE_REPORT give the same
        // member; a name that is neither throws Newtonsoft's JsonSerializationException.
        Assert.Equal(EventFormsInner.TypeEnum.Bericht, "Bericht".ToEnum<EventFormsInner.TypeEnum>());
        Assert.Equal(EventFormsInner.TypeEnum.Bericht, "CARE_REPORT".ToEnum<EventFormsInner.TypeEnum>());
        Assert.Throws<JsonSerializationException>(() => "Quatsch".ToEnum<EventFormsInner.TypeEnum>());
    }

    /// <summary>
    /// Each row pairs a vital type with its Stichwort, which ends in a semicolon and a space when
    /// no comment follows, and with the Bemerkung that value 5 gives in that type's unit; BMI has
    /// no unit.
    /// </summary>
    [Theory]
    [InlineData(Vital.BLOODSUGAR, "Blutzuckermessung; ", "5 mg/dl")]
    [InlineData(Vital.BODYHEIGHT, "Körpergröße; ", "5 cm")]
    [InlineData(Vital.BMI, "Body-Mass-Index; ", "5")]
    [InlineData(Vital.BODYTEMPERATURE, "Körpertemperatur messen; ", "5 °C")]
    [InlineData(Vital.WEIGHT, "Gewichtskontrolle durchführen; ", "5 kg")]
    [InlineData(Vital.BREATHINGFREQUENCY, "Atemfrequenz messen; ", "5 bpm")]
    [InlineData(Vital.ENERGY, "Energiekonsum; ", "5 kcal")]
    [InlineData(Vital.OXYGENSATURATION, "Sauerstoffsättigung messen; ", "5 %")]
    [InlineData(Vital.PULSE, "Puls messen; ", "5 bpm")]
    public void Each_vital_has_its_keyword_and_unit_both_ways(Vital type, string keyword, string remark)
    {
        var written = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner
        {
            Type = SubmitEventAnyOfFormsInner.TypeEnum.VITAL,
            Vital = new EventFormsInnerAnyOf10Vital { Type = type, Value = 5 },
        });
        // When reading back, the keyword picks the vital type, Wert1 gives the value and Text
        // becomes the comment.
        var read = FormsHelper.GetFormFromDfnEvent(new EventDapper { Stichwort = keyword, Text = remark, Wert1 = 5 });

        Assert.Equal((keyword, remark, ""), (written.Stichwort, written.Bemerkung, written.Bericht));
        Assert.Equal((EventFormsInner.TypeEnum.VITAL, type, 5m, remark), (read!.Type, read.Vital.Type, read.Vital.Value, read.Comment));
        // Without Wert1 the same keyword gives no form, so a stored vital can only be read with
        // its number.
        Assert.Null(FormsHelper.GetFormFromDfnEvent(new EventDapper { Stichwort = keyword, Text = remark }));
    }

    [Fact]
    public void Blood_pressure_needs_both_values()
    {
        // A short comment is appended to the keyword after a semicolon, giving Blutdruck messen;
        // sitzend, and the two values become the Bemerkung 120/80.
        var written = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner
        {
            Type = SubmitEventAnyOfFormsInner.TypeEnum.VITAL,
            Vital = new EventFormsInnerAnyOf10Vital { Type = Vital.BLOODPRESSURE, Systolic = 120, Diastolic = 80 },
            Comment = "sitzend",
        });
        var read = FormsHelper.GetFormFromDfnEvent(new EventDapper { Stichwort = "Blutdruck messen", Wert1 = 120, Wert2 = 80 });

        Assert.Equal(("Blutdruck messen; sitzend", "120/80"), (written.Stichwort, written.Bemerkung));
        Assert.Equal((Vital.BLOODPRESSURE, 120m, 80m), (read!.Vital.Type, read.Vital.Systolic, read.Vital.Diastolic));
        // Systolic is read from Wert1 and diastolic from Wert2; with Wert2 missing, the row gives
        // no form at all.
        Assert.Null(FormsHelper.GetFormFromDfnEvent(new EventDapper { Stichwort = "Blutdruck messen", Wert1 = 120 }));
    }

    [Fact]
    public void Text_and_comments_over_30_characters_become_the_report()
    {
        // Thirty characters is the limit. A 30-character text stays in Bemerkung under the fixed
        // keyword mobile Dokumentation, while 31 characters move the text into Bericht and leave
        // Bemerkung empty.
        var thirty = new string('a', 30);
        var editor = SubmitEventAnyOfFormsInner.TypeEnum.FILLINEDITOR;
        var pulse = new EventFormsInnerAnyOf10Vital { Type = Vital.PULSE, Value = 70 };

        var shortText = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner { Type = editor, Text = thirty });
        var longText = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner { Type = editor, Text = thirty + "b" });
        var longComment = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner { Type = SubmitEventAnyOfFormsInner.TypeEnum.VITAL, Vital = pulse, Comment = thirty + "b" });

        Assert.Equal(("mobile Dokumentation", thirty, ""), (shortText.Stichwort, shortText.Bemerkung, shortText.Bericht));
        Assert.Equal(("", thirty + "b"), (longText.Bemerkung, longText.Bericht));
        // For a vital, a 31-character comment also goes to Bericht; the Stichwort then has no
        // trailing semicolon, and Bemerkung keeps the measured 70 bpm.
        Assert.Equal(("Puls messen", "70 bpm", thirty + "b"), (longComment.Stichwort, longComment.Bemerkung, longComment.Bericht));
    }

    [Fact]
    public void Fluids_carry_only_the_amount()
    {
        var intake = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner { Type = SubmitEventAnyOfFormsInner.TypeEnum.INPUTANDOUTPUT, Amount = 250, Comment = "Tee" });
        var output = FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner { Type = SubmitEventAnyOfFormsInner.TypeEnum.KEMIDIURESE, Amount = 300 });
        var read = FormsHelper.GetFormFromDfnEvent(new EventDapper { Stichwort = "Flüssigkeitsausfuhr", Text = "300 ml", Wert1 = 300 });

        // Fluid forms keep only the amount in ml: the intake's comment Tee appears in none of the
        // three fields.
        Assert.Equal(("Flüssigkeitszufuhr", "250 ml", ""), (intake.Stichwort, intake.Bemerkung, intake.Bericht));
        Assert.Equal(("Flüssigkeitsausfuhr", "300 ml"), (output.Stichwort, output.Bemerkung));
        // Read back, Flüssigkeitsausfuhr becomes a KEMIDIURESE form with its amount from Wert1, an
        // empty CategoryId and no comment, even though Text is set.
        Assert.Equal((EventFormsInner.TypeEnum.KEMIDIURESE, 300m, "", null), (read!.Type, read.Amount, read.CategoryId, read.Comment));
    }

    [Fact]
    public void Unknown_forms_and_keywords_give_no_form()
    {
        // Writing a form of the default type throws NotImplementedException, whereas reading a
        // keyword with no known form, here Lagern, returns null even with Wert1 set.
        Assert.Throws<NotImplementedException>(() => FormsHelper.GetDfnBerichtFromForm(new SubmitEventAnyOfFormsInner()));
        Assert.Null(FormsHelper.GetFormFromDfnEvent(new EventDapper { Stichwort = "Lagern", Text = "rechts", Wert1 = 1 }));
    }

    [Fact]
    public void Equal_models_with_separate_lists_hash_alike()
    {
        // Each call builds new list instances, so the sets end up with one element only if Equals
        // and GetHashCode compare list contents, nested items included, rather than list
        // references.
        MeasureFormsInner Form() => new() { BodyRegionIds = ["arm"], DosagePlan = [new() { Above = 100, Amount = 2 }] };
        Resident Person() => new() { Id = "1", Contacts = [new() { Id = "c" }], Characteristics = ["blind"], MedicalDevices = ["Rollator"] };

        Assert.Single(new HashSet<MeasureFormsInner> { Form(), Form() });
        Assert.Single(new HashSet<MeasureFormsInnerAnyOf1> { new() { BodyRegionIds = ["arm"] }, new() { BodyRegionIds = ["arm"] } });
        Assert.Single(new HashSet<MeasureFormsInnerAnyOf10> { new() { DosagePlan = [new() { Amount = 2 }] }, new() { DosagePlan = [new() { Amount = 2 }] } });
        Assert.Single(new HashSet<Resident> { Person(), Person() });
    }

    [Fact]
    public void Measures_get_the_input_form_of_their_title()
    {
        var measures = new[] { "Gewichtskontrolle", "Flüssigkeitszufuhr", "Flüssigkeitsausfuhr", "Lagern" }
            .Select(title => new MeasureDapper { Title = title }).ToList();

        // The measures are changed in place; a title with no known form gets an empty list, not
        // null.
        FormsHelper.SetMeasureForms(measures);

        Assert.Equal((MeasureFormsInner.TypeEnum.VITALEnum, MeasureFormsInner.VitalEnum.BODYWEIGHTEnum), (measures[0].Forms[0].Type, measures[0].Forms[0].Vital));
        // The intake form gets category 1000 and amount 0, while the output form gets an empty
        // category.
        Assert.Equal((MeasureFormsInner.TypeEnum.FLUIDINTAKEEnum, "1000", 0m), (measures[1].Forms[0].Type, measures[1].Forms[0].CategoryId, measures[1].Forms[0].Amount));
        Assert.Equal((MeasureFormsInner.TypeEnum.FLUIDOUTPUTEnum, ""), (measures[2].Forms[0].Type, measures[2].Forms[0].CategoryId));
        Assert.Empty(measures[3].Forms);
    }
}
