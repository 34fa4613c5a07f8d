/*
 * Declares no members, so its default, 0, has no name.
 */
namespace VALNEVIK.Huxley.API.Enums
{
    public enum IdentifierSequenceEventType { }
}
