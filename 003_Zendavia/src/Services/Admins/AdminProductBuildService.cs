/*
 * Lists, creates, re-uploads and deletes product builds for the admin tools. Creating or
 * re-uploading zips the build folder to a temp file, asks the API for upload info and queues the
 * zip with the transfer service. When that upload completes, the API validates the build, and a
 * failed validation marks the queued upload as errored. Listed builds are linked to any running
 * upload through the build id and the "Product Build" type key, which is how a re-upload detects a
 * transfer already in progress.
 */
using CommunityToolkit.Mvvm.Messaging;
using Zendavia.ApiClients;
using Zendavia.Extensions;
using Zendavia.Models;
using Zendavia.Models.Admins;
using Zendavia.Models.Transfers;
using Zendavia.Shared.Dtos.v1;
using Zendavia.Shared.Dtos.v1.Admins;
using Zendavia.Shared.Dtos.v1.Admins.ProductBuilds;
using Zendavia.Shared.Exceptions;
using Zendavia.Utilities;
using Zendavia.Utilities.Json;
using Zendavia.Utilities.Users;
using MapsterMapper;
using Refit;
using System.Collections.Generic;
using System.IO.Compression;

namespace Zendavia.Services.Admins;

public class AdminProductBuildService : IAdminProductBuildService
{
	private readonly IMapper _mapper;
	private readonly IAlertService _alertService;
	private readonly ITransferService _transferService;
	private readonly IAdminApiClient _adminApiClient;

	public AdminProductBuildService(
		IMapper mapper,
		IAlertService alertService,
		ITransferService transferService,
		IAdminApiClient adminApiClient)
	{
		_mapper = mapper;
		_alertService = alertService;
		_transferService = transferService;
		_adminApiClient = adminApiClient;
	}

	public async Task<(List<AdminProductBuild>, PaginationFilter)> GetAllForProduct(long productId, PaginationFilter filter)
	{
		var paginatedQuery = new PaginationFilter
		{
			PageSize = 12,
			OrderByColumn = "Id",
			Ascending = false
		};

		// The default page is 12 builds by Id descending and applies only when the caller passes
		// null; the filter used is returned with the items.
		filter ??= paginatedQuery;
		var query = _mapper.Map<PaginationQuery>(filter);
		var response = await _adminApiClient.GetAllBuildsForProduct(productId, query);
		if (!response.IsSuccessStatusCode)
			return ([], filter);

		var responseFilter = response.Content;
		if (responseFilter == null)
			return ([], filter);

		filter.ApplyFrom(responseFilter);
		var mappedItems = _mapper.Map<List<AdminProductBuild>>(responseFilter.Items);
		// Each mapped build gets its in-progress upload attached, if there is one, which
		// UploadForExistingBuild later checks.
		mappedItems.ForEach(RefreshAdminProductBuild);

		return (mappedItems, filter);
	}

	private void RefreshAdminProductBuild(AdminProductBuild adminProductBuild)
	{
		// This type string must match the Type set in QueueTransfer, or builds will not find their
		// uploads.
		adminProductBuild.UploadItem = _transferService.GetUpload(adminProductBuild.Id, "Product Build");
	}

	public async Task Create(string productName, long productId, string version, string directoryPath, string executablePath)
	{
		// The zip is built before the API call so that its sizes and the relative executable path
		// can go into the create request.
		var (originalSize, zippedSize, relativeExecutablePath, tempZipPath) = await ZipBuild(directoryPath, executablePath);
		var dto = new AdminCreateProductBuildDto
		{
			ProductId = productId,
			SizeInBytes = originalSize,
			Version = version,
			CompressedSizeInBytes = zippedSize,
			ExecutablePath = relativeExecutablePath
		};

		var response = await _adminApiClient.CreateProductBuild(dto);
		if (!response.IsSuccessStatusCode)
		{
			// Shows an alert only when the error body deserializes to a ZendaviaException;
			// otherwise the failure is silent.
			if (response.HasResponseError(out var apiError) && !string.IsNullOrWhiteSpace(apiError.Content))
			{
				var exception = JsonUtilities.Deserialize<ZendaviaException>(apiError.Content);
				if (exception != null)
					_alertService.ShowAlert("Error", exception.Message);
			}
			return;
		}
		
		var responseDto = response.Content;
		var entity = responseDto != null ? _mapper.Map<AdminProductBuild>(responseDto) : null;
		if (entity != null)
			await QueueTransfer(entity, productName, tempZipPath);
	}

