namespace VALNEVIK.Huxley.Utilities.EventEmitter
{
    // Handed in by the library's caller, which sends the events on.
    public interface IEventEmitter
    {
        void EmitEvent<T>(IEvent<T> eventDetails);
    }
}
