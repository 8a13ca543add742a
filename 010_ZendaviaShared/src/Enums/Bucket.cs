/*
 * Member names are lowercase with underscores, so ToString returns text in exactly that form.
 */
namespace Zendavia.Shared.Enums;

public enum Bucket
{
    builds,
    private_media,
    public_media,
    game_builds,
    game_cloud_saves,
}
