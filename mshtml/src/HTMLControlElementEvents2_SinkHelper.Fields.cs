/*
 * Holds the mutable state of one sink helper instance: an int cookie and a delegate field for each
 * event, where every handler takes the event's IHTMLEventObj. Every field is public and has no
 * property logic, so outside code sets, combines or clears a handler by assigning the field
 * directly. A field that nobody assigns stays null. The field's delegate type decides what its
 * handler may return: a Func<IHTMLEventObj, bool> field passes a bool back to whoever invokes it,
 * and an Action<IHTMLEventObj> field returns nothing.
 */
using System;

namespace mshtml
{
    // The handler fields of the sink: the connection point's cookie and one handler per event.
    public sealed partial class HTMLControlElementEvents2_SinkHelper
    {
        /// <summary>
        /// A bare int field that keeps the int default until something assigns it. Nothing here
        /// links its value to the handler fields.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// If several handlers are combined into a Func field with +=, invoking the field runs each
        /// of them in order but returns only the last handler's bool. Assign with = when a single
        /// answer must win.
        /// </summary>
        public Func<IHTMLEventObj, bool> m_onhelpDelegate;
        public Func<IHTMLEventObj, bool> m_onclickDelegate;
        public Func<IHTMLEventObj, bool> m_ondblclickDelegate;
        public Func<IHTMLEventObj, bool> m_onkeypressDelegate;
        /// <summary>
        /// An Action field runs each combined handler in turn. If one handler throws, the handlers
        /// combined after it are skipped.
        /// </summary>
        public Action<IHTMLEventObj> m_onkeydownDelegate;
        public Action<IHTMLEventObj> m_onkeyupDelegate;
        public Action<IHTMLEventObj> m_onmouseoutDelegate;
        public Action<IHTMLEventObj> m_onmouseoverDelegate;
        public Action<IHTMLEventObj> m_onmousemoveDelegate;
        public Action<IHTMLEventObj> m_onmousedownDelegate;
        public Action<IHTMLEventObj> m_onmouseupDelegate;
        /// <summary>
        /// Switching any field between the Func and Action shapes changes the type that every
        /// assignment to it must match. Lambdas written for the old shape then stop compiling.
        /// </summary>
        public Func<IHTMLEventObj, bool> m_onselectstartDelegate;
        public Action<IHTMLEventObj> m_onfilterchangeDelegate;
        public Func<IHTMLEventObj, bool> m_ondragstartDelegate;
        public Func<IHTMLEventObj, bool> m_onbeforeupdateDelegate;
        public Action<IHTMLEventObj> m_onafterupdateDelegate;
        public Func<IHTMLEventObj, bool> m_onerrorupdateDelegate;
        public Func<IHTMLEventObj, bool> m_onrowexitDelegate;
        public Action<IHTMLEventObj> m_onrowenterDelegate;
        public Action<IHTMLEventObj> m_ondatasetchangedDelegate;
        public Action<IHTMLEventObj> m_ondataavailableDelegate;
        public Action<IHTMLEventObj> m_ondatasetcompleteDelegate;
        public Action<IHTMLEventObj> m_onlosecaptureDelegate;
        public Action<IHTMLEventObj> m_onpropertychangeDelegate;
        public Action<IHTMLEventObj> m_onscrollDelegate;
        public Action<IHTMLEventObj> m_onfocusDelegate;
        public Action<IHTMLEventObj> m_onblurDelegate;
        public Action<IHTMLEventObj> m_onresizeDelegate;
        public Func<IHTMLEventObj, bool> m_ondragDelegate;
        public Action<IHTMLEventObj> m_ondragendDelegate;
        public Func<IHTMLEventObj, bool> m_ondragenterDelegate;
        public Func<IHTMLEventObj, bool> m_ondragoverDelegate;
        public Action<IHTMLEventObj> m_ondragleaveDelegate;
        public Func<IHTMLEventObj, bool> m_ondropDelegate;
        /// <summary>
        /// From here through m_oncontextmenuDelegate, all seven fields return bool, and each
        /// before-field sits next to its own event's field.
        /// </summary>
        public Func<IHTMLEventObj, bool> m_onbeforecutDelegate;
        public Func<IHTMLEventObj, bool> m_oncutDelegate;
        public Func<IHTMLEventObj, bool> m_onbeforecopyDelegate;
        public Func<IHTMLEventObj, bool> m_oncopyDelegate;
        public Func<IHTMLEventObj, bool> m_onbeforepasteDelegate;
        public Func<IHTMLEventObj, bool> m_onpasteDelegate;
        public Func<IHTMLEventObj, bool> m_oncontextmenuDelegate;
        /// <summary>
        /// The ten fields from here through m_ondeactivateDelegate are all Actions, so none of
        /// their handlers can hand a value back.
        /// </summary>
        public Action<IHTMLEventObj> m_onrowsdeleteDelegate;
        public Action<IHTMLEventObj> m_onrowsinsertedDelegate;
        public Action<IHTMLEventObj> m_oncellchangeDelegate;
        public Action<IHTMLEventObj> m_onreadystatechangeDelegate;
        public Action<IHTMLEventObj> m_onlayoutcompleteDelegate;
        public Action<IHTMLEventObj> m_onpageDelegate;
        public Action<IHTMLEventObj> m_onmouseenterDelegate;
        public Action<IHTMLEventObj> m_onmouseleaveDelegate;
        public Action<IHTMLEventObj> m_onactivateDelegate;
        public Action<IHTMLEventObj> m_ondeactivateDelegate;
        public Func<IHTMLEventObj, bool> m_onbeforedeactivateDelegate;
        public Func<IHTMLEventObj, bool> m_onbeforeactivateDelegate;
        public Action<IHTMLEventObj> m_onfocusinDelegate;
        public Action<IHTMLEventObj> m_onfocusoutDelegate;
        public Action<IHTMLEventObj> m_onmoveDelegate;
        public Func<IHTMLEventObj, bool> m_oncontrolselectDelegate;
        public Func<IHTMLEventObj, bool> m_onmovestartDelegate;
        public Action<IHTMLEventObj> m_onmoveendDelegate;
        public Func<IHTMLEventObj, bool> m_onresizestartDelegate;
        public Action<IHTMLEventObj> m_onresizeendDelegate;
        public Func<IHTMLEventObj, bool> m_onmousewheelDelegate;
    }
}
