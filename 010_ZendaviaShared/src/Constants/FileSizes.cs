/*
 * Binary byte sizes: ONE_MB is 1024 × 1024 = 1,048,576 bytes, so the profile image limit comes to
 * 5,242,880 bytes.
 */
namespace Zendavia.Shared.Constants;

public static class FileSizes
{

    public const long ONE_KB = 1024L;
    public const long ONE_MB = ONE_KB * ONE_KB;
    public const long ONE_GB = ONE_MB * ONE_KB;
    
    public const long MAX_KAI_QUERY_IMAGE_SIZE = ONE_MB * 1;
    public const long MAX_PROFILE_IMAGE_SIZE = ONE_MB * 5;
}
