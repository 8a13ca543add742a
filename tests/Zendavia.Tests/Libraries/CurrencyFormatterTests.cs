/*
 * Checks that the formatter turns integer minor units into text. The amount is scaled by the
 * currency's number of minor digits, and the culture decides where the symbol and separators go. A
 * currency id the formatter doesn't know makes it throw.
 */
using System.Globalization;
using Zendavia.Shared.Application.Currency;
using Zendavia.Shared.Domain.Enums.EntityIds;

namespace Zendavia.Tests.Libraries;

public class CurrencyFormatterTests
{
    private readonly CurrencyFormatter _formatter = new();

    [Fact]
    public void Minor_units_are_scaled_by_the_currency_digits_and_the_culture_places_symbol_and_separators()
    {
        var us = CultureInfo.GetCultureInfo("en-US");
        // 123456 minor units of CAD with two digits is 1234.56. Under de-DE that is grouped with a
        // dot, uses a comma as the decimal mark and puts the symbol after the number.
        string text = _formatter.Format(123456, CurrencyId.CAD, CultureInfo.GetCultureInfo("de-DE"));

        Assert.Equal("$45.67", _formatter.Format(4567, CurrencyId.USD, us));
        // JPY has no minor digits, so 1234 stays 1234 rather than becoming 12.34.
        Assert.Equal("¥1,234", _formatter.Format(1234, CurrencyId.JPY, us));
        Assert.StartsWith("1.234,56", text);
        Assert.EndsWith("CA$", text);
    }

    [Fact]
    public void An_unregistered_currency_is_refused()
    {
        // 99 matches no registered currency, so the argument is refused.
        Assert.Throws<ArgumentOutOfRangeException>(() => _formatter.Format(1, (CurrencyId)99, CultureInfo.InvariantCulture));
    }
}
