/*
 * Forwards each event of a button element to an optional delegate stored in a matching field of
 * the sealed helper class. Every public method reads only its own field: if the field is null, a
 * method with a bool result returns false and a void method does nothing. Otherwise the delegate
 * is invoked, and a bool method passes its result straight back. The internal constructor sets
 * m_dwCookie to zero and clears every delegate field, so a new helper forwards nothing until a
 * delegate is assigned. No method depends on another, so events may arrive in any order and repeat
 * freely.
 */
namespace mshtml
{

    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed partial class HTMLButtonElementEvents_SinkHelper
    {

        /// <summary>
        /// Methods with a bool result share one shape: a null delegate yields false, and a set
        /// delegate's value is returned unchanged. For example, with a handler that returns true
        /// onhelp returns true, and with no handler it returns false.
        /// </summary>
        public bool onhelp()
        {
            // The null test must come first, because invoking a null delegate throws
            // NullReferenceException instead of giving the default false.
            if ((this.m_onhelpDelegate == null))
            {
                return false;
            }
            // No exception handling surrounds the call, so anything the handler throws reaches the
            // caller of onhelp.
            return m_onhelpDelegate();
        }

        /// <summary>
        /// With no handler a click reports false, so the caller cannot tell an absent handler from
        /// one that returned false.
        /// </summary>
        public bool onclick()
        {
            if ((this.m_onclickDelegate == null))
            {
                return false;
            }
            return m_onclickDelegate();
        }

        /// <summary>
        /// A double click is forwarded only to its own delegate; nothing here also runs the click
        /// handler, so any pairing of the two depends on how the caller orders its calls.
        /// </summary>
        public bool ondblclick()
        {
            if ((this.m_ondblclickDelegate == null))
            {
                return false;
            }
            return m_ondblclickDelegate();
        }

        /// <summary>
        /// Of the four key methods, only onkeypress returns a bool; onkeydown and onkeyup give the
        /// caller no answer back.
        /// </summary>
        public bool onkeypress()
        {
            if ((this.m_onkeypressDelegate == null))
            {
                return false;
            }
            return m_onkeypressDelegate();
        }

        /// <summary>
        /// Void methods reverse the test: the delegate runs only when set, and with no handler the
        /// call returns having done nothing, since there is no result to fall back on.
        /// </summary>
        public void onkeydown()
        {
            if ((this.m_onkeydownDelegate != null))
            {
                // The delegate's return value, if its type has one, is discarded because this
                // method is void.
                this.m_onkeydownDelegate();
            }
        }

        public void onkeyup()
        {
            if ((this.m_onkeyupDelegate != null))
            {
                this.m_onkeyupDelegate();
            }
        }

        /// <summary>
        /// onmouseout and onmouseover read separate fields, so a handler set for one never fires
        /// for the other.
        /// </summary>
        public void onmouseout()
        {
            if ((this.m_onmouseoutDelegate != null))
            {
                this.m_onmouseoutDelegate();
            }
        }

        public void onmouseover()
        {
            if ((this.m_onmouseoverDelegate != null))
            {
                this.m_onmouseoverDelegate();
            }
        }

        /// <summary>
        /// onmousemove, onmousedown and onmouseup follow the same void shape, each running only its
        /// own handler.
        /// </summary>
        public void onmousemove()
        {
            if ((this.m_onmousemoveDelegate != null))
            {
                this.m_onmousemoveDelegate();
            }
        }

        public void onmousedown()
        {
            if ((this.m_onmousedownDelegate != null))
            {
                this.m_onmousedownDelegate();
            }
        }

        public void onmouseup()
        {
            if ((this.m_onmouseupDelegate != null))
            {
                this.m_onmouseupDelegate();
            }
        }

        /// <summary>
        /// Returns the handler's answer directly, or false when no handler is set.
        /// </summary>
        public bool onselectstart()
        {
            if ((this.m_onselectstartDelegate == null))
            {
                return false;
            }
            return m_onselectstartDelegate();
        }

        /// <summary>
        /// Void, so a filter change runs its handler when one is present and otherwise has no
        /// effect.
        /// </summary>
        public void onfilterchange()
        {
            if ((this.m_onfilterchangeDelegate != null))
            {
                this.m_onfilterchangeDelegate();
            }
        }

        /// <summary>
        /// Among the drag methods, ondragstart, ondrag, ondragenter, ondragover and ondrop return a
        /// bool, while ondragend and ondragleave are void and report nothing.
        /// </summary>
        public bool ondragstart()
        {
            if ((this.m_ondragstartDelegate == null))
            {
                return false;
            }
            return m_ondragstartDelegate();
        }

        /// <summary>
        /// onbeforeupdate and onerrorupdate return a bool, while onafterupdate between them is
        /// void.
        /// </summary>
        public bool onbeforeupdate()
        {
            if ((this.m_onbeforeupdateDelegate == null))
            {
                return false;
            }
            return m_onbeforeupdateDelegate();
        }

        public void onafterupdate()
        {
            if ((this.m_onafterupdateDelegate != null))
            {
                this.m_onafterupdateDelegate();
            }
        }

        public bool onerrorupdate()
        {
            if ((this.m_onerrorupdateDelegate == null))
            {
                return false;
            }
            return m_onerrorupdateDelegate();
        }

        /// <summary>
        /// onrowexit returns a bool, but its partner onrowenter is void.
        /// </summary>
        public bool onrowexit()
        {
            if ((this.m_onrowexitDelegate == null))
            {
                return false;
            }
            return m_onrowexitDelegate();
        }

        public void onrowenter()
        {
            if ((this.m_onrowenterDelegate != null))
            {
                this.m_onrowenterDelegate();
            }
        }

        /// <summary>
        /// ondatasetchanged, ondataavailable and ondatasetcomplete are all void, so each one only
        /// runs its handler when one has been set.
        /// </summary>
        public void ondatasetchanged()
        {
            if ((this.m_ondatasetchangedDelegate != null))
            {
                this.m_ondatasetchangedDelegate();
            }
        }

        public void ondataavailable()
        {
            if ((this.m_ondataavailableDelegate != null))
            {
                this.m_ondataavailableDelegate();
            }
        }

        public void ondatasetcomplete()
        {
            if ((this.m_ondatasetcompleteDelegate != null))
            {
                this.m_ondatasetcompleteDelegate();
            }
        }

        /// <summary>
        /// Void; if no delegate is assigned, losing capture produces no call at all.
        /// </summary>
        public void onlosecapture()
        {
            if ((this.m_onlosecaptureDelegate != null))
            {
                this.m_onlosecaptureDelegate();
            }
        }

        /// <summary>
        /// No details of the changed property reach the delegate, because the delegate is invoked
        /// with no arguments.
        /// </summary>
        public void onpropertychange()
        {
            if ((this.m_onpropertychangeDelegate != null))
            {
                this.m_onpropertychangeDelegate();
            }
        }

        public void onscroll()
        {
            if ((this.m_onscrollDelegate != null))
            {
                this.m_onscrollDelegate();
            }
        }

        /// <summary>
        /// onfocus and onblur each invoke only their own field, so setting one leaves the other at
        /// its no-op default.
        /// </summary>
        public void onfocus()
        {
            if ((this.m_onfocusDelegate != null))
            {
                this.m_onfocusDelegate();
            }
        }

        public void onblur()
        {
            if ((this.m_onblurDelegate != null))
            {
                this.m_onblurDelegate();
            }
        }

        public void onresize()
        {
            if ((this.m_onresizeDelegate != null))
            {
                this.m_onresizeDelegate();
            }
        }

        /// <summary>
        /// ondrag uses the bool shape, so with no handler every drag notification answers false.
        /// </summary>
        public bool ondrag()
        {
            if ((this.m_ondragDelegate == null))
            {
                return false;
            }
            return m_ondragDelegate();
        }

        public void ondragend()
        {
            if ((this.m_ondragendDelegate != null))
            {
                this.m_ondragendDelegate();
            }
        }

        public bool ondragenter()
        {
            if ((this.m_ondragenterDelegate == null))
            {
                return false;
            }
            return m_ondragenterDelegate();
        }

        public bool ondragover()
        {
            if ((this.m_ondragoverDelegate == null))
            {
                return false;
            }
            return m_ondragoverDelegate();
        }

        public void ondragleave()
        {
            if ((this.m_ondragleaveDelegate != null))
            {
                this.m_ondragleaveDelegate();
            }
        }

        public bool ondrop()
        {
            if ((this.m_ondropDelegate == null))
            {
                return false;
            }
            return m_ondropDelegate();
        }

        /// <summary>
        /// Each clipboard step, from onbeforecut through onpaste, uses the bool shape, so with no
        /// handlers set all six return false.
        /// </summary>
        public bool onbeforecut()
        {
            if ((this.m_onbeforecutDelegate == null))
            {
                return false;
            }
            return m_onbeforecutDelegate();
        }

        public bool oncut()
        {
            if ((this.m_oncutDelegate == null))
            {
                return false;
            }
            return m_oncutDelegate();
        }

        public bool onbeforecopy()
        {
            if ((this.m_onbeforecopyDelegate == null))
            {
                return false;
            }
            return m_onbeforecopyDelegate();
        }

        public bool oncopy()
        {
            if ((this.m_oncopyDelegate == null))
            {
                return false;
            }
            return m_oncopyDelegate();
        }

        public bool onbeforepaste()
        {
            if ((this.m_onbeforepasteDelegate == null))
            {
                return false;
            }
            return m_onbeforepasteDelegate();
        }

        public bool onpaste()
        {
            if ((this.m_onpasteDelegate == null))
            {
                return false;
            }
            return m_onpasteDelegate();
        }

        /// <summary>
        /// Like the clipboard methods, returns false when no delegate is set and the delegate's own
        /// result otherwise.
        /// </summary>
        public bool oncontextmenu()
        {
            if ((this.m_oncontextmenuDelegate == null))
            {
                return false;
            }
            return m_oncontextmenuDelegate();
        }

        /// <summary>
        /// onrowsdelete, onrowsinserted and oncellchange are void and take no arguments, so the
        /// delegate learns only that the event happened.
        /// </summary>
        public void onrowsdelete()
        {
            if ((this.m_onrowsdeleteDelegate != null))
            {
                this.m_onrowsdeleteDelegate();
            }
        }

        public void onrowsinserted()
        {
            if ((this.m_onrowsinsertedDelegate != null))
            {
                this.m_onrowsinsertedDelegate();
            }
        }

        public void oncellchange()
        {
            if ((this.m_oncellchangeDelegate != null))
            {
                this.m_oncellchangeDelegate();
            }
        }

        /// <summary>
        /// Void; each call runs the handler once, with no check on whether the state actually
        /// changed.
        /// </summary>
        public void onreadystatechange()
        {
            if ((this.m_onreadystatechangeDelegate != null))
            {
                this.m_onreadystatechangeDelegate();
            }
        }

        public void onbeforeeditfocus()
        {
            if ((this.m_onbeforeeditfocusDelegate != null))
            {
                this.m_onbeforeeditfocusDelegate();
            }
        }

        public void onlayoutcomplete()
        {
            if ((this.m_onlayoutcompleteDelegate != null))
            {
                this.m_onlayoutcompleteDelegate();
            }
        }

        /// <summary>
        /// onbeforeeditfocus, onlayoutcomplete and onpage are void, each guarded by its own null
        /// test.
        /// </summary>
        public void onpage()
        {
            if ((this.m_onpageDelegate != null))
            {
                this.m_onpageDelegate();
            }
        }

        /// <summary>
        /// onbeforedeactivate and onbeforeactivate return a bool, while onactivate and ondeactivate
        /// further down are void.
        /// </summary>
        public bool onbeforedeactivate()
        {
            if ((this.m_onbeforedeactivateDelegate == null))
            {
                return false;
            }
            return m_onbeforedeactivateDelegate();
        }

        public bool onbeforeactivate()
        {
            if ((this.m_onbeforeactivateDelegate == null))
            {
                return false;
            }
            return m_onbeforeactivateDelegate();
        }

        /// <summary>
        /// onmove is void, while onmovestart, which comes after it here, returns a bool.
        /// </summary>
        public void onmove()
        {
            if ((this.m_onmoveDelegate != null))
            {
                this.m_onmoveDelegate();
            }
        }

        /// <summary>
        /// Returns false when no delegate is set, like the other bool methods.
        /// </summary>
        public bool oncontrolselect()
        {
            if ((this.m_oncontrolselectDelegate == null))
            {
                return false;
            }
            return m_oncontrolselectDelegate();
        }

        public bool onmovestart()
        {
            if ((this.m_onmovestartDelegate == null))
            {
                return false;
            }
            return m_onmovestartDelegate();
        }

        public void onmoveend()
        {
            if ((this.m_onmoveendDelegate != null))
            {
                this.m_onmoveendDelegate();
            }
        }

        /// <summary>
        /// onresizestart returns a bool, while onresizeend and onresize are void.
        /// </summary>
        public bool onresizestart()
        {
            if ((this.m_onresizestartDelegate == null))
            {
                return false;
            }
            return m_onresizestartDelegate();
        }

        public void onresizeend()
        {
            if ((this.m_onresizeendDelegate != null))
            {
                this.m_onresizeendDelegate();
            }
        }

        /// <summary>
        /// onmouseenter and onmouseleave are void, and onmousewheel below returns a bool.
        /// </summary>
        public void onmouseenter()
        {
            if ((this.m_onmouseenterDelegate != null))
            {
                this.m_onmouseenterDelegate();
            }
        }

        public void onmouseleave()
        {
            if ((this.m_onmouseleaveDelegate != null))
            {
                this.m_onmouseleaveDelegate();
            }
        }

        /// <summary>
        /// With no handler the wheel method answers false; with one, the handler's value is
        /// returned as is.
        /// </summary>
        public bool onmousewheel()
        {
            if ((this.m_onmousewheelDelegate == null))
            {
                return false;
            }
            return m_onmousewheelDelegate();
        }

        public void onactivate()
        {
            if ((this.m_onactivateDelegate != null))
            {
                this.m_onactivateDelegate();
            }
        }

        public void ondeactivate()
        {
            if ((this.m_ondeactivateDelegate != null))
            {
                this.m_ondeactivateDelegate();
            }
        }

        /// <summary>
        /// onfocusin and onfocusout are void, each separate from onfocus and onblur.
        /// </summary>
        public void onfocusin()
        {
            if ((this.m_onfocusinDelegate != null))
            {
                this.m_onfocusinDelegate();
            }
        }

        public void onfocusout()
        {
            if ((this.m_onfocusoutDelegate != null))
            {
                this.m_onfocusoutDelegate();
            }
        }

        /// <summary>
        /// Being internal, the constructor can be called only from within the same assembly.
        /// </summary>
        internal HTMLButtonElementEvents_SinkHelper()
        {
            // The cookie is the one non-delegate field set here, and it starts at zero.
            this.m_dwCookie = 0;
            // Each delegate field is cleared explicitly, so right after construction onclick
            // returns false and onkeydown returns without effect.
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
            this.m_onbeforeeditfocusDelegate = null;
            this.m_onlayoutcompleteDelegate = null;
            this.m_onpageDelegate = null;
            this.m_onbeforedeactivateDelegate = null;
            this.m_onbeforeactivateDelegate = null;
            this.m_onmoveDelegate = null;
            this.m_oncontrolselectDelegate = null;
            this.m_onmovestartDelegate = null;
            this.m_onmoveendDelegate = null;
            this.m_onresizestartDelegate = null;
            this.m_onresizeendDelegate = null;
            this.m_onmouseenterDelegate = null;
            this.m_onmouseleaveDelegate = null;
            this.m_onmousewheelDelegate = null;
            this.m_onactivateDelegate = null;
            this.m_ondeactivateDelegate = null;
            this.m_onfocusinDelegate = null;
            // Every event method has a matching field in this list, in the same order, so adding
            // an event means adding a method and a matching line here.
            this.m_onfocusoutDelegate = null;
        }
    }
}
