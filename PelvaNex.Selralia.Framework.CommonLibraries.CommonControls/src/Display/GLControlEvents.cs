using System;
using System.Windows.Forms;

namespace PelvaNex.Selralia.Framework.CommonLibraries.CommonControls.Display
{
    /// <summary>
    /// Class to wrap GLcontrol events
    /// </summary>
    public class GLControlEvents : EventArgs
    {
        /// <summary>
        /// Sender of the event, contains a reference to the GL Control
        /// </summary>
        public object m_Sender;

        /// <summary>
        /// Mouse event args converted to a GLControlEvent
        /// </summary>
        public MouseEventArgs m_MouseEvents;

        /// <summary>
        /// Enumerated type to signal type of event
        /// </summary>
        public GLControlEventType m_EventType;

        /// <summary>
        /// Mouse event args for event with generic arguments
        /// </summary>
        public EventArgs m_MouseEventsBase;

        /// <summary>
        /// Key event args for key events
        /// </summary>
        public KeyEventArgs m_keyEvents;

        /// <summary>
        /// Constructor for events with MouseEventArgs
        /// </summary>
        /// <param name="sender">Sender object originating the event</param>
        /// <param name="e">Mouse Event Args to be used by the event</param>
        /// <param name="eventType">Type of the event</param>
        public GLControlEvents(object sender, MouseEventArgs e, GLControlEventType eventType)
        {
            // Stored as given. A null mouse argument is kept, not rejected.
            m_Sender = sender;
            m_MouseEvents = e;
            m_EventType = eventType;
        }

        /// <summary>
        /// Constructor for events with EventArgs
        /// </summary>
        /// <param name="sender">Sender object originating the event</param>
        /// <param name="e">Generic Event Args to be used by the event</param>
        /// <param name="eventType">Type of the event</param>
        public GLControlEvents(object sender, EventArgs e, GLControlEventType eventType)
        {
            m_Sender = sender;
            m_MouseEventsBase = e;
            m_EventType = eventType;
        }

        /// <summary>
        /// Constructor for events with keyboard input
        /// </summary>
        /// <param name="sender">Sender object originating the event</param>
        /// <param name="e">Generic Event Args to be used by the event</param>
        /// <param name="eventType">Type of the event</param>
        public GLControlEvents(object sender, KeyEventArgs e, GLControlEventType eventType)
        {
            m_Sender = sender;
            m_keyEvents = e;
            m_EventType = eventType;
        }
    }
}
