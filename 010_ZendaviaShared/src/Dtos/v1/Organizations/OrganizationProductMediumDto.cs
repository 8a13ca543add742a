namespace Zendavia.Shared.Dtos.v1.Organizations;


/// <summary>
/// Media tied to a product; ProductId may be null, but ZendaviaProductId is always present.
/// </summary>
public class OrganizationProductMediumDto : TrackedDtoBase
{
    public required string ProductType { get; set; }
    public long? ProductId { get; set; }
    public long ZendaviaProductId { get; set; }
    public long LanguageId { get; set; }
    public required string Url { get; set; }
    public required string MediumType { get; set; }
    public required string Type { get; set; }

}
