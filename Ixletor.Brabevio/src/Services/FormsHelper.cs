/*
 * Translates between vital-sign and fluid forms and the keyword-based record model, in both
 * directions. GetDfnBerichtFromForm turns a submitted form into a DfnBericht whose Stichwort
 * starts with one of the German keywords below. GetFormFromDfnEvent reads a stored EventDapper
 * back into a form by matching those same keywords as prefixes. SetMeasureForms attaches a form
 * descriptor to each measure whose Title starts with a keyword. The keyword fields are the only
 * shared state, so editing a keyword changes what all three methods write and recognise.
 */
using Ixletor.Brabevio.Gen.Models;
using Ixletor.Brabevio.Models;

namespace Ixletor.Brabevio.Services;

public static class FormsHelper
{
    /// <summary>
    /// Each keyword is written as the start of Stichwort and matched with StartsWith on reading, so
    /// it must stay a prefix of what was written. None is currently a prefix of another, which is
    /// why the order of the if-chains below does not change which branch matches.
    /// </summary>
    private static readonly string _stichwortBlutdruck = "Blutdruck";
    private static readonly string _stichwortBlutzucker = "Blutzucker";
    private static readonly string _stichwortKörpergröße = "Körpergröße";
    private static readonly string _stichwortBmi = "Body-Mass-Index";
    private static readonly string _stichwortKörpertemp = "Körpertemperatur";
    private static readonly string _stichwortGewichtskontrolle = "Gewichtskontrolle";
    private static readonly string _stichwortAtemfrequenz = "Atemfrequenz";
    private static readonly string _stichwortEnergie = "Energiekonsum";
    private static readonly string _stichwortSauerstoff = "Sauerstoffsättigung";
    private static readonly string _stichwortPuls = "Puls";
    private static readonly string _stichwortFlüssigkeitszufuhr = "Flüssigkeitszufuhr";
    private static readonly string _stichwortFlüssigkeitsausfuhr = "Flüssigkeitsausfuhr";

