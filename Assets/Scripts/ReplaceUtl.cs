/*
 * Fills numbered placeholders and strips line breaks.
 */
using System.Text.RegularExpressions;

public class ReplaceUtl
{
    public ReplaceUtl()
    {

    }

    public string replace(string value, params object[] args)
    {
        for (int i = 0; i < args.Length; ++i)
        {
            if (args[i] != null)
            {
                // Null arguments are skipped, so "{0}/{1}" with 5 and null gives "5/{1}".
                value = value.Replace("{" + i + "}", args[i].ToString());
            }
        }
        return value;
    }
    /// <summary>
    /// Matches a newline together with any run of carriage returns before it.
    /// </summary>
    private static Regex rgx = new Regex(@"\r*\n");

    public string replaceN(string value, string replaceToStr = "")
    {
        return rgx.Replace(value, replaceToStr);
    }
}
