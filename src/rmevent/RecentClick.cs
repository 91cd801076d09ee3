/*
 * Connects a parameterless callback to the EventBus: it reports the RECENT key, and notify(RECENT)
 * calls the stored callback.
 */
namespace SmartCastStudio.velvilix.rmevent
{
    class RecentClick : EventBase
    {
        public delegate void ClickEvent();

        ClickEvent clickEvent;

        public RecentClick(ClickEvent outHandle)
        {
            this.clickEvent = outHandle;
        }

        EventBus.EventType EventBase.getKey()
        {
            return EventBus.EventType.RECENT;
        }

        void EventBase.onEvent()
        {
            clickEvent();
        }
    }
}
