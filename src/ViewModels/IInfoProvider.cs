/*
 * An empty interface: it declares no members, so implementing it only tags a type.
 */
namespace BugTrackerDragDrop.ViewModels
{
    public interface IInfoProvider
    {
    }
}
