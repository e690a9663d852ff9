/*
 * Routes event callbacks to delegates: each handler method takes an IHTMLEventObj, checks its own
 * delegate field, and, if that field is set, calls the delegate with the same argument. Handlers
 * declared as bool hand the delegate's result straight back to their caller and return false when
 * no delegate is set, while void handlers simply do nothing in that case. The internal constructor
 * sets m_dwCookie to 0 and each delegate field to null, so a fresh instance answers every bool
 * handler with false and ignores every void one until a delegate is assigned. The attributes stop
 * a class interface from being generated for COM and mark the type hidden in type libraries.
 */
namespace mshtml
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLStyleElementEvents2_SinkHelper
    {
        /// <summary>
        /// The first bool-returning handler: the caller gets exactly the delegate's result, or
        /// false when the field is null. For example, onhelp on a new instance returns false and
        /// never reads a.
        /// </summary>
        public bool onhelp(IHTMLEventObj a)
        {
            // Testing for null first means an unassigned handler returns normally instead of
            // throwing when the event arrives.
            if (this.m_onhelpDelegate != null)
            {
                // The argument is passed through unchanged, so the delegate sees the same event
                // object the caller supplied.
                return this.m_onhelpDelegate(a);
            }
            // False is the fixed answer for an unset delegate; the handler adds no logic of its
            // own on top of the delegate.
            return false;
        }

        /// <summary>
        /// Same shape as onhelp: with a delegate that returns true, onclick returns true; with
        /// none, false.
        /// </summary>
        public bool onclick(IHTMLEventObj a)
        {
            if (this.m_onclickDelegate != null)
            {
                return this.m_onclickDelegate(a);
            }
            return false;
        }

        public bool ondblclick(IHTMLEventObj a)
        {
            if (this.m_ondblclickDelegate != null)
            {
                return this.m_ondblclickDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// onkeypress is bool, but the two key handlers after it are void, so only this one of the
        /// three can pass a result back.
        /// </summary>
        public bool onkeypress(IHTMLEventObj a)
        {
            if (this.m_onkeypressDelegate != null)
            {
                return this.m_onkeypressDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// Void handlers give nothing back: with a delegate set, the call runs it and discards
        /// nothing, and with none set, the call returns with no effect.
        /// </summary>
        public void onkeydown(IHTMLEventObj a)
        {
            if (this.m_onkeydownDelegate != null)
            {
                this.m_onkeydownDelegate(a);
            }
        }

        public void onkeyup(IHTMLEventObj a)
        {
            if (this.m_onkeyupDelegate != null)
            {
                this.m_onkeyupDelegate(a);
            }
        }

        /// <summary>
        /// The mouse movement handlers here, through onmouseup, all follow the void pattern, so
        /// none of them reports a value to the caller.
        /// </summary>
        public void onmouseout(IHTMLEventObj a)
        {
            if (this.m_onmouseoutDelegate != null)
            {
                this.m_onmouseoutDelegate(a);
            }
        }

        public void onmouseover(IHTMLEventObj a)
        {
            if (this.m_onmouseoverDelegate != null)
            {
                this.m_onmouseoverDelegate(a);
            }
        }

        public void onmousemove(IHTMLEventObj a)
        {
            if (this.m_onmousemoveDelegate != null)
            {
                this.m_onmousemoveDelegate(a);
            }
        }

        public void onmousedown(IHTMLEventObj a)
        {
            if (this.m_onmousedownDelegate != null)
            {
                this.m_onmousedownDelegate(a);
            }
        }

        public void onmouseup(IHTMLEventObj a)
        {
            if (this.m_onmouseupDelegate != null)
            {
                this.m_onmouseupDelegate(a);
            }
        }

        /// <summary>
        /// onselectstart switches back to the bool pattern; whatever the delegate returns is what
        /// the caller sees.
        /// </summary>
        public bool onselectstart(IHTMLEventObj a)
        {
            if (this.m_onselectstartDelegate != null)
            {
                return this.m_onselectstartDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// onfilterchange is void, so a delegate here can act on the event but cannot return a
        /// result through this handler.
        /// </summary>
        public void onfilterchange(IHTMLEventObj a)
        {
            if (this.m_onfilterchangeDelegate != null)
            {
                this.m_onfilterchangeDelegate(a);
            }
        }

        /// <summary>
        /// ondragstart returns the delegate's value, or false when no delegate has been assigned.
        /// </summary>
        public bool ondragstart(IHTMLEventObj a)
        {
            if (this.m_ondragstartDelegate != null)
            {
                return this.m_ondragstartDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// The update group mixes kinds: onbeforeupdate and onerrorupdate return bool, while
        /// onafterupdate is void and just invokes.
        /// </summary>
        public bool onbeforeupdate(IHTMLEventObj a)
        {
            if (this.m_onbeforeupdateDelegate != null)
            {
                return this.m_onbeforeupdateDelegate(a);
            }
            return false;
        }

        public void onafterupdate(IHTMLEventObj a)
        {
            if (this.m_onafterupdateDelegate != null)
            {
                this.m_onafterupdateDelegate(a);
            }
        }

        public bool onerrorupdate(IHTMLEventObj a)
        {
            if (this.m_onerrorupdateDelegate != null)
            {
                return this.m_onerrorupdateDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// onrowexit is bool; the neighbouring row and data set handlers that follow are void.
        /// </summary>
        public bool onrowexit(IHTMLEventObj a)
        {
            if (this.m_onrowexitDelegate != null)
            {
                return this.m_onrowexitDelegate(a);
            }
            return false;
        }

        public void onrowenter(IHTMLEventObj a)
        {
            if (this.m_onrowenterDelegate != null)
            {
                this.m_onrowenterDelegate(a);
            }
        }

        public void ondatasetchanged(IHTMLEventObj a)
        {
            if (this.m_ondatasetchangedDelegate != null)
            {
                this.m_ondatasetchangedDelegate(a);
            }
        }

        public void ondataavailable(IHTMLEventObj a)
        {
            if (this.m_ondataavailableDelegate != null)
            {
                this.m_ondataavailableDelegate(a);
            }
        }

        public void ondatasetcomplete(IHTMLEventObj a)
        {
            if (this.m_ondatasetcompleteDelegate != null)
            {
                this.m_ondatasetcompleteDelegate(a);
            }
        }

        public void onlosecapture(IHTMLEventObj a)
        {
            if (this.m_onlosecaptureDelegate != null)
            {
                this.m_onlosecaptureDelegate(a);
            }
        }

        /// <summary>
        /// onpropertychange only forwards; any detail about the change has to be read from a by the
        /// delegate itself.
        /// </summary>
        public void onpropertychange(IHTMLEventObj a)
        {
            if (this.m_onpropertychangeDelegate != null)
            {
                this.m_onpropertychangeDelegate(a);
            }
        }

        public void onscroll(IHTMLEventObj a)
        {
            if (this.m_onscrollDelegate != null)
            {
                this.m_onscrollDelegate(a);
            }
        }

        public void onfocus(IHTMLEventObj a)
        {
            if (this.m_onfocusDelegate != null)
            {
                this.m_onfocusDelegate(a);
            }
        }

        public void onblur(IHTMLEventObj a)
        {
            if (this.m_onblurDelegate != null)
            {
                this.m_onblurDelegate(a);
            }
        }

        public void onresize(IHTMLEventObj a)
        {
            if (this.m_onresizeDelegate != null)
            {
                this.m_onresizeDelegate(a);
            }
        }

        /// <summary>
        /// Among the drag handlers, ondrag, ondragenter, ondragover and ondrop return bool, while
        /// ondragend and ondragleave are void.
        /// </summary>
        public bool ondrag(IHTMLEventObj a)
        {
            if (this.m_ondragDelegate != null)
            {
                return this.m_ondragDelegate(a);
            }
            return false;
        }

        public void ondragend(IHTMLEventObj a)
        {
            if (this.m_ondragendDelegate != null)
            {
                this.m_ondragendDelegate(a);
            }
        }

        public bool ondragenter(IHTMLEventObj a)
        {
            if (this.m_ondragenterDelegate != null)
            {
                return this.m_ondragenterDelegate(a);
            }
            return false;
        }

        public bool ondragover(IHTMLEventObj a)
        {
            if (this.m_ondragoverDelegate != null)
            {
                return this.m_ondragoverDelegate(a);
            }
            return false;
        }

        public void ondragleave(IHTMLEventObj a)
        {
            if (this.m_ondragleaveDelegate != null)
            {
                this.m_ondragleaveDelegate(a);
            }
        }

        /// <summary>
        /// ondrop returns the delegate's result unchanged; with no delegate the caller gets false.
        /// </summary>
        public bool ondrop(IHTMLEventObj a)
        {
            if (this.m_ondropDelegate != null)
            {
                return this.m_ondropDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// The clipboard handlers from onbeforecut through onpaste are all bool, each returning its
        /// delegate's result or false.
        /// </summary>
        public bool onbeforecut(IHTMLEventObj a)
        {
            if (this.m_onbeforecutDelegate != null)
            {
                return this.m_onbeforecutDelegate(a);
            }
            return false;
        }

        public bool oncut(IHTMLEventObj a)
        {
            if (this.m_oncutDelegate != null)
            {
                return this.m_oncutDelegate(a);
            }
            return false;
        }

        public bool onbeforecopy(IHTMLEventObj a)
        {
            if (this.m_onbeforecopyDelegate != null)
            {
                return this.m_onbeforecopyDelegate(a);
            }
            return false;
        }

        public bool oncopy(IHTMLEventObj a)
        {
            if (this.m_oncopyDelegate != null)
            {
                return this.m_oncopyDelegate(a);
            }
            return false;
        }

        public bool onbeforepaste(IHTMLEventObj a)
        {
            if (this.m_onbeforepasteDelegate != null)
            {
                return this.m_onbeforepasteDelegate(a);
            }
            return false;
        }

        public bool onpaste(IHTMLEventObj a)
        {
            if (this.m_onpasteDelegate != null)
            {
                return this.m_onpasteDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// oncontextmenu follows the bool pattern: a set delegate decides the return value, an
        /// unset one yields false.
        /// </summary>
        public bool oncontextmenu(IHTMLEventObj a)
        {
            if (this.m_oncontextmenuDelegate != null)
            {
                return this.m_oncontextmenuDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// The row and cell change handlers are void, so they only notify the delegate and return
        /// nothing.
        /// </summary>
        public void onrowsdelete(IHTMLEventObj a)
        {
            if (this.m_onrowsdeleteDelegate != null)
            {
                this.m_onrowsdeleteDelegate(a);
            }
        }

        public void onrowsinserted(IHTMLEventObj a)
        {
            if (this.m_onrowsinsertedDelegate != null)
            {
                this.m_onrowsinsertedDelegate(a);
            }
        }

        public void oncellchange(IHTMLEventObj a)
        {
            if (this.m_oncellchangeDelegate != null)
            {
                this.m_oncellchangeDelegate(a);
            }
        }

        /// <summary>
        /// onreadystatechange passes a through and returns nothing, whether or not a delegate is
        /// set.
        /// </summary>
        public void onreadystatechange(IHTMLEventObj a)
        {
            if (this.m_onreadystatechangeDelegate != null)
            {
                this.m_onreadystatechangeDelegate(a);
            }
        }

        public void onlayoutcomplete(IHTMLEventObj a)
        {
            if (this.m_onlayoutcompleteDelegate != null)
            {
                this.m_onlayoutcompleteDelegate(a);
            }
        }

        public void onpage(IHTMLEventObj a)
        {
            if (this.m_onpageDelegate != null)
            {
                this.m_onpageDelegate(a);
            }
        }

        /// <summary>
        /// onmouseenter and onmouseleave are void, like the other mouse handlers above.
        /// </summary>
        public void onmouseenter(IHTMLEventObj a)
        {
            if (this.m_onmouseenterDelegate != null)
            {
                this.m_onmouseenterDelegate(a);
            }
        }

        public void onmouseleave(IHTMLEventObj a)
        {
            if (this.m_onmouseleaveDelegate != null)
            {
                this.m_onmouseleaveDelegate(a);
            }
        }

        public void onactivate(IHTMLEventObj a)
        {
            if (this.m_onactivateDelegate != null)
            {
                this.m_onactivateDelegate(a);
            }
        }

        public void ondeactivate(IHTMLEventObj a)
        {
            if (this.m_ondeactivateDelegate != null)
            {
                this.m_ondeactivateDelegate(a);
            }
        }

        /// <summary>
        /// Both before-activation handlers return bool, while onactivate and ondeactivate above are
        /// void.
        /// </summary>
        public bool onbeforedeactivate(IHTMLEventObj a)
        {
            if (this.m_onbeforedeactivateDelegate != null)
            {
                return this.m_onbeforedeactivateDelegate(a);
            }
            return false;
        }

        public bool onbeforeactivate(IHTMLEventObj a)
        {
            if (this.m_onbeforeactivateDelegate != null)
            {
                return this.m_onbeforeactivateDelegate(a);
            }
            return false;
        }

        public void onfocusin(IHTMLEventObj a)
        {
            if (this.m_onfocusinDelegate != null)
            {
                this.m_onfocusinDelegate(a);
            }
        }

        public void onfocusout(IHTMLEventObj a)
        {
            if (this.m_onfocusoutDelegate != null)
            {
                this.m_onfocusoutDelegate(a);
            }
        }

        /// <summary>
        /// onmove is void, but onmovestart below is bool, so only the start of a move can pass a
        /// value back.
        /// </summary>
        public void onmove(IHTMLEventObj a)
        {
            if (this.m_onmoveDelegate != null)
            {
                this.m_onmoveDelegate(a);
            }
        }

        public bool oncontrolselect(IHTMLEventObj a)
        {
            if (this.m_oncontrolselectDelegate != null)
            {
                return this.m_oncontrolselectDelegate(a);
            }
            return false;
        }

        public bool onmovestart(IHTMLEventObj a)
        {
            if (this.m_onmovestartDelegate != null)
            {
                return this.m_onmovestartDelegate(a);
            }
            return false;
        }

        public void onmoveend(IHTMLEventObj a)
        {
            if (this.m_onmoveendDelegate != null)
            {
                this.m_onmoveendDelegate(a);
            }
        }

        /// <summary>
        /// onresizestart returns the delegate's result; onresizeend after it is void.
        /// </summary>
        public bool onresizestart(IHTMLEventObj a)
        {
            if (this.m_onresizestartDelegate != null)
            {
                return this.m_onresizestartDelegate(a);
            }
            return false;
        }

        public void onresizeend(IHTMLEventObj a)
        {
            if (this.m_onresizeendDelegate != null)
            {
                this.m_onresizeendDelegate(a);
            }
        }

        /// <summary>
        /// onmousewheel is the one mouse handler here that returns bool; with no delegate it
        /// returns false.
        /// </summary>
        public bool onmousewheel(IHTMLEventObj a)
        {
            if (this.m_onmousewheelDelegate != null)
            {
                return this.m_onmousewheelDelegate(a);
            }
            return false;
        }

        /// <summary>
        /// onload and onerror close the list and are both void, forwarding a only when their field
        /// is set.
        /// </summary>
        public void onload(IHTMLEventObj a)
        {
            if (this.m_onloadDelegate != null)
            {
                this.m_onloadDelegate(a);
            }
        }

        public void onerror(IHTMLEventObj a)
        {
            if (this.m_onerrorDelegate != null)
            {
                this.m_onerrorDelegate(a);
            }
        }

        /// <summary>
        /// Internal, so only code in the same assembly can create an instance; it leaves every
        /// handler in its no-delegate state.
        /// </summary>
        internal HTMLStyleElementEvents2_SinkHelper()
        {
            // m_dwCookie starts at 0; none of the handler methods above read or change it.
            this.m_dwCookie = 0;
            // Each delegate field is set to null explicitly, which matches the default for
            // reference fields and lists every handler's starting state in one place.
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
            this.m_onmousewheelDelegate = null;
            this.m_onloadDelegate = null;
            // After this last assignment no handler has a delegate, so bool handlers return false
            // and void handlers do nothing until a field is assigned.
            this.m_onerrorDelegate = null;
        }
    }
}
