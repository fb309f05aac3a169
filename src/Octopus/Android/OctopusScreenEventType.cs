/*
 * Lists three screen event kinds: on, off and user present.
 */
namespace Octopus.Android
{
    public enum OctopusScreenEventType
    {
        On,
        Off,
        UserPresent
    }
}
