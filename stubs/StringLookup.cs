// Stand-in for the program's hidden-string table. The program keeps its strings out of this
// source; this stand-in decodes nothing and returns each string's id as decimal text, so the
// window title, messages and other hidden strings show as ids.
using System.Globalization;

internal static class StringLookup
{
    /// <summary>
    /// Returns the id of the hidden string in decimal, in place of the string itself.
    /// </summary>
    public static string GetString(int id)
    {
        return id.ToString(CultureInfo.InvariantCulture);
    }
}
