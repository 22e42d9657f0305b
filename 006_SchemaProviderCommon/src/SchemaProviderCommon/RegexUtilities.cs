using System;
using System.Text.RegularExpressions;

namespace SchemaProviderCommon
{
    /// <summary>
    /// Regular expression checks on text taken from records.
    /// </summary>
    public class RegexUtilities
    {
        /// <summary>
        /// One local part, an @ and a dotted domain whose last label has two or more letters, with
        /// nothing before or after (so a URL such as http://host/a@b.org is not an address).
        /// </summary>
        private static readonly Regex EmailPattern = new Regex(
            @"^[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+(\.[A-Za-z0-9!#$%&'*+/=?^_`{|}~-]+)*@([A-Za-z0-9]([A-Za-z0-9-]*[A-Za-z0-9])?\.)+[A-Za-z]{2,}$",
            RegexOptions.CultureInvariant);

        /// <summary>
        /// True when the whole text, trimmed, is an e-mail address; false for null or empty text.
        /// </summary>
        public bool IsValidEmail(string strIn)
        {
            if (String.IsNullOrEmpty(strIn))
                return false;
            return EmailPattern.IsMatch(strIn.Trim());
        }
    }
}
