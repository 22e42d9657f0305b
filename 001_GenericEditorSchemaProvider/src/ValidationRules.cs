/*
 * Provides WPF binding validation rules that check entered values and return a ValidationResult
 * whose error text comes from the project's localized resources. One accepts numeric text, one
 * requires non-blank text, and one accepts web URLs or UNC file paths. Blank input passes both the
 * numeric rule and the file rule, so only the required rule rejects an empty field.
 */
namespace GenericEditorSchemaProvider
{
    using System;
    using System.Globalization;
    using System.Windows.Controls;

    /// <summary>
    /// Only non-empty text that fails to parse is rejected. NumberStyles.Any with a null provider
    /// parses using the current culture, so under en-US "1,234.5" passes and "abc" fails.
    /// </summary>
    public class NumericRule : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            string strValue = value.ToString();
            double dblValue = -1;

            if (!String.IsNullOrEmpty(strValue))
            {
                if (!double.TryParse(strValue, System.Globalization.NumberStyles.Any, null, out dblValue))
                {
                    return new ValidationResult(false, Properties.Resources.GESP_ENTER_A_VALID_NUMERIC_VALUE);
                }
            }
            return new ValidationResult(true, null);
        }
    }

    /// <summary>
    /// Convert.ToString turns null into an empty string, so null is rejected too, and Trim makes
    /// whitespace-only input such as "   " count as blank.
    /// </summary>
    public class ValueRequiredRule : ValidationRule
    {
        public override ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            if (string.IsNullOrEmpty(Convert.ToString(value).Trim()))
                return new ValidationResult(false, Properties.Resources.GESP_FIELD_CANNOT_BE_SET_BLANK);
            else
                return new ValidationResult(true, null);
        }
    }

    // http://msdn.microsoft.com/en-us/library/ms752347(VS.100).aspx
    public class FileValidationRule : System.Windows.Controls.ValidationRule
    {
        /// <summary>
        /// A null value becomes an empty string, which UrlIsValid treats as valid.
        /// </summary>
        public override System.Windows.Controls.ValidationResult Validate(object value, System.Globalization.CultureInfo cultureInfo)
        {
            
            String strURLorUNCPathOrPath = "";
            if (value != null)
            {
                strURLorUNCPathOrPath = value.ToString();
            }
            return UrlIsValid(strURLorUNCPathOrPath);
        }

        // Constructs a Uri from the URL or the UNC path.
        // Adapted form http://msdn.microsoft.com/en-us/library/ms752347.aspx#urlOrUncPathSyntax
        private System.Windows.Controls.ValidationResult UrlIsValid(string strURIPath)
        {
            // Empty input skips every check and falls through to the valid result at the end.
            if (strURIPath != System.String.Empty)
            {
                Uri uriResult = null;
                try
                {
                    // RelativeOrAbsolute lets both absolute URLs and relative text produce a Uri.
                    // If creation fails, uriResult stays null and the input is reported as not
                    // well formed.
                    System.Uri.TryCreate(strURIPath, UriKind.RelativeOrAbsolute, out uriResult);
                }
                catch (Exception ex)
                {
                    return new System.Windows.Controls.ValidationResult(false, ex.Message);
                }

                // If we got a Uri object from the passed-in URL or UNC path, verify that:
                // 1. A non-file URI is well formed.
                // 2. A file URI's Authority (hostname) value is not null or empty.
                // 3. Check if there is actual path pointed to
                // Else, report that the URL or UNC path cannot be used.
                if (null != uriResult)
                {
                    try
                    {

                        // Non-file URIs, including relative ones, must also pass
                        // IsWellFormedUriString on the original text.
                        if (!uriResult.IsFile)
                        {
                            if (!Uri.IsWellFormedUriString(strURIPath.ToString(), UriKind.RelativeOrAbsolute))
                            {
                                return new System.Windows.Controls.ValidationResult(false, Properties.Resources.GESP_NOT_A_VALID_URL);
                            }
                        }
                        else
                        {
                            // A local path such as C:\data\a.txt gives a file URI with an empty
                            // Authority and is rejected here. A UNC path such as
                            // \\server\share\a.txt has Authority "server" and goes on to the
                            // file-system check.
                            if (string.IsNullOrEmpty(uriResult.Authority))
                            {
                                return new System.Windows.Controls.ValidationResult(false, Properties.Resources.GESP_NOT_A_VALID_UNC_PATH);
                            }
                            else
                            {
                                try
                                {
                                    // GetAttributes runs on the raw input string. A missing file
                                    // or an unreachable share throws, and the catch below returns
                                    // that exception's message as the error.
                                    System.IO.FileAttributes attr = System.IO.File.GetAttributes(strURIPath);
                                    if ((attr & System.IO.FileAttributes.Directory) == System.IO.FileAttributes.Directory)
                                    {
                                        return new System.Windows.Controls.ValidationResult(false, Properties.Resources.GESP_PATH_POINTS_TO_A_DIRECTORY);
                                    }
                                    else
                                    {
                                        attr.ToString();
                                    }
                                }
                                catch (Exception ex)
                                {
                                    return new System.Windows.Controls.ValidationResult(false, ex.Message);
                                }
                                
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any other exception from the URI checks is reported with its own message
                        // instead of escaping the binding.
                        return new System.Windows.Controls.ValidationResult(false, ex.Message);
                    }

                }
                else
                {
                    return new System.Windows.Controls.ValidationResult(false, Properties.Resources.GESP_NOT_A_WELL_FORMED_URI);
                }
            }
            // Reached for empty input or for a URI that passed every check for its kind.
            return new System.Windows.Controls.ValidationResult(true,null);
        }
    }
}
