/*
 * Picks one of three item timestamps; the explicit values keep each member's number fixed.
 */
namespace Nomad.FileSystem.Virtual.Filter
{
    public enum ItemDateTimePart
    {
        LastAccessTime = 0,
        CreationTime = 1,
        LastWriteTime = 2
    }
}
