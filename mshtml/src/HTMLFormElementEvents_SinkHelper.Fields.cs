/*
 * Holds one instance's cookie and a delegate per event, where no handler takes an argument: each
 * field is either a Func<bool> or an Action. Handlers are set by writing the public fields
 * directly, and a field not yet written holds null. A Func<bool> field lets its handler return a
 * bool to the invoker, while an Action field returns nothing.
 */
using System;

namespace mshtml
{
    // The handler fields of the sink: the connection point's cookie and one handler per event.
    public sealed partial class HTMLFormElementEvents_SinkHelper
    {
        /// <summary>
        /// Public and unguarded, like every handler field here, so its value is whatever was last
        /// written.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// These parameterless shapes differ from the IHTMLEventObj shapes of the Events2 sink
        /// helpers. A lambda written for one of those fields will not compile here.
        /// </summary>
        public Func<bool> m_onhelpDelegate;
        public Func<bool> m_onclickDelegate;
        public Func<bool> m_ondblclickDelegate;
        public Func<bool> m_onkeypressDelegate;
        public Action m_onkeydownDelegate;
        public Action m_onkeyupDelegate;
        public Action m_onmouseoutDelegate;
        public Action m_onmouseoverDelegate;
        public Action m_onmousemoveDelegate;
        public Action m_onmousedownDelegate;
        public Action m_onmouseupDelegate;
        public Func<bool> m_onselectstartDelegate;
        public Action m_onfilterchangeDelegate;
        public Func<bool> m_ondragstartDelegate;
        public Func<bool> m_onbeforeupdateDelegate;
        public Action m_onafterupdateDelegate;
        public Func<bool> m_onerrorupdateDelegate;
        public Func<bool> m_onrowexitDelegate;
        public Action m_onrowenterDelegate;
        public Action m_ondatasetchangedDelegate;
        public Action m_ondataavailableDelegate;
        public Action m_ondatasetcompleteDelegate;
        public Action m_onlosecaptureDelegate;
        public Action m_onpropertychangeDelegate;
        public Action m_onscrollDelegate;
        public Action m_onfocusDelegate;
        public Action m_onblurDelegate;
        public Action m_onresizeDelegate;
        public Func<bool> m_ondragDelegate;
        public Action m_ondragendDelegate;
        public Func<bool> m_ondragenterDelegate;
        public Func<bool> m_ondragoverDelegate;
        public Action m_ondragleaveDelegate;
        public Func<bool> m_ondropDelegate;
        public Func<bool> m_onbeforecutDelegate;
        public Func<bool> m_oncutDelegate;
        public Func<bool> m_onbeforecopyDelegate;
        public Func<bool> m_oncopyDelegate;
        public Func<bool> m_onbeforepasteDelegate;
        public Func<bool> m_onpasteDelegate;
        public Func<bool> m_oncontextmenuDelegate;
        public Action m_onrowsdeleteDelegate;
        public Action m_onrowsinsertedDelegate;
        public Action m_oncellchangeDelegate;
        public Action m_onreadystatechangeDelegate;
        /// <summary>
        /// Unlike the Events2 sink helpers above, this list includes m_onbeforeeditfocusDelegate,
        /// an Action.
        /// </summary>
        public Action m_onbeforeeditfocusDelegate;
        public Action m_onlayoutcompleteDelegate;
        public Action m_onpageDelegate;
        public Func<bool> m_onbeforedeactivateDelegate;
        public Func<bool> m_onbeforeactivateDelegate;
        public Action m_onmoveDelegate;
        public Func<bool> m_oncontrolselectDelegate;
        public Func<bool> m_onmovestartDelegate;
        public Action m_onmoveendDelegate;
        public Func<bool> m_onresizestartDelegate;
        public Action m_onresizeendDelegate;
        /// <summary>
        /// The mouseenter, mouseleave, mousewheel and activation fields come after the resize pair
        /// here, which differs from the order in the Events2 helpers. Order has no effect on how
        /// the fields are assigned.
        /// </summary>
        public Action m_onmouseenterDelegate;
        public Action m_onmouseleaveDelegate;
        public Func<bool> m_onmousewheelDelegate;
        public Action m_onactivateDelegate;
        public Action m_ondeactivateDelegate;
        public Action m_onfocusinDelegate;
        public Action m_onfocusoutDelegate;
        /// <summary>
        /// The two form fields, submit and reset, both return bool. When several handlers are
        /// combined, only the last one's answer is returned.
        /// </summary>
        public Func<bool> m_onsubmitDelegate;
        public Func<bool> m_onresetDelegate;
    }
}
