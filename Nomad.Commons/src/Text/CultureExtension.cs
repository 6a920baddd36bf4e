/*
 * Extension methods compare cultures by language and pick an installed keyboard input language for
 * a culture, by language match or by layout name.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

namespace Nomad.Commons.Text
{
    public static class CultureExtension
    {
        public static Boolean IsLanguageEqualTo(this CultureInfo x, CultureInfo y) {
            if (x == null) throw new ArgumentOutOfRangeException();

            if (y == null) return false;

            // A specific culture is replaced by its parent, so en-US and en-GB both compare as en
            // and match, while neutral cultures are compared as they are.
            if ((x.CultureTypes & CultureTypes.SpecificCultures) > 0)
                x = x.Parent;
            if ((y.CultureTypes & CultureTypes.SpecificCultures) > 0)
                y = y.Parent;

            return x.LCID == y.LCID;
        }

        public static InputLanguage FindInputLanguage(this CultureInfo culture)
        {
            if (culture == null) throw new ArgumentOutOfRangeException();

            // The first match in InstalledInputLanguages order wins, and null is returned when
            // none matches.
            foreach (InputLanguage x in InputLanguage.InstalledInputLanguages)
            {
                if (culture.IsLanguageEqualTo(x.Culture) ||
                    String.Equals(x.LayoutName, culture.EnglishName, StringComparison.OrdinalIgnoreCase))
                    return x;
            }
            return null;
        }
    }
}
