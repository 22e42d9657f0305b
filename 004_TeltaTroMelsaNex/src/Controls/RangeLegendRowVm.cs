/*
 * View model for one row of a ranged legend, holding a lower bound, a connecting word and an upper
 * bound, each bound also split into integer and decimal text. Rows are built either from separate
 * bound strings or from one whitespace-separated string that SplitRangeString breaks into up to
 * three words. With separate bound strings, a localized connecting word is shown only when an
 * upper bound exists. Setting RangeFrom or RangeTo recomputes their portions, and every setter
 * raises a change notification.
 */
using System;
namespace TeltaTro.MelsaNex.Controls
{
    public class RangeLegendRowVm : LegendRowVm
    {
        /// <summary>
        /// The base label is rangeLabel here, and ToColumn stays null when rangeTo is null, so an
        /// open range shows no connecting word.
        /// </summary>
        public RangeLegendRowVm(int origIndex, string rangeFrom, string rangeTo, string rangeLabel, int count, bool isVisible) 
            : base(origIndex, rangeLabel, isVisible)
        {
            RangeFrom = rangeFrom;
            ToColumn = (rangeTo == null) ? null : ToColumnLocalized;
            RangeTo = rangeTo;
            Count = count;
        }
    
        /// <summary>
        /// The whole unsplit string becomes the row's label before SplitRangeString assigns the
        /// bound properties from it.
        /// </summary>
        public RangeLegendRowVm(int origIndex, string rangeFrom, int count, bool isVisible) 
            : base(origIndex, rangeFrom, isVisible)
        {
            Count = count;
            SplitRangeString(rangeFrom);
        }

        public RangeLegendRowVm(int origIndex, string rangeFrom, string rangeTo, string rangeLabel, bool isVisible)
            : base(origIndex, rangeLabel, isVisible)
        {
            RangeFrom = rangeFrom;
            ToColumn = (rangeTo == null) ? null : ToColumnLocalized;
            RangeTo = rangeTo;
            // Without a count argument, the row gets Count -1.
            Count = -1;
        }

        private string _rangeFrom;

        public string RangeFrom
        {
            get { return _rangeFrom; }
            set
            {
                _rangeFrom = value;
                NotifyPropertyChanged(@"RangeFrom");
                // Both portions are refreshed on every assignment: with a period as decimal
                // separator, "12.50" yields "12" and ".50", and null yields null for both.
                RangeFromInteger = GetIntegerPortion(_rangeFrom);
                RangeFromDecimal = GetDecimalPortion(_rangeFrom); 
            }
        }

        private string _rangeFromInteger;

        public string RangeFromInteger
        {
            get { return _rangeFromInteger; }
            set
            {
                _rangeFromInteger = value;
                NotifyPropertyChanged(@"RangeFromInteger");
            }
        }

        private string _rangeFromDecimal;

        public string RangeFromDecimal
        {
            get { return _rangeFromDecimal; }
            set
            {
                _rangeFromDecimal = value;
                NotifyPropertyChanged(@"RangeFromDecimal");
            }
        }

        private string _toColumn;

        public string ToColumn
        {
            get { return _toColumn; }
            set
            {
                _toColumn = value;
                NotifyPropertyChanged(@"ToColumn");
            }
        }

        private string _rangeTo;

        public string RangeTo
        {
            get { return _rangeTo; }
            set
            {
                _rangeTo = value;
                NotifyPropertyChanged(@"RangeTo");
                RangeToInteger = GetIntegerPortion(_rangeTo);
                RangeToDecimal = GetDecimalPortion(_rangeTo);
            }
        }

        private string _rangeToInteger;

        public string RangeToInteger
        {
            get { return _rangeToInteger; }
            set
            {
                _rangeToInteger = value;
                NotifyPropertyChanged(@"RangeToInteger");
            }
        }

        private string _rangeToDecimal;

        public string RangeToDecimal
        {
            get { return _rangeToDecimal; }
            set
            {
                _rangeToDecimal = value;
                NotifyPropertyChanged(@"RangeToDecimal");
            }
        }

