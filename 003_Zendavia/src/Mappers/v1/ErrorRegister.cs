/*
 * Maps ApiErrorDto to ApiError, lifting ErrorCode and ErrorDetail up from the DTO's nested Error
 * object.
 */
using Zendavia.Models;
using Zendavia.Shared.Dtos.v1;
using Mapster;

namespace Zendavia.Mappers.v1;

public class ErrorRegister : IRegister
{
    public void Register(TypeAdapterConfig config)
    {
        // API ERROR TRANSLATIONS
        config.NewConfig<ApiErrorDto, ApiError>()
            .Map(dest => dest.ErrorCode, src => src.Error == null ? "" : src.Error.ErrorCode)
            .Map(dest => dest.ErrorDetail, src => src.Error == null ? "" : src.Error.ErrorDetail);
    }
}
