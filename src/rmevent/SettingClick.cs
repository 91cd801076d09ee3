/*
 * Connects a parameterless callback to the EventBus: it reports the SETTING key, and
 * notify(SETTING) calls the stored callback.
 */
namespace SmartCastStudio.velvilix.rmevent
{
    class SettingClick : EventBase
    {
        public delegate void ClickEvent();

        ClickEvent clickEvent;

        public SettingClick(ClickEvent outHandle)
        {
            this.clickEvent = outHandle;
        }

        EventBus.EventType EventBase.getKey()
        {
            return EventBus.EventType.SETTING;
        }

        void EventBase.onEvent()
        {
            clickEvent();
        }
    }
}