    /// <summary>
    /// https://dokumentation.brabevio.de/documentation/Description/BrabevioInterfaceDescription/Activities#forms_and_vitals
    /// </summary>
    public static DfnBericht GetDfnBerichtFromForm(SubmitEventAnyOfFormsInner form)
    {
        // Builds one report from one form; an unlisted form type or vital kind throws
        // NotImplementedException instead of returning a partial report.
        DfnBericht dfnBericht = new();

        // The switch chooses by form type, and vital forms then branch again on the vital kind.
        switch (form.Type)
        {
        case SubmitEventAnyOfFormsInner.TypeEnum.FILLINEDITOR:

            // Text of more than 30 characters goes to Bericht and shorter text to Bemerkung: 31
            // characters land in Bericht, exactly 30 in Bemerkung.
            if (form.Text!.Length > 30)
                dfnBericht.Bericht = form.Text;
            else
                dfnBericht.Bemerkung = form.Text;
            break;
        case SubmitEventAnyOfFormsInner.TypeEnum.VITAL:
            if (form.Vital!.Type == EventFormsInnerAnyOf10Vital.TypeEnum.BLOODPRESSURE)
            {
                // Keyword plus a verb forms Stichwort, and GetFormFromDfnEvent still matches it by
                // prefix. Example: Systolic 120 and Diastolic 80 give Bemerkung 120/80.
                dfnBericht.Stichwort = _stichwortBlutdruck + " messen";
                dfnBericht.Bemerkung = $"{form.Vital.Systolic}/{form.Vital.Diastolic}";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.BLOODSUGAR)
            {
                // No space is inserted, giving Blutzuckermessung, which still starts with the
                // Blutzucker keyword.
                dfnBericht.Stichwort = _stichwortBlutzucker + "messung";
                dfnBericht.Bemerkung = $"{form.Vital.Value} mg/dl";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.BODYHEIGHT)
            {
                dfnBericht.Stichwort = _stichwortKörpergröße;
                // Each single-value vital writes its value followed by a unit, e.g. a height of
                // 172 gives 172 cm.
                dfnBericht.Bemerkung = $"{form.Vital.Value} cm";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.BMI)
            {
                dfnBericht.Stichwort = _stichwortBmi;
                // BMI carries no unit, so Bemerkung is the bare number.
                dfnBericht.Bemerkung = $"{form.Vital.Value}";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.BODYTEMPERATURE)
            {
                dfnBericht.Stichwort = _stichwortKörpertemp + " messen";
                dfnBericht.Bemerkung = $"{form.Vital.Value} °C";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.WEIGHT)
            {
                dfnBericht.Stichwort = _stichwortGewichtskontrolle + " durchführen";
                dfnBericht.Bemerkung = $"{form.Vital.Value} kg";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.BREATHINGFREQUENCY)
            {
                dfnBericht.Stichwort = _stichwortAtemfrequenz + " messen";
                dfnBericht.Bemerkung = $"{form.Vital.Value} bpm";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.ENERGY)
            {
                dfnBericht.Stichwort = _stichwortEnergie;
                dfnBericht.Bemerkung = $"{form.Vital.Value} kcal";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.OXYGENSATURATION)
            {
                // Oxygen saturation is written with a percent sign, e.g. 97 gives 97 %.
                dfnBericht.Stichwort = _stichwortSauerstoff + " messen";
                dfnBericht.Bemerkung = $"{form.Vital.Value} %";
            }
            else if (form.Vital.Type == EventFormsInnerAnyOf10Vital.TypeEnum.PULSE)
            {
                dfnBericht.Stichwort = _stichwortPuls + " messen";
                dfnBericht.Bemerkung = $"{form.Vital.Value} bpm";
            }
            else
                throw new NotImplementedException();

            // A comment over 30 characters goes to Bericht and Stichwort stays as set; otherwise
            // it is appended after a semicolon. A null comment makes the comparison false and
            // takes the append branch. Example: comment ok on blood pressure gives Stichwort
            // Blutdruck messen; ok.
            if (form.Comment?.Length > 30)
                dfnBericht.Bericht = form.Comment;
            else
                dfnBericht.Stichwort += "; " + form.Comment;
            break;
        case SubmitEventAnyOfFormsInner.TypeEnum.INPUTANDOUTPUT:
            // Intake and diuresis forms use the bare keyword as Stichwort and write only the
            // amount in millilitres, e.g. Amount 250 gives 250 ml; no comment is written for them.
            dfnBericht.Stichwort = _stichwortFlüssigkeitszufuhr;
            dfnBericht.Bemerkung = $"{form.Amount} ml";
            break;
        case SubmitEventAnyOfFormsInner.TypeEnum.KEMIDIURESE:
            dfnBericht.Stichwort = _stichwortFlüssigkeitsausfuhr;
            dfnBericht.Bemerkung = $"{form.Amount} ml";
            break;
        default:
            // Any form type not listed above, including enum values added later, throws here.
            throw new NotImplementedException();
        }

        return dfnBericht;
    }

