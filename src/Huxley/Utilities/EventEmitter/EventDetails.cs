/*
 * Describes an event to be emitted: its type, who triggered it, a partition key, a typed payload,
 * an id and the send time. EventDetails<T> implements it with settable properties. Its full
 * constructor stamps SentAt with the current UTC time, while the empty constructor leaves SentAt
 * at DateTime's default until it is set.
 */
using System;

namespace VALNEVIK.Huxley.Utilities.EventEmitter
{
    public interface IEvent<T>
    {
        string Type { get; }
        string TriggeredBy { get; }
        string PartitionKey { get; }
        T Payload { get; }
        string EventId { get; }
        DateTime SentAt { get; }
    }

    public class EventDetails<T> : IEvent<T>
    {
        public EventDetails() { }

        public EventDetails(T payload, string type, string eventId, string triggeredBy, string partitionKey)
        {
            Payload = payload;
            Type = type;
            EventId = eventId;
            TriggeredBy = triggeredBy;
            PartitionKey = partitionKey;
            SentAt = DateTime.UtcNow;
        }

        public string Type { get; set; }
        public string TriggeredBy { get; set; }
        public string PartitionKey { get; set; }
        public T Payload { get; set; }
        public string EventId { get; set; }
        public DateTime SentAt { get; set; }
    }

    public static class EventTypeConstants
    {
        public const string TriggeredByArl = "ARL";
    }
}
