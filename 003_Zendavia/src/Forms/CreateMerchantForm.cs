/*
 * Holds the inputs for creating a merchant as observable, validatable fields and turns them into a
 * CreateMerchantDto. The property initializers run before the constructor body, so every property
 * already holds a ValidatableObject when the constructor adds its rules. Text fields start as
 * empty strings, while Address2, StateProvince and Country start as null. GetValidatedEntity calls
 * the inherited Validate and builds the DTO only when that succeeds, so callers get null for
 * invalid input.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Enums;
using Zendavia.Validation;
using Zendavia.Validation.Rules;

namespace Zendavia.Forms;

public partial class CreateMerchantForm : ValidatableForm<CreateMerchantDto>
{
    /// <summary>
    /// Rules are appended to each field's Validations collection in the order shown. Address2 gets
    /// none, so it is the only field with no rules.
    /// </summary>
    public CreateMerchantForm()
    {
        MerchantName.Validations.Add(new RequiredRule<string>());
        MerchantName.Validations.Add(new MaxLengthRule(75));

        BusinessUrl.Validations.Add(new RequiredRule<string>());
        BusinessUrl.Validations.Add(new UrlRule());
        BusinessUrl.Validations.Add(new MaxLengthRule(100));

        BusinessDescription.Validations.Add(new RequiredRule<string>());
        BusinessDescription.Validations.Add(new MaxLengthRule(500));

        StatementDescription.Validations.Add(new RequiredRule<string>());
        StatementDescription.Validations.Add(new MaxLengthRule(100));
        
        ContactEmail.Validations.Add(new RequiredRule<string>());
        ContactEmail.Validations.Add(new EmailRule());
        ContactEmail.Validations.Add(new MaxLengthRule(75));

        ContactFirstName.Validations.Add(new RequiredRule<string>());
        ContactFirstName.Validations.Add(new MaxLengthRule(50));

        ContactLastName.Validations.Add(new RequiredRule<string>());
        ContactLastName.Validations.Add(new MaxLengthRule(50));

        ContactPhone.Validations.Add(new RequiredRule<string>());
        ContactPhone.Validations.Add(new NumericStringRule());
        ContactPhone.Validations.Add(new LengthRule(10));

        Address1.Validations.Add(new RequiredRule<string>());
        Address1.Validations.Add(new MaxLengthRule(75));

        City.Validations.Add(new RequiredRule<string>());
        City.Validations.Add(new MaxLengthRule(30));
        
        // State and country take only a required rule, since they hold model objects rather than
        // strings.
        StateProvince.Validations.Add(new RequiredRule<Models.Geography.State>());
        
        PostalCode.Validations.Add(new RequiredRule<string>());
        PostalCode.Validations.Add(new NumericStringRule());
        PostalCode.Validations.Add(new MaxLengthRule(15));

        Country.Validations.Add(new RequiredRule<Models.Country>());
	}
	
	/// <summary>
	/// ObservableProperty makes the toolkit generate change notification, so replacing a whole
	/// ValidatableObject also updates bindings.
	/// </summary>
	[ObservableProperty]
    public partial ValidatableObject<string> MerchantName { get; set; } = new("");
	
    [ObservableProperty]
    public partial ValidatableObject<string> BusinessUrl { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<string> BusinessDescription { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<string> StatementDescription { get; set; } = new("");
    
    [ObservableProperty]
    public partial ValidatableObject<string> ContactEmail { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<string> ContactFirstName { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<string> ContactLastName { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<string> ContactPhone { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<string> Address1 { get; set; } = new("");

    /// <summary>
    /// Address2 is nullable and has no rules, so its value passes to the DTO as entered, including
    /// null.
    /// </summary>
    [ObservableProperty]
    public partial ValidatableObject<string?> Address2 { get; set; } = new(null);
    
    [ObservableProperty]
    public partial ValidatableObject<string> City { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<Models.Geography.State?> StateProvince { get; set; } = new(null);

    [ObservableProperty]
    public partial ValidatableObject<string> PostalCode { get; set; } = new("");

    [ObservableProperty]
    public partial ValidatableObject<Models.Country?> Country { get; set; } = new(null);

    /// <summary>
    /// Returns null rather than throwing when validation fails, so callers must check the result
    /// before using it.
    /// </summary>
    public override CreateMerchantDto? GetValidatedEntity()
    {
        if (!Validate())
            return null;

        // DefaultCurrencyId, PaymentProcessor and Mcc are fixed values not taken from the form.
        // The ! on Country and StateProvince only silences nullable warnings, so if either is
        // still null here, reading Id or Iso2 throws a NullReferenceException.
        return new CreateMerchantDto
        {
            DefaultCurrencyId = -1,
            PaymentProcessor = ZendaviaPaymentProcessor.Unknown,
            Mcc = "5816",
            Address1 = Address1.Value,
            Address2 = Address2.Value,
            BusinessDescription = BusinessDescription.Value,
            BusinessUrl = BusinessUrl.Value,
            City = City.Value,
            ContactEmail = ContactEmail.Value,
            ContactFirstName = ContactFirstName.Value,
            ContactLastName = ContactLastName.Value,
            ContactPhone = ContactPhone.Value,
            CountryId = Country.Value!.Id,
            MerchantName = MerchantName.Value,
            PostalCode = PostalCode.Value,
            StatementDescription = StatementDescription.Value,
            StateProvince = StateProvince.Value!.Iso2
        };
    }
}
