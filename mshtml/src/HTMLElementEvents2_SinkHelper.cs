/*
 * Receives element events through the HTMLElementEvents2 interface and passes each one to a
 * delegate kept in a matching field, so handlers can be attached event by event instead of
 * implementing the whole interface. Every method follows one pattern: it checks its own delegate
 * field for null and, if one is set, invokes it with the incoming IHTMLEventObj. Methods declared
 * bool pass the delegate's result back and return false when no delegate is present; void methods
 * do nothing in that case. The internal constructor zeroes the cookie and nulls the delegate
 * fields, so a new instance ignores events until fields are assigned. The class attributes hide
 * the type in the type library and suppress an automatically generated class interface, so COM
 * sees only the event interface it implements.
 */
namespace mshtml {
    using System.Runtime.InteropServices;
    
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed partial class HTMLElementEvents2_SinkHelper : HTMLElementEvents2 {
        
        /// <summary>
        /// Every bool-returning method has this shape: it invokes the delegate stored for this one
        /// event and hands its answer back unchanged. Any exception the delegate throws propagates
        /// out of this method to whoever raised the event.
        /// </summary>
        public bool onhelp(IHTMLEventObj a) {
            if ((this.m_onhelpDelegate != null)) {
                return this.m_onhelpDelegate(a);
            }
            else {
                // With no delegate attached the method still owes a return value, so it reports
                // false; for example, onhelp raised on a freshly constructed instance returns
                // false without reading the event object at all.
                return false;
            }
        }
        
        /// <summary>
        /// Each event reads only its own field, so assigning a click delegate leaves help,
        /// double-click and key-press handling exactly as they were.
        /// </summary>
        public bool onclick(IHTMLEventObj a) {
            if ((this.m_onclickDelegate != null)) {
                return this.m_onclickDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool ondblclick(IHTMLEventObj a) {
            if ((this.m_ondblclickDelegate != null)) {
                return this.m_ondblclickDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Key press returns a bool, whereas key down and key up below are void; the signatures
        /// come from HTMLElementEvents2, so the two kinds of handler cannot be swapped between
        /// these fields without matching the return type.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a) {
            if ((this.m_onkeypressDelegate != null)) {
                return this.m_onkeypressDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Void methods have no else branch: when the field is null the event is dropped silently
        /// and nothing goes back to the caller.
        /// </summary>
        public void onkeydown(IHTMLEventObj a) {
            if ((this.m_onkeydownDelegate != null)) {
                this.m_onkeydownDelegate(a);
            }
        }
        
        public void onkeyup(IHTMLEventObj a) {
            if ((this.m_onkeyupDelegate != null)) {
                this.m_onkeyupDelegate(a);
            }
        }
        
        public void onmouseout(IHTMLEventObj a) {
            if ((this.m_onmouseoutDelegate != null)) {
                this.m_onmouseoutDelegate(a);
            }
        }
        
        /// <summary>
        /// Mouse over and mouse out live in separate fields, so handling one says nothing about
        /// whether the other is handled.
        /// </summary>
        public void onmouseover(IHTMLEventObj a) {
            if ((this.m_onmouseoverDelegate != null)) {
                this.m_onmouseoverDelegate(a);
            }
        }
        
        /// <summary>
        /// The field is read anew on every call, so a delegate assigned or cleared between two
        /// mouse moves takes effect from the next move onward.
        /// </summary>
        public void onmousemove(IHTMLEventObj a) {
            if ((this.m_onmousemoveDelegate != null)) {
                this.m_onmousemoveDelegate(a);
            }
        }
        
        public void onmousedown(IHTMLEventObj a) {
            if ((this.m_onmousedownDelegate != null)) {
                this.m_onmousedownDelegate(a);
            }
        }
        
        public void onmouseup(IHTMLEventObj a) {
            if ((this.m_onmouseupDelegate != null)) {
                this.m_onmouseupDelegate(a);
            }
        }
        
        /// <summary>
        /// Select start is one of the events whose delegate result is returned to the raiser;
        /// without a delegate the answer is false.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a) {
            if ((this.m_onselectstartDelegate != null)) {
                return this.m_onselectstartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onfilterchange(IHTMLEventObj a) {
            if ((this.m_onfilterchangeDelegate != null)) {
                this.m_onfilterchangeDelegate(a);
            }
        }
        
        /// <summary>
        /// Drag start returns the delegate's bool, while the related drag, enter, over and drop
        /// methods further down each consult their own separate fields.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a) {
            if ((this.m_ondragstartDelegate != null)) {
                return this.m_ondragstartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Of the update events, before-update and error-update return a bool, but after-update
        /// between them is void, so only the first and last can send a result back.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a) {
            if ((this.m_onbeforeupdateDelegate != null)) {
                return this.m_onbeforeupdateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onafterupdate(IHTMLEventObj a) {
            if ((this.m_onafterupdateDelegate != null)) {
                this.m_onafterupdateDelegate(a);
            }
        }
        
        public bool onerrorupdate(IHTMLEventObj a) {
            if ((this.m_onerrorupdateDelegate != null)) {
                return this.m_onerrorupdateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Row exit returns a bool, while row enter just below is void; a handler on row enter
        /// cannot send any answer back to the raiser.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a) {
            if ((this.m_onrowexitDelegate != null)) {
                return this.m_onrowexitDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onrowenter(IHTMLEventObj a) {
            if ((this.m_onrowenterDelegate != null)) {
                this.m_onrowenterDelegate(a);
            }
        }
        
        /// <summary>
        /// The three data-set events (changed, available, complete) are independent void
        /// dispatches, and one being set has no bearing on the others.
        /// </summary>
        public void ondatasetchanged(IHTMLEventObj a) {
            if ((this.m_ondatasetchangedDelegate != null)) {
                this.m_ondatasetchangedDelegate(a);
            }
        }
        
        public void ondataavailable(IHTMLEventObj a) {
            if ((this.m_ondataavailableDelegate != null)) {
                this.m_ondataavailableDelegate(a);
            }
        }
        
        public void ondatasetcomplete(IHTMLEventObj a) {
            if ((this.m_ondatasetcompleteDelegate != null)) {
                this.m_ondatasetcompleteDelegate(a);
            }
        }
        
        public void onlosecapture(IHTMLEventObj a) {
            if ((this.m_onlosecaptureDelegate != null)) {
                this.m_onlosecaptureDelegate(a);
            }
        }
        
        /// <summary>
        /// Property change is void; with no delegate assigned the call returns immediately and the
        /// event object is not inspected.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a) {
            if ((this.m_onpropertychangeDelegate != null)) {
                this.m_onpropertychangeDelegate(a);
            }
        }
        
        public void onscroll(IHTMLEventObj a) {
            if ((this.m_onscrollDelegate != null)) {
                this.m_onscrollDelegate(a);
            }
        }
        
        public void onfocus(IHTMLEventObj a) {
            if ((this.m_onfocusDelegate != null)) {
                this.m_onfocusDelegate(a);
            }
        }
        
        public void onblur(IHTMLEventObj a) {
            if ((this.m_onblurDelegate != null)) {
                this.m_onblurDelegate(a);
            }
        }
        
        public void onresize(IHTMLEventObj a) {
            if ((this.m_onresizeDelegate != null)) {
                this.m_onresizeDelegate(a);
            }
        }
        
        /// <summary>
        /// In the drag sequence, drag, drag enter, drag over and drop return bool values, while
        /// drag end and drag leave are void and return nothing.
        /// </summary>
        public bool ondrag(IHTMLEventObj a) {
            if ((this.m_ondragDelegate != null)) {
                return this.m_ondragDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void ondragend(IHTMLEventObj a) {
            if ((this.m_ondragendDelegate != null)) {
                this.m_ondragendDelegate(a);
            }
        }
        
        public bool ondragenter(IHTMLEventObj a) {
            if ((this.m_ondragenterDelegate != null)) {
                return this.m_ondragenterDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool ondragover(IHTMLEventObj a) {
            if ((this.m_ondragoverDelegate != null)) {
                return this.m_ondragoverDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void ondragleave(IHTMLEventObj a) {
            if ((this.m_ondragleaveDelegate != null)) {
                this.m_ondragleaveDelegate(a);
            }
        }
        
        public bool ondrop(IHTMLEventObj a) {
            if ((this.m_ondropDelegate != null)) {
                return this.m_ondropDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Cut, copy and paste each have a before event and a main event in separate fields, so a
        /// before-cut delegate does not run for the cut itself.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a) {
            if ((this.m_onbeforecutDelegate != null)) {
                return this.m_onbeforecutDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool oncut(IHTMLEventObj a) {
            if ((this.m_oncutDelegate != null)) {
                return this.m_oncutDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforecopy(IHTMLEventObj a) {
            if ((this.m_onbeforecopyDelegate != null)) {
                return this.m_onbeforecopyDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool oncopy(IHTMLEventObj a) {
            if ((this.m_oncopyDelegate != null)) {
                return this.m_oncopyDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforepaste(IHTMLEventObj a) {
            if ((this.m_onbeforepasteDelegate != null)) {
                return this.m_onbeforepasteDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onpaste(IHTMLEventObj a) {
            if ((this.m_onpasteDelegate != null)) {
                return this.m_onpasteDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Context menu follows the bool pattern: false when unset, otherwise whatever the delegate
        /// returns.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a) {
            if ((this.m_oncontextmenuDelegate != null)) {
                return this.m_oncontextmenuDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Rows deleted, rows inserted and cell change are void dispatches that do nothing when
        /// their field is null.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a) {
            if ((this.m_onrowsdeleteDelegate != null)) {
                this.m_onrowsdeleteDelegate(a);
            }
        }
        
        public void onrowsinserted(IHTMLEventObj a) {
            if ((this.m_onrowsinsertedDelegate != null)) {
                this.m_onrowsinsertedDelegate(a);
            }
        }
        
        public void oncellchange(IHTMLEventObj a) {
            if ((this.m_oncellchangeDelegate != null)) {
                this.m_oncellchangeDelegate(a);
            }
        }
        
        public void onreadystatechange(IHTMLEventObj a) {
            if ((this.m_onreadystatechangeDelegate != null)) {
                this.m_onreadystatechangeDelegate(a);
            }
        }
        
        public void onlayoutcomplete(IHTMLEventObj a) {
            if ((this.m_onlayoutcompleteDelegate != null)) {
                this.m_onlayoutcompleteDelegate(a);
            }
        }
        
        /// <summary>
        /// Page, like the layout-complete and ready-state events above it, is void, so its delegate
        /// is called only for its effect.
        /// </summary>
        public void onpage(IHTMLEventObj a) {
            if ((this.m_onpageDelegate != null)) {
                this.m_onpageDelegate(a);
            }
        }
        
        public void onmouseenter(IHTMLEventObj a) {
            if ((this.m_onmouseenterDelegate != null)) {
                this.m_onmouseenterDelegate(a);
            }
        }
        
        public void onmouseleave(IHTMLEventObj a) {
            if ((this.m_onmouseleaveDelegate != null)) {
                this.m_onmouseleaveDelegate(a);
            }
        }
        
        public void onactivate(IHTMLEventObj a) {
            if ((this.m_onactivateDelegate != null)) {
                this.m_onactivateDelegate(a);
            }
        }
        
        public void ondeactivate(IHTMLEventObj a) {
            if ((this.m_ondeactivateDelegate != null)) {
                this.m_ondeactivateDelegate(a);
            }
        }
        
        /// <summary>
        /// Before-deactivate and before-activate return bool, whereas the plain activate and
        /// deactivate events above are void.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a) {
            if ((this.m_onbeforedeactivateDelegate != null)) {
                return this.m_onbeforedeactivateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public bool onbeforeactivate(IHTMLEventObj a) {
            if ((this.m_onbeforeactivateDelegate != null)) {
                return this.m_onbeforeactivateDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Focus in and focus out are separate from the focus and blur events above; each of the
        /// four consults only its own field.
        /// </summary>
        public void onfocusin(IHTMLEventObj a) {
            if ((this.m_onfocusinDelegate != null)) {
                this.m_onfocusinDelegate(a);
            }
        }
        
        public void onfocusout(IHTMLEventObj a) {
            if ((this.m_onfocusoutDelegate != null)) {
                this.m_onfocusoutDelegate(a);
            }
        }
        
        public void onmove(IHTMLEventObj a) {
            if ((this.m_onmoveDelegate != null)) {
                this.m_onmoveDelegate(a);
            }
        }
        
        /// <summary>
        /// Control select returns the delegate's result or false when no delegate is set.
        /// </summary>
        public bool oncontrolselect(IHTMLEventObj a) {
            if ((this.m_oncontrolselectDelegate != null)) {
                return this.m_oncontrolselectDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Move start returns a bool, while move and move end around it are void.
        /// </summary>
        public bool onmovestart(IHTMLEventObj a) {
            if ((this.m_onmovestartDelegate != null)) {
                return this.m_onmovestartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onmoveend(IHTMLEventObj a) {
            if ((this.m_onmoveendDelegate != null)) {
                this.m_onmoveendDelegate(a);
            }
        }
        
        /// <summary>
        /// Resize start returns a bool, whereas resize end below and resize further up are void.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a) {
            if ((this.m_onresizestartDelegate != null)) {
                return this.m_onresizestartDelegate(a);
            }
            else {
                return false;
            }
        }
        
        public void onresizeend(IHTMLEventObj a) {
            if ((this.m_onresizeendDelegate != null)) {
                this.m_onresizeendDelegate(a);
            }
        }
        
        /// <summary>
        /// Mouse wheel is the final bool dispatch; like the others it returns false with no
        /// delegate set.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a) {
            if ((this.m_onmousewheelDelegate != null)) {
                return this.m_onmousewheelDelegate(a);
            }
            else {
                return false;
            }
        }
        
        /// <summary>
        /// Only code in the same assembly can construct this helper, because the constructor is
        /// internal.
        /// </summary>
        internal HTMLElementEvents2_SinkHelper() {
            // The cookie starts at zero; nothing in this class reads or changes it after
            // construction.
            this.m_dwCookie = 0;
            // Nulling each delegate field makes every dispatch method take its fallback path: bool
            // methods return false and void methods return at once, until a delegate is assigned.
            this.m_onhelpDelegate = null;
            this.m_onclickDelegate = null;
            this.m_ondblclickDelegate = null;
            this.m_onkeypressDelegate = null;
            this.m_onkeydownDelegate = null;
            this.m_onkeyupDelegate = null;
            this.m_onmouseoutDelegate = null;
            this.m_onmouseoverDelegate = null;
            this.m_onmousemoveDelegate = null;
            this.m_onmousedownDelegate = null;
            this.m_onmouseupDelegate = null;
            this.m_onselectstartDelegate = null;
            this.m_onfilterchangeDelegate = null;
            this.m_ondragstartDelegate = null;
            this.m_onbeforeupdateDelegate = null;
            this.m_onafterupdateDelegate = null;
            this.m_onerrorupdateDelegate = null;
            this.m_onrowexitDelegate = null;
            this.m_onrowenterDelegate = null;
            this.m_ondatasetchangedDelegate = null;
            this.m_ondataavailableDelegate = null;
            this.m_ondatasetcompleteDelegate = null;
            this.m_onlosecaptureDelegate = null;
            this.m_onpropertychangeDelegate = null;
            this.m_onscrollDelegate = null;
            this.m_onfocusDelegate = null;
            this.m_onblurDelegate = null;
            this.m_onresizeDelegate = null;
            this.m_ondragDelegate = null;
            this.m_ondragendDelegate = null;
            this.m_ondragenterDelegate = null;
            this.m_ondragoverDelegate = null;
            this.m_ondragleaveDelegate = null;
            this.m_ondropDelegate = null;
            this.m_onbeforecutDelegate = null;
            this.m_oncutDelegate = null;
            this.m_onbeforecopyDelegate = null;
            this.m_oncopyDelegate = null;
            this.m_onbeforepasteDelegate = null;
            this.m_onpasteDelegate = null;
            this.m_oncontextmenuDelegate = null;
            this.m_onrowsdeleteDelegate = null;
            this.m_onrowsinsertedDelegate = null;
            this.m_oncellchangeDelegate = null;
            this.m_onreadystatechangeDelegate = null;
            this.m_onlayoutcompleteDelegate = null;
            this.m_onpageDelegate = null;
            this.m_onmouseenterDelegate = null;
            this.m_onmouseleaveDelegate = null;
            this.m_onactivateDelegate = null;
            this.m_ondeactivateDelegate = null;
            this.m_onbeforedeactivateDelegate = null;
            this.m_onbeforeactivateDelegate = null;
            this.m_onfocusinDelegate = null;
            this.m_onfocusoutDelegate = null;
            this.m_onmoveDelegate = null;
            this.m_oncontrolselectDelegate = null;
            this.m_onmovestartDelegate = null;
            this.m_onmoveendDelegate = null;
            this.m_onresizestartDelegate = null;
            this.m_onresizeendDelegate = null;
            // The mouse-wheel field is cleared last, so once the constructor returns every
            // delegate field it lists is null.
            this.m_onmousewheelDelegate = null;
        }
    }
}
