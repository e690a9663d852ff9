/*
 * Forwards HTML control element events to managed delegates: each handler method checks one
 * delegate field and, if it is set, calls it with the incoming IHTMLEventObj. The handlers come in
 * two shapes. Handlers that return bool pass the delegate's answer back to their caller and answer
 * false when no delegate is set. Handlers that return void do nothing when their field is null.
 * The internal constructor zeroes m_dwCookie and clears every delegate field, so a new helper
 * forwards no event until code in the same assembly assigns delegates.
 */
namespace mshtml
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLControlElementEvents2_SinkHelper
    {

        /// <summary>
        /// Every bool handler follows this pattern. The &amp;&amp; short-circuits, so when
        /// m_onhelpDelegate is null the delegate is never invoked and the result is false. When it
        /// is set, the delegate's own return value is passed back unchanged; for example, a
        /// delegate returning true makes onhelp return true.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            return ((m_onhelpDelegate != null) && m_onhelpDelegate(a));
        }

        /// <summary>
        /// Same pattern as onhelp, applied to m_onclickDelegate. Only this one field is consulted,
        /// so assigning a delegate for ondblclick has no effect on click handling.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            return ((m_onclickDelegate != null) && m_onclickDelegate(a));
        }

        public bool ondblclick(IHTMLEventObj a)
        {
            return ((m_ondblclickDelegate != null) && m_ondblclickDelegate(a));
        }

        public bool onkeypress(IHTMLEventObj a)
        {
            return ((m_onkeypressDelegate != null) && m_onkeypressDelegate(a));
        }

        /// <summary>
        /// Every void handler follows this pattern: nothing goes back to the caller whether or not
        /// a delegate is set. When m_onkeydownDelegate is null, the event object is passed to no
        /// one. Unlike onkeypress above, keydown and keyup give the caller no result.
        /// </summary>
        public void onkeydown(IHTMLEventObj a)
        {
            if (m_onkeydownDelegate != null) m_onkeydownDelegate(a);
        }

        public void onkeyup(IHTMLEventObj a)
        {
            if (m_onkeyupDelegate != null) m_onkeyupDelegate(a);
        }

        public void onmouseout(IHTMLEventObj a)
        {
            if (m_onmouseoutDelegate != null) m_onmouseoutDelegate(a);
        }

        public void onmouseover(IHTMLEventObj a)
        {
            if (m_onmouseoverDelegate != null) m_onmouseoverDelegate(a);
        }

        public void onmousemove(IHTMLEventObj a)
        {
            if (m_onmousemoveDelegate != null) m_onmousemoveDelegate(a);
        }

        public void onmousedown(IHTMLEventObj a)
        {
            if (m_onmousedownDelegate != null) m_onmousedownDelegate(a);
        }

        public void onmouseup(IHTMLEventObj a)
        {
            if (m_onmouseupDelegate != null) m_onmouseupDelegate(a);
        }

        /// <summary>
        /// onselectstart returns the delegate's bool, so its answer reaches the caller. The related
        /// onmousedown and onmousemove return nothing.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            return ((m_onselectstartDelegate != null) && m_onselectstartDelegate(a));
        }

        public void onfilterchange(IHTMLEventObj a)
        {
            if (m_onfilterchangeDelegate != null) m_onfilterchangeDelegate(a);
        }

        /// <summary>
        /// ondragstart returns a bool, but its closing counterpart ondragend further down returns
        /// void. Only the start of a drag passes a delegate's answer back.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a)
        {
            return ((m_ondragstartDelegate != null) && m_ondragstartDelegate(a));
        }

        /// <summary>
        /// onbeforeupdate and onerrorupdate return the delegate's bool, while onafterupdate,
        /// between them, returns void. Only the before and error stages pass a result back.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            return ((m_onbeforeupdateDelegate != null) && m_onbeforeupdateDelegate(a));
        }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (m_onafterupdateDelegate != null) m_onafterupdateDelegate(a);
        }

        public bool onerrorupdate(IHTMLEventObj a)
        {
            return ((m_onerrorupdateDelegate != null) && m_onerrorupdateDelegate(a));
        }

        /// <summary>
        /// onrowexit returns a bool, and onrowenter that follows returns void. The same
        /// row-transition pairing has answers only on exit.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            return ((m_onrowexitDelegate != null) && m_onrowexitDelegate(a));
        }

        public void onrowenter(IHTMLEventObj a)
        {
            if (m_onrowenterDelegate != null) m_onrowenterDelegate(a);
        }

        /// <summary>
        /// ondatasetchanged, ondataavailable and ondatasetcomplete all share the void shape. Each
        /// reads its own field and ignores the others.
        /// </summary>
        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (m_ondatasetchangedDelegate != null) m_ondatasetchangedDelegate(a);
        }

        public void ondataavailable(IHTMLEventObj a)
        {
            if (m_ondataavailableDelegate != null) m_ondataavailableDelegate(a);
        }

        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (m_ondatasetcompleteDelegate != null) m_ondatasetcompleteDelegate(a);
        }

        public void onlosecapture(IHTMLEventObj a)
        {
            if (m_onlosecaptureDelegate != null) m_onlosecaptureDelegate(a);
        }

        public void onpropertychange(IHTMLEventObj a)
        {
            if (m_onpropertychangeDelegate != null) m_onpropertychangeDelegate(a);
        }

        public void onscroll(IHTMLEventObj a)
        {
            if (m_onscrollDelegate != null) m_onscrollDelegate(a);
        }

        public void onfocus(IHTMLEventObj a)
        {
            if (m_onfocusDelegate != null) m_onfocusDelegate(a);
        }

        public void onblur(IHTMLEventObj a)
        {
            if (m_onblurDelegate != null) m_onblurDelegate(a);
        }

        public void onresize(IHTMLEventObj a)
        {
            if (m_onresizeDelegate != null) m_onresizeDelegate(a);
        }

        /// <summary>
        /// Within the drag group, ondrag, ondragenter, ondragover and ondrop return bool, while
        /// ondragend and ondragleave return void.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            return ((m_ondragDelegate != null) && m_ondragDelegate(a));
        }

        public void ondragend(IHTMLEventObj a)
        {
            if (m_ondragendDelegate != null) m_ondragendDelegate(a);
        }

        public bool ondragenter(IHTMLEventObj a)
        {
            return ((m_ondragenterDelegate != null) && m_ondragenterDelegate(a));
        }

        public bool ondragover(IHTMLEventObj a)
        {
            return ((m_ondragoverDelegate != null) && m_ondragoverDelegate(a));
        }

        public void ondragleave(IHTMLEventObj a)
        {
            if (m_ondragleaveDelegate != null) m_ondragleaveDelegate(a);
        }

        /// <summary>
        /// Worked case: with m_ondropDelegate set to a delegate that returns false, ondrop returns
        /// false. That is the same value as with no delegate, so the result alone does not tell the
        /// caller which case occurred.
        /// </summary>
        public bool ondrop(IHTMLEventObj a)
        {
            return ((m_ondropDelegate != null) && m_ondropDelegate(a));
        }

        /// <summary>
        /// In the clipboard group, both the before handlers and the action handlers return bool:
        /// onbeforecut, oncut, onbeforecopy, oncopy, onbeforepaste and onpaste. Each one forwards
        /// its own delegate's answer.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a)
        {
            return ((m_onbeforecutDelegate != null) && m_onbeforecutDelegate(a));
        }

        public bool oncut(IHTMLEventObj a)
        {
            return ((m_oncutDelegate != null) && m_oncutDelegate(a));
        }

        public bool onbeforecopy(IHTMLEventObj a)
        {
            return ((m_onbeforecopyDelegate != null) && m_onbeforecopyDelegate(a));
        }

        public bool oncopy(IHTMLEventObj a)
        {
            return ((m_oncopyDelegate != null) && m_oncopyDelegate(a));
        }

        public bool onbeforepaste(IHTMLEventObj a)
        {
            return ((m_onbeforepasteDelegate != null) && m_onbeforepasteDelegate(a));
        }

        public bool onpaste(IHTMLEventObj a)
        {
            return ((m_onpasteDelegate != null) && m_onpasteDelegate(a));
        }

        /// <summary>
        /// oncontextmenu returns the delegate's bool, or false when m_oncontextmenuDelegate is
        /// null.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            return ((m_oncontextmenuDelegate != null) && m_oncontextmenuDelegate(a));
        }

        /// <summary>
        /// The row and cell change handlers, onrowsdelete, onrowsinserted and oncellchange, are
        /// void. Delegates assigned to them cannot hand a value back through these methods.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (m_onrowsdeleteDelegate != null) m_onrowsdeleteDelegate(a);
        }

        public void onrowsinserted(IHTMLEventObj a)
        {
            if (m_onrowsinsertedDelegate != null) m_onrowsinsertedDelegate(a);
        }

        public void oncellchange(IHTMLEventObj a)
        {
            if (m_oncellchangeDelegate != null) m_oncellchangeDelegate(a);
        }

        public void onreadystatechange(IHTMLEventObj a)
        {
            if (m_onreadystatechangeDelegate != null) m_onreadystatechangeDelegate(a);
        }

        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (m_onlayoutcompleteDelegate != null) m_onlayoutcompleteDelegate(a);
        }

        public void onpage(IHTMLEventObj a)
        {
            if (m_onpageDelegate != null) m_onpageDelegate(a);
        }

        public void onmouseenter(IHTMLEventObj a)
        {
            if (m_onmouseenterDelegate != null) m_onmouseenterDelegate(a);
        }

        public void onmouseleave(IHTMLEventObj a)
        {
            if (m_onmouseleaveDelegate != null) m_onmouseleaveDelegate(a);
        }

        /// <summary>
        /// onactivate and ondeactivate are void, while onbeforedeactivate and onbeforeactivate
        /// below return bool. Only the before stages pass an answer back.
        /// </summary>
        public void onactivate(IHTMLEventObj a)
        {
            if (m_onactivateDelegate != null) m_onactivateDelegate(a);
        }

        public void ondeactivate(IHTMLEventObj a)
        {
            if (m_ondeactivateDelegate != null) m_ondeactivateDelegate(a);
        }

        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            return ((m_onbeforedeactivateDelegate != null) && m_onbeforedeactivateDelegate(a));
        }

        public bool onbeforeactivate(IHTMLEventObj a)
        {
            return ((m_onbeforeactivateDelegate != null) && m_onbeforeactivateDelegate(a));
        }

        public void onfocusin(IHTMLEventObj a)
        {
            if (m_onfocusinDelegate != null) m_onfocusinDelegate(a);
        }

        public void onfocusout(IHTMLEventObj a)
        {
            if (m_onfocusoutDelegate != null) m_onfocusoutDelegate(a);
        }

        public void onmove(IHTMLEventObj a)
        {
            if (m_onmoveDelegate != null) m_onmoveDelegate(a);
        }

        /// <summary>
        /// oncontrolselect returns the delegate's bool, or false without a delegate.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a)
        {
            return ((m_oncontrolselectDelegate != null) && m_oncontrolselectDelegate(a));
        }

        /// <summary>
        /// onmovestart and onresizestart return bool, while onmoveend and onresizeend are void.
        /// onmove, above, is void as well.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a)
        {
            return ((m_onmovestartDelegate != null) && m_onmovestartDelegate(a));
        }

        public void onmoveend(IHTMLEventObj a)
        {
            if (m_onmoveendDelegate != null) m_onmoveendDelegate(a);
        }

        public bool onresizestart(IHTMLEventObj a)
        {
            return ((m_onresizestartDelegate != null) && m_onresizestartDelegate(a));
        }

        public void onresizeend(IHTMLEventObj a)
        {
            if (m_onresizeendDelegate != null) m_onresizeendDelegate(a);
        }

        /// <summary>
        /// onmousewheel is the only bool handler among the mouse handlers shown here. onmousedown,
        /// onmouseup, onmousemove, onmouseover, onmouseout, onmouseenter and onmouseleave are all
        /// void.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            return ((m_onmousewheelDelegate != null) && m_onmousewheelDelegate(a));
        }

        /// <summary>
        /// Being internal, this constructor can be called only from inside the same assembly. After
        /// its body runs, m_dwCookie is 0 and each delegate field assigned below is null. Every
        /// handler method above therefore takes its no-delegate path: bool handlers return false
        /// and void handlers return without calling anything.
        /// </summary>
        internal HTMLControlElementEvents2_SinkHelper()
        {
            // None of the handler methods read m_dwCookie. Only its starting value of zero is set
            // here.
            m_dwCookie = 0;
            // The fields are cleared in the same order as the handler methods above, from onhelp
            // through onmousewheel. That order makes it straightforward to confirm that each
            // handler's field starts out null.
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
            // Each field is independent. Clearing m_ondragDelegate leaves, for example, the
            // m_ondragenterDelegate and m_ondropDelegate fields to be cleared on their own lines.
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
            // This is the last field cleared. Any handler whose field is left unassigned here
            // would depend on that field's starting value rather than being reset to null by this
            // constructor.
            m_onmousewheelDelegate = null;
        }

    }
}
