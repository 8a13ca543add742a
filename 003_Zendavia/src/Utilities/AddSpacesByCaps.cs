/*
 * Inserts a space before each uppercase letter except a leading one, so "FooBar" becomes "Foo Bar"
 * and "ABC" becomes "A B C".
 */
namespace Zendavia.Utilities;

public static class AddSpacesByCaps
{
    public static string Split(string input)
    {
        var builder = new System.Text.StringBuilder();

        foreach (char c in input)
        {
            if (char.IsUpper(c) && builder.Length > 0)
            {
                builder.Append(' ');
            }

            builder.Append(c);
        }

        return builder.ToString();
    }
}
