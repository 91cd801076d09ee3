/*
 * Connects a parameterless callback to the EventBus: it reports the BACK key, and notify(BACK)
 * calls the stored callback.
 */
namespace SmartCastStudio.velvilix.rmevent
{
    class BackClick : EventBase
    {
        public delegate void ClickEvent();

        ClickEvent clickEvent;

        public BackClick(ClickEvent outHandle)
        {
            this.clickEvent = outHandle;
        }

        public EventBus.EventType getKey()
        {
            return EventBus.EventType.BACK;
        }

        void EventBase.onEvent()
        {
            clickEvent();
        }
    }
}