	public async Task UploadForExistingBuild(string productName, AdminProductBuild entity, string directoryPath, string executablePath)
	{
		// UploadItem is filled from the transfer service by RefreshAdminProductBuild, keyed by
		// this build's id.
		if (entity.UploadItem != null)
		{
			_alertService.ShowAlert("Error", "Upload for this build is already in progress.");
			return;
		}

		var (originalSize, zippedSize, relativeExecutablePath, tempZipPath) = await ZipBuild(directoryPath, executablePath);
		// The new zip must match the stored original size, compressed size and executable path
		// exactly; any difference stops the re-upload.
		var originalSizeChanged = entity.SizeInBytes != originalSize;
		var zippedSizeChanged = entity.CompressedSizeInBytes != zippedSize;

		var relativePathChanged = entity.ExecutablePath != relativeExecutablePath;
		if (originalSizeChanged || zippedSizeChanged)
		{
			_alertService.ShowAlert("Error", "Detected changes in build from original upload. If the build has changed, please upload a new Product Build instead.");
			return;
		}

		if (relativePathChanged)
		{
			_alertService.ShowAlert("Error", "Relative path for Executable is different from original upload. Either fix the executable path or create a new Product Build.");
			return;
		}
		
		await QueueTransfer(entity, productName, tempZipPath);
	}

	private async Task<(long originalSize, long zippedSize, string relativeExecutablePath, string tempZipPath)> ZipBuild(string directoryPath, string executablePath)
	{
		var originalSize = DirectoryUtility.GetDirectorySize(directoryPath);
		// A new GUID name gives each zip its own temp file; the delete only clears an existing
		// file with that exact name.
		var tempZipPath = Path.Combine(Path.GetTempPath(), $"{Guid.NewGuid()}.zip");
		if (File.Exists(tempZipPath))
		{
			File.Delete(tempZipPath);
		}

		await ZipUtility.ZipDirectoryAsync(directoryPath, tempZipPath);
		var zippedSize = new FileInfo(tempZipPath).Length;

		// For example, directory C:\Builds\Game and executable C:\Builds\Game\bin\game.exe give
		// bin\game.exe, while an executable outside the directory gives a path starting with "..".
		var relativeExecutablePath = Path.GetRelativePath(directoryPath, executablePath);
		return (originalSize, zippedSize, relativeExecutablePath, tempZipPath);
	}

	private async Task QueueTransfer(AdminProductBuild entity, string productName, string zipPath)
	{
		var response = await _adminApiClient.GetProductBuildUploadInfo(entity.Id);
		// If the upload info cannot be fetched, the zip is not queued and no alert is shown.
		if (!response.IsSuccessStatusCode)
			return;

		var uploadInfo = response.Content;
		if (uploadInfo == null)
			return;

		var uploadItem = new UploadItem
		{
			Id = entity.Id,
			Type = "Product Build",
			Name = productName,
			FilePath = zipPath,
			Url = uploadInfo.Url,
			ContentType = uploadInfo.ContentType,
			OnCompletedAsync = async () =>
			{
				await Validate(entity);
			}
		};
		
		_transferService.AddUpload(uploadItem);
	}

	private async Task Validate(AdminProductBuild entity)
	{
		var response = await _adminApiClient.ValidateProductBuild(entity.Id);
		if (!response.IsSuccessStatusCode)
		{
			// The failure is recorded on the queued upload found by id and type; if that upload is
			// no longer tracked, nothing is reported.
			var upload = _transferService.GetUpload(entity.Id, "Product Build");
			if (upload == null)
				return;

			upload.HasError = true;
			upload.ErrorMessage = "Something went wrong with upload validation.";
		}
	}

	public async Task<ZendaviaException?> Delete(long productBuildId)
	{
		var response = await _adminApiClient.DeleteProductBuild(productBuildId);
		if (!response.IsSuccessStatusCode)
		{
			if (response.HasResponseError(out var apiError) && !string.IsNullOrWhiteSpace(apiError.Content))
			{
				var exception = JsonUtilities.Deserialize<ZendaviaException>(apiError.Content);
				return exception;
			}
		}

		// Null is returned on success and also when a failure has no error body that can be read,
		// so null alone does not prove the build was deleted.
		return null;
	}
}
