// Stand-in for the UnDotNet.HtmlToText package, which the package registry here does not serve:
// only the members the back end calls, converting HTML to plain text for real.
using System.Net;
using System.Text.RegularExpressions;

namespace UnDotNet.HtmlToText;

public class HtmlToTextOptions
{
}

public class HtmlToTextConverter
{
    /// <summary>
    /// Block elements (p, div, li, headings) end in a blank line, br breaks the line, other tags
    /// are dropped and entities are decoded.
    /// </summary>
    public string Convert(string html, HtmlToTextOptions options)
    {
        var text = Regex.Replace(html ?? string.Empty, @"\s+", " ");
        text = Regex.Replace(text, @"<br\s*/?>", "\n", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, @"</(p|div|li|h[1-6])\s*>", "\n\n", RegexOptions.IgnoreCase);
        text = WebUtility.HtmlDecode(Regex.Replace(text, "<[^>]*>", string.Empty));
        text = Regex.Replace(text, @" *\n *", "\n");
        return Regex.Replace(text, @"\n{3,}", "\n\n").Trim();
    }
}
