namespace SmartCastStudio.velvilix.rmevent
{
    /// <summary>
    /// A watcher that EventBus calls when the key it listens for is notified.
    /// </summary>
    interface EventBase
    {
        EventBus.EventType getKey();

        void onEvent();
    }
}