    /// <summary>
    /// https://dokumentation.brabevio.de/documentation/Description/BrabevioInterfaceDescription/Activities#forms_and_vitals
    /// </summary>
    public static EventFormsInner? GetFormFromDfnEvent(EventDapper e)
    {
        // Returns null instead of a form for a missing keyword, an unrecognised keyword or a
        // missing required value, so null means the event does not map to a form.
        if (e.Stichwort == null)
            return null;

        // Values come from Wert1, Wert2 and Text, not from parsing Bemerkung, so an event needs
        // its numeric columns filled to map back.
        EventFormsInner form = new();

        // Prefix matching accepts what GetDfnBerichtFromForm writes, such as Blutdruck messen; ok,
        // because the verb and appended comment follow the keyword.
        if (e.Stichwort.StartsWith(_stichwortBlutdruck))
        {
            // Blood pressure is the only case needing two values: Wert1 becomes Systolic and Wert2
            // Diastolic, and either one missing yields null.
            if (e.Wert1 != null && e.Wert2 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.BLOODPRESSURE,
                    Systolic = e.Wert1,
                    Diastolic = e.Wert2
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortBlutzucker))
        {
            // Each remaining vital needs only Wert1, which becomes its Value.
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.BLOODSUGAR,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortKörpergröße))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.BODYHEIGHT,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortBmi))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.BMI,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortKörpertemp))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.BODYTEMPERATURE,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortGewichtskontrolle))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.WEIGHT,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortAtemfrequenz))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.BREATHINGFREQUENCY,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortEnergie))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.ENERGY,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortSauerstoff))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.OXYGENSATURATION,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortPuls))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.VITAL;
                form.Vital = new()
                {
                    Type = EventFormsInnerAnyOf10Vital.TypeEnum.PULSE,
                    Value = e.Wert1
                };
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortFlüssigkeitszufuhr))
        {
            if (e.Wert1 != null)
            {
                // Both fluid cases set Type, Amount from Wert1 and a fixed CategoryId, using the
                // same ids that SetMeasureForms assigns to these types.
                form.Type = EventFormsInner.TypeEnum.INPUTANDOUTPUT;
                form.Amount = e.Wert1;
                form.CategoryId = "1000";
            }
            else
                return null;
        }
        else if (e.Stichwort.StartsWith(_stichwortFlüssigkeitsausfuhr))
        {
            if (e.Wert1 != null)
            {
                form.Type = EventFormsInner.TypeEnum.KEMIDIURESE;
                form.Amount = e.Wert1;
                form.CategoryId = "";
            }
            else
                return null;
        }
        else
            return null;

        // Only vital forms take Text as their comment; fluid forms leave Comment unset, in line
        // with GetDfnBerichtFromForm writing no comment for them.
        if (form.Type != EventFormsInner.TypeEnum.INPUTANDOUTPUT && form.Type != EventFormsInner.TypeEnum.KEMIDIURESE)
            form.Comment = e.Text;

        // A new form is built on each call and the event itself is not modified.
        return form;
    }


    /// <summary>
    /// https://dokumentation.brabevio.de/interface/#measures_list
    /// </summary>
    public static void SetMeasureForms(IEnumerable<MeasureDapper> measures)
    {
        // Mutates each measure in place by appending at most one form to its Forms list, which the
        // MeasureDapper constructor creates empty. A Title matching no keyword adds nothing, and
        // calling this twice on the same measures appends a second form.
        foreach (var m in measures)
        {
            // Vital forms name only the vital kind and carry no value, while fluid intake and
            // output start with Amount 0 and the same CategoryId values that GetFormFromDfnEvent
            // assigns. The first matching prefix decides, as in GetFormFromDfnEvent.
            if (m.Title.StartsWith(_stichwortBlutdruck))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BLOODPRESSUREEnum
                });
            else if (m.Title.StartsWith(_stichwortBlutzucker))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BLOODSUGAREnum
                });
            else if (m.Title.StartsWith(_stichwortKörpergröße))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BODYHEIGHTEnum
                });
            else if (m.Title.StartsWith(_stichwortBmi))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BODYMASSINDEXEnum
                });
            else if (m.Title.StartsWith(_stichwortKörpertemp))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BODYTEMPERATUREEnum
                });
            else if (m.Title.StartsWith(_stichwortGewichtskontrolle))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BODYWEIGHTEnum
                });
            else if (m.Title.StartsWith(_stichwortAtemfrequenz))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.BREATHINGFREQUENCYEnum
                });
            else if (m.Title.StartsWith(_stichwortEnergie))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.ENERGYCONSUMPTIONEnum
                });
            else if (m.Title.StartsWith(_stichwortSauerstoff))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.OXYGENSATURATIONEnum
                });
            else if (m.Title.StartsWith(_stichwortPuls))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.VITALEnum,
                    Vital = MeasureFormsInner.VitalEnum.PULSEEnum
                });
            else if (m.Title.StartsWith(_stichwortFlüssigkeitszufuhr))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.FLUIDINTAKEEnum,
                    CategoryId = "1000",
                    Amount = 0
                });
            else if (m.Title.StartsWith(_stichwortFlüssigkeitsausfuhr))
                m.Forms.Add(new()
                {
                    Type = MeasureFormsInner.TypeEnum.FLUIDOUTPUTEnum,
                    CategoryId = "",
                    Amount = 0
                });
        }
    }
}
