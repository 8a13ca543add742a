using Zendavia.Mvvm;

namespace Zendavia.Models;

/// <summary>
/// Contains currency-specific information regarding minimum charge amounts, minimum increments,
/// and the number of decimal places.
/// </summary>
public class CurrencyInformation : IZendaviaEntity
{
    /// <summary>
    /// The currency's ISO representation.
    /// </summary>
    public required string CurrencyIso { get; set; }
	
    /// <summary>
    /// The number of decimal places for the currency.
    /// </summary>
    public required int DecimalPlaces { get; set; }
	
    /// <summary>
    /// The minimum amount to charge for the given currency.
    /// </summary>
    public required decimal MinimumChargeAmount { get; set; }
	
    /// <summary>
    /// The minimum increment of money as a whole decimal restricted by the number of decimal places.
    /// </summary>
    public required int MinimumIncrement { get; set; } = 1;
}
