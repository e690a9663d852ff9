/*
 * Forwards each event method's call to a matching delegate field, one field per event, so handlers
 * can be attached for only the events a caller needs. Every method reads its own field and, when
 * it is set, invokes it with the incoming IHTMLEventObj; when it is null the call has no effect.
 * Methods that return bool pass the handler's result back and return false when no handler is
 * attached. The internal constructor starts m_dwCookie at 0 and every delegate field at null, so a
 * new instance handles nothing until fields are assigned. ClassInterface(None) keeps COM from
 * generating a class interface for this type, and TypeLibType(FHidden) hides it from type-library
 * browsers.
 */
namespace mshtml {
    using System.Runtime.InteropServices;
    using System.Security.Permissions;
    
    
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed partial class HTMLFrameSiteEvents2_SinkHelper {
        /// <summary>
        /// Returns whatever the attached onhelp handler returns, or false with no handler. If
        /// several handlers have been combined into the field, C# runs them in order and only the
        /// last one's bool is returned, so earlier handlers cannot decide the result.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            if ((m_onhelpDelegate != null)) {
                // An exception thrown by the handler is not caught here and reaches whoever called
                // onhelp.
                return m_onhelpDelegate.Invoke(a);
            }
            // False is the fixed answer when nothing is attached, so a caller cannot tell a
            // missing handler from one that returned false.
            return false;
        }
        /// <summary>
        /// Same rule as onhelp: with a handler that returns true the method returns true, and with
        /// a null field it returns false.
        /// </summary>
        public bool onclick(IHTMLEventObj a) {
            if ((m_onclickDelegate != null)) {
                return m_onclickDelegate.Invoke(a);
            }
            return false;
        }
        public bool ondblclick(IHTMLEventObj a) {
            if ((m_ondblclickDelegate != null)) {
                return m_ondblclickDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// Only onkeypress reports a result among the three key events; onkeydown and onkeyup below
        /// are void and give the caller nothing back.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) {
            if ((m_onkeypressDelegate != null)) {
                return m_onkeypressDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// A void event has no result to pass on, so when m_onkeydownDelegate is null the call
        /// returns at once and has no effect.
        /// </summary>
        public void onkeydown(IHTMLEventObj a) {
            if ((m_onkeydownDelegate != null)) {
                m_onkeydownDelegate.Invoke(a);
            }
        }
        public void onkeyup(IHTMLEventObj a) {
            if ((m_onkeyupDelegate != null)) {
                m_onkeyupDelegate.Invoke(a);
            }
        }
        public void onmouseout(IHTMLEventObj a) {
            if ((m_onmouseoutDelegate != null)) {
                m_onmouseoutDelegate.Invoke(a);
            }
        }
        public void onmouseover(IHTMLEventObj a) {
            if ((m_onmouseoverDelegate != null)) {
                m_onmouseoverDelegate.Invoke(a);
            }
        }
        public void onmousemove(IHTMLEventObj a) {
            if ((m_onmousemoveDelegate != null)) {
                m_onmousemoveDelegate.Invoke(a);
            }
        }
        public void onmousedown(IHTMLEventObj a) {
            if ((m_onmousedownDelegate != null)) {
                m_onmousedownDelegate.Invoke(a);
            }
        }
        public void onmouseup(IHTMLEventObj a) {
            if ((m_onmouseupDelegate != null)) {
                m_onmouseupDelegate.Invoke(a);
            }
        }
        /// <summary>
        /// The handler's bool is the only value the caller sees. For example, a handler returning
        /// true gives true, and clearing the field makes the same call give false.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a) {
            if ((m_onselectstartDelegate != null)) {
                return m_onselectstartDelegate.Invoke(a);
            }
            return false;
        }
        public void onfilterchange(IHTMLEventObj a) {
            if ((m_onfilterchangeDelegate != null)) {
                m_onfilterchangeDelegate.Invoke(a);
            }
        }
        public bool ondragstart(IHTMLEventObj a) {
            if ((m_ondragstartDelegate != null)) {
                return m_ondragstartDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// onbeforeupdate and onafterupdate read separate fields and share no state; attaching a
        /// handler to one leaves the other unchanged.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a) {
            if ((m_onbeforeupdateDelegate != null)) {
                return m_onbeforeupdateDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// Unlike onbeforeupdate, this method has no result, so its handler runs only for its side
        /// effects.
        /// </summary>
        public void onafterupdate(IHTMLEventObj a) {
            if ((m_onafterupdateDelegate != null)) {
                m_onafterupdateDelegate.Invoke(a);
            }
        }
        public bool onerrorupdate(IHTMLEventObj a) {
            if ((m_onerrorupdateDelegate != null)) {
                return m_onerrorupdateDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// onrowexit returns its handler's bool, while onrowenter just below is void; each checks
        /// only its own field.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a) {
            if ((m_onrowexitDelegate != null)) {
                return m_onrowexitDelegate.Invoke(a);
            }
            return false;
        }
        public void onrowenter(IHTMLEventObj a) {
            if ((m_onrowenterDelegate != null)) {
                m_onrowenterDelegate.Invoke(a);
            }
        }
        public void ondatasetchanged(IHTMLEventObj a) {
            if ((m_ondatasetchangedDelegate != null)) {
                m_ondatasetchangedDelegate.Invoke(a);
            }
        }
        public void ondataavailable(IHTMLEventObj a) {
            if ((m_ondataavailableDelegate != null)) {
                m_ondataavailableDelegate.Invoke(a);
            }
        }
        public void ondatasetcomplete(IHTMLEventObj a) {
            if ((m_ondatasetcompleteDelegate != null)) {
                m_ondatasetcompleteDelegate.Invoke(a);
            }
        }
        public void onlosecapture(IHTMLEventObj a) {
            if ((m_onlosecaptureDelegate != null)) {
                m_onlosecaptureDelegate.Invoke(a);
            }
        }
        public void onpropertychange(IHTMLEventObj a) {
            if ((m_onpropertychangeDelegate != null)) {
                m_onpropertychangeDelegate.Invoke(a);
            }
        }
        public void onscroll(IHTMLEventObj a) {
            if ((m_onscrollDelegate != null)) {
                m_onscrollDelegate.Invoke(a);
            }
        }
        public void onfocus(IHTMLEventObj a) {
            if ((m_onfocusDelegate != null)) {
                m_onfocusDelegate.Invoke(a);
            }
        }
        public void onblur(IHTMLEventObj a) {
            if ((m_onblurDelegate != null)) {
                m_onblurDelegate.Invoke(a);
            }
        }
        public void onresize(IHTMLEventObj a) {
            if ((m_onresizeDelegate != null)) {
                m_onresizeDelegate.Invoke(a);
            }
        }
        /// <summary>
        /// ondrag, ondragenter, ondragover and ondrop return their handler's result, while
        /// ondragend and ondragleave are void; each method follows its own field alone.
        /// </summary>
        public bool ondrag(IHTMLEventObj a) {
            if ((m_ondragDelegate != null)) {
                return m_ondragDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// The void drag events do nothing when their field is null, whatever handlers the bool
        /// drag events have.
        /// </summary>
        public void ondragend(IHTMLEventObj a) {
            if ((m_ondragendDelegate != null)) {
                m_ondragendDelegate.Invoke(a);
            }
        }
        public bool ondragenter(IHTMLEventObj a) {
            if ((m_ondragenterDelegate != null)) {
                return m_ondragenterDelegate.Invoke(a);
            }
            return false;
        }
        public bool ondragover(IHTMLEventObj a) {
            if ((m_ondragoverDelegate != null)) {
                return m_ondragoverDelegate.Invoke(a);
            }
            return false;
        }
        public void ondragleave(IHTMLEventObj a) {
            if ((m_ondragleaveDelegate != null)) {
                m_ondragleaveDelegate.Invoke(a);
            }
        }
        public bool ondrop(IHTMLEventObj a) {
            if ((m_ondropDelegate != null)) {
                return m_ondropDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// The before-cut, before-copy and before-paste methods and their paired cut, copy and
        /// paste methods each read only their own field, so attaching onbeforecut alone still
        /// leaves oncut returning false.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a) {
            if ((m_onbeforecutDelegate != null)) {
                return m_onbeforecutDelegate.Invoke(a);
            }
            return false;
        }
        public bool oncut(IHTMLEventObj a) {
            if ((m_oncutDelegate != null)) {
                return m_oncutDelegate.Invoke(a);
            }
            return false;
        }
        public bool onbeforecopy(IHTMLEventObj a) {
            if ((m_onbeforecopyDelegate != null)) {
                return m_onbeforecopyDelegate.Invoke(a);
            }
            return false;
        }
        public bool oncopy(IHTMLEventObj a) {
            if ((m_oncopyDelegate != null)) {
                return m_oncopyDelegate.Invoke(a);
            }
            return false;
        }
        public bool onbeforepaste(IHTMLEventObj a) {
            if ((m_onbeforepasteDelegate != null)) {
                return m_onbeforepasteDelegate.Invoke(a);
            }
            return false;
        }
        public bool onpaste(IHTMLEventObj a) {
            if ((m_onpasteDelegate != null)) {
                return m_onpasteDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// oncontextmenu returns the handler's result, or false when m_oncontextmenuDelegate is
        /// null.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            if ((m_oncontextmenuDelegate != null)) {
                return m_oncontextmenuDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// The row, cell, ready-state, layout and page events after this point are all void and
        /// only forward the event object when their field is set.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a) {
            if ((m_onrowsdeleteDelegate != null)) {
                m_onrowsdeleteDelegate.Invoke(a);
            }
        }
        public void onrowsinserted(IHTMLEventObj a) {
            if ((m_onrowsinsertedDelegate != null)) {
                m_onrowsinsertedDelegate.Invoke(a);
            }
        }
        public void oncellchange(IHTMLEventObj a) {
            if ((m_oncellchangeDelegate != null)) {
                m_oncellchangeDelegate.Invoke(a);
            }
        }
        public void onreadystatechange(IHTMLEventObj a) {
            if ((m_onreadystatechangeDelegate != null)) {
                m_onreadystatechangeDelegate.Invoke(a);
            }
        }
        public void onlayoutcomplete(IHTMLEventObj a) {
            if ((m_onlayoutcompleteDelegate != null)) {
                m_onlayoutcompleteDelegate.Invoke(a);
            }
        }
        public void onpage(IHTMLEventObj a) {
            if ((m_onpageDelegate != null)) {
                m_onpageDelegate.Invoke(a);
            }
        }
        public void onmouseenter(IHTMLEventObj a) {
            if ((m_onmouseenterDelegate != null)) {
                m_onmouseenterDelegate.Invoke(a);
            }
        }
        public void onmouseleave(IHTMLEventObj a) {
            if ((m_onmouseleaveDelegate != null)) {
                m_onmouseleaveDelegate.Invoke(a);
            }
        }
        public void onactivate(IHTMLEventObj a) {
            if ((m_onactivateDelegate != null)) {
                m_onactivateDelegate.Invoke(a);
            }
        }
        public void ondeactivate(IHTMLEventObj a) {
            if ((m_ondeactivateDelegate != null)) {
                m_ondeactivateDelegate.Invoke(a);
            }
        }
        /// <summary>
        /// The before-activate and before-deactivate methods return their handler's bool, while
        /// onactivate and ondeactivate above are void; the four fields are independent.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a) {
            if ((m_onbeforedeactivateDelegate != null)) {
                return m_onbeforedeactivateDelegate.Invoke(a);
            }
            return false;
        }
        public bool onbeforeactivate(IHTMLEventObj a) {
            if ((m_onbeforeactivateDelegate != null)) {
                return m_onbeforeactivateDelegate.Invoke(a);
            }
            return false;
        }
        public void onfocusin(IHTMLEventObj a) {
            if ((m_onfocusinDelegate != null)) {
                m_onfocusinDelegate.Invoke(a);
            }
        }
        public void onfocusout(IHTMLEventObj a) {
            if ((m_onfocusoutDelegate != null)) {
                m_onfocusoutDelegate.Invoke(a);
            }
        }
        public void onmove(IHTMLEventObj a) {
            if ((m_onmoveDelegate != null)) {
                m_onmoveDelegate.Invoke(a);
            }
        }
        /// <summary>
        /// oncontrolselect, onmovestart and onresizestart return their handler's result, while the
        /// matching onmove, onmoveend and onresizeend methods are void.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a) {
            if ((m_oncontrolselectDelegate != null)) {
                return m_oncontrolselectDelegate.Invoke(a);
            }
            return false;
        }
        public bool onmovestart(IHTMLEventObj a) {
            if ((m_onmovestartDelegate != null)) {
                return m_onmovestartDelegate.Invoke(a);
            }
            return false;
        }
        public void onmoveend(IHTMLEventObj a) {
            if ((m_onmoveendDelegate != null)) {
                m_onmoveendDelegate.Invoke(a);
            }
        }
        public bool onresizestart(IHTMLEventObj a) {
            if ((m_onresizestartDelegate != null)) {
                return m_onresizestartDelegate.Invoke(a);
            }
            return false;
        }
        public void onresizeend(IHTMLEventObj a) {
            if ((m_onresizeendDelegate != null)) {
                m_onresizeendDelegate.Invoke(a);
            }
        }
        /// <summary>
        /// onmousewheel returns its handler's bool, and false when no handler has been attached.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            if ((m_onmousewheelDelegate != null)) {
                return m_onmousewheelDelegate.Invoke(a);
            }
            return false;
        }
        /// <summary>
        /// Like the other void methods, onload returns immediately when its field is null, and any
        /// exception from the handler reaches the caller.
        /// </summary>
        public void onload(IHTMLEventObj a) {
            if ((m_onloadDelegate != null)) {
                m_onloadDelegate.Invoke(a);
            }
        }
        /// <summary>
        /// Internal, so only code in the same assembly can create instances. It sets m_dwCookie to
        /// 0 and clears each delegate field read by the methods above, in the same order as those
        /// methods. A new instance therefore forwards nothing: bool events answer false and void
        /// events do nothing until a field is assigned.
        /// </summary>
        internal HTMLFrameSiteEvents2_SinkHelper() {
            m_dwCookie = 0;
            m_onhelpDelegate = null;
            m_onclickDelegate = null;
            m_ondblclickDelegate = null;
            m_onkeypressDelegate = null;
            m_onkeydownDelegate = null;
            m_onkeyupDelegate = null;
            m_onmouseoutDelegate = null;
            m_onmouseoverDelegate = null;
            m_onmousemoveDelegate = null;
            m_onmousedownDelegate = null;
            m_onmouseupDelegate = null;
            m_onselectstartDelegate = null;
            m_onfilterchangeDelegate = null;
            m_ondragstartDelegate = null;
            m_onbeforeupdateDelegate = null;
            m_onafterupdateDelegate = null;
            m_onerrorupdateDelegate = null;
            m_onrowexitDelegate = null;
            m_onrowenterDelegate = null;
            m_ondatasetchangedDelegate = null;
            m_ondataavailableDelegate = null;
            m_ondatasetcompleteDelegate = null;
            m_onlosecaptureDelegate = null;
            m_onpropertychangeDelegate = null;
            m_onscrollDelegate = null;
            m_onfocusDelegate = null;
            m_onblurDelegate = null;
            m_onresizeDelegate = null;
            m_ondragDelegate = null;
            m_ondragendDelegate = null;
            m_ondragenterDelegate = null;
            m_ondragoverDelegate = null;
            m_ondragleaveDelegate = null;
            m_ondropDelegate = null;
            m_onbeforecutDelegate = null;
            m_oncutDelegate = null;
            m_onbeforecopyDelegate = null;
            m_oncopyDelegate = null;
            m_onbeforepasteDelegate = null;
            m_onpasteDelegate = null;
            m_oncontextmenuDelegate = null;
            m_onrowsdeleteDelegate = null;
            m_onrowsinsertedDelegate = null;
            m_oncellchangeDelegate = null;
            m_onreadystatechangeDelegate = null;
            m_onlayoutcompleteDelegate = null;
            m_onpageDelegate = null;
            m_onmouseenterDelegate = null;
            m_onmouseleaveDelegate = null;
            m_onactivateDelegate = null;
            m_ondeactivateDelegate = null;
            m_onbeforedeactivateDelegate = null;
            m_onbeforeactivateDelegate = null;
            m_onfocusinDelegate = null;
            m_onfocusoutDelegate = null;
            m_onmoveDelegate = null;
            m_oncontrolselectDelegate = null;
            m_onmovestartDelegate = null;
            m_onmoveendDelegate = null;
            m_onresizestartDelegate = null;
            m_onresizeendDelegate = null;
            m_onmousewheelDelegate = null;
            // Once m_onloadDelegate is cleared, every field the event methods check is null, so no
            // handler from before construction can run.
            m_onloadDelegate = null;
        }
    }
}