        protected static string GetIntegerPortion(string numericString)
        {
            if (numericString == null)
                return null;
            string[] parts;
            BreakApartNumericString(numericString, out parts);
            // Returns the text before the first decimal separator, or the whole string when there
            // is none, so "7" gives "7" and ".5" gives "".
            return (parts.Length <= 0 ? @"" : parts[0]);
        }

        protected string GetDecimalPortion(string numericString)
        {
            if (numericString == null)
                return null;
            string[] parts;
            string decimalSeparator = BreakApartNumericString(numericString, out parts);
            // The separator is put back in front of the digits, and only the text between the
            // first and second separator is kept: "3.14" gives ".14", "3." and "3" give "", and
            // "1.2.3" gives ".2".
            if (parts.Length > 1 && parts[1].Length > 0)
                return decimalSeparator + parts[1];
            return @"";
        }

        private static string BreakApartNumericString(string numericString, out string[] parts)
        {
            // The current culture decides the separator, so under a comma culture "3.5" has no
            // decimal portion and its integer portion is "3.5".
            string separator = System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            string[] separatorArray = {separator};
            parts = numericString.Split(separatorArray, StringSplitOptions.None);
            return separator;
        }

        private static void BreakStringIntoWords(string inString, out string[] parts, int numParts)
        {
            int length = (numParts > 0) ? numParts : 1;
            // A null separator array splits on whitespace and drops empty entries from repeated
            // spaces. The count caps the pieces, leaving the rest in the last one, so "1  to 5 6"
            // with three parts gives "1", "to", "5 6"; counts of zero or less become 1.
            parts = inString.Split((string[]) null, length, StringSplitOptions.RemoveEmptyEntries);
        }
        
        /// <summary>
        /// Three words need numeric first and third words, with any middle word; two words must
        /// both be numeric, one word must be numeric, and null or blank text fails. So "1 to 5" and
        /// "1 5" pass, while "1 to 5 6" fails because its third word is "5 6"; parsing uses the
        /// current culture.
        /// </summary>
        public static bool ValidRangeString(string rangeString)
        {
            if (rangeString == null)
                return false;
            string[] parts;   // Either range from value, range to(ToColumn) value, or both
            BreakStringIntoWords(rangeString, out parts, 3);

            switch (parts.Length)
            {
                // Both the from value and to(ToColumn) value are present
                case 3:
                    double doubleFromValue;
                    if (!double.TryParse(parts[0], out doubleFromValue))
                        return false;
                    double doubleToValue;
                    if (!double.TryParse(parts[2], out doubleToValue))
                        return false;
                    return true;
                // Either the from value or the to(ToColumn) value are present
                case 2:
                    double doubleValue;
                    if (!double.TryParse(parts[0], out doubleValue))
                        return false;
                    if (!double.TryParse(parts[1], out doubleValue))
                        return false;
                    return true;
                // only one numeric value is listed
                case 1:
                    double doubleOnlyValue;
                    if (!double.TryParse(parts[0], out doubleOnlyValue))
                        return false;
                    return true;
                default:
                    return false;
            }
        }

        private void SplitRangeString(string rangeString)
        {
            if (rangeString == null)
                return;
            string[] parts;     // Either range from value, range to (ToColumn) value, or both
            // user doesn't store discrete strings in range attribute columns in base thematic value, instead comma,space separated string specifying rangeFrom, rangeTo, count
            BreakStringIntoWords(rangeString, out parts, 3);

            // Three words set RangeFrom, ToColumn and RangeTo; two set RangeFrom and RangeTo,
            // leaving ToColumn as is; one sets RangeFrom only, and blank text sets nothing. No
            // number check is made here.
            switch (parts.Length)
            {
                // Both the from value and to(ToColumn) value are present
                case 3:
                    RangeFrom = parts[0];
                    ToColumn = parts[1];
                    RangeTo = parts[2];
                    break;
                // Either the from value or the to(ToColumn) value are present
                case 2:
                    RangeFrom = parts[0];
                    RangeTo = parts[1];
                    break;
                // no numeric values are contained within the string
                case 1:
                    RangeFrom = parts[0];
                    break;
                default:
                    break;
            }
        }

        private static readonly string ToColumnLocalized = TeltaTro.MelsaNex.Controls.MILegendDesigner.Properties.Resource.LG_RANGED_THEME_TO;
    }
}
