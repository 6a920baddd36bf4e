/*
 * Declares one method, SetName, which takes the new name as a string.
 */
namespace Nomad.FileSystem.Virtual
{
    public interface IRenameItemService
    {
        void SetName(string name);
    }
}
