/*
 * Connects a parameterless callback to the EventBus: it reports the HOME key, and notify(HOME)
 * calls the stored callback.
 */
namespace SmartCastStudio.velvilix.rmevent
{
    class HomeClick : EventBase
    {
        public delegate void ClickEvent();

        ClickEvent clickEvent;

        public HomeClick(ClickEvent outHandle)
        {
            this.clickEvent = outHandle;
        }

        public EventBus.EventType getKey()
        {
            return EventBus.EventType.HOME;
        }


        public void onEvent()
        {
            clickEvent();
        }
    }
}
