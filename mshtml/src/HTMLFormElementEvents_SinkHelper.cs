/*
 * Forwards each event of the HTMLFormElementEvents interface to a matching delegate field, so
 * managed handlers can receive the events. Because of ClassInterface(None), COM sees no generated
 * class interface, and callers reach the object only through HTMLFormElementEvents. Each interface
 * method reads its own field when the event arrives. If a delegate is present it is called;
 * otherwise nothing runs. Methods that return bool pass the delegate's result back and yield false
 * when no delegate is set, while void methods simply skip the call. The constructor starts with
 * every delegate unset and m_dwCookie at 0, so no event reaches managed code until a delegate
 * field is assigned.
 */
namespace mshtml
{
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    
    
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed partial class HTMLFormElementEvents_SinkHelper : HTMLFormElementEvents
    {

        /// <summary>
        /// The short-circuit &amp;&amp; means the delegate runs only when the field is non-null.
        /// With no handler the caller receives false; with a handler it receives exactly what the
        /// handler returns, so a handler returning true makes onhelp return true.
        /// </summary>
        public bool onhelp()
        {
            // If several handlers are combined into m_onhelpDelegate, each runs in order and only
            // the last one's return value is passed back, as with any C# delegate invocation that
            // has a result.
            return ((this.m_onhelpDelegate != null) 
                        && this.m_onhelpDelegate());
        }

        /// <summary>
        /// Same shape as onhelp: the field is read at the moment the event arrives, so a handler
        /// assigned after construction takes effect on the very next click.
        /// </summary>
        public bool onclick()
        {
            return ((this.m_onclickDelegate != null) 
                        && this.m_onclickDelegate());
        }

        public bool ondblclick()
        {
            return ((this.m_ondblclickDelegate != null) 
                        && this.m_ondblclickDelegate());
        }

        public bool onkeypress()
        {
            return ((this.m_onkeypressDelegate != null) 
                        && this.m_onkeypressDelegate());
        }

        /// <summary>
        /// Void events have no result to report, so an unset field turns the call into a silent
        /// no-op. The null test is what keeps an unassigned handler from raising a
        /// NullReferenceException.
        /// </summary>
        public void onkeydown()
        {
            if ((this.m_onkeydownDelegate != null))
            {
                // Any exception thrown by the handler is not caught here, so it propagates out to
                // whatever raised the event.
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
        /// With no handler attached this returns false, the same value as a handler that explicitly
        /// returns false. The two cases cannot be told apart from the return value alone.
        /// </summary>
        public bool onselectstart()
        {
            return ((this.m_onselectstartDelegate != null) 
                        && this.m_onselectstartDelegate());
        }

        public void onfilterchange()
        {
            if ((this.m_onfilterchangeDelegate != null))
            {
                this.m_onfilterchangeDelegate();
            }
        }

        /// <summary>
        /// Drag start reports a bool result, while the later ondragend below returns nothing. Only
        /// the start and the in-progress drag events can hand a handler's answer back.
        /// </summary>
        public bool ondragstart()
        {
            return ((this.m_ondragstartDelegate != null) 
                        && this.m_ondragstartDelegate());
        }

        public bool onbeforeupdate()
        {
            return ((this.m_onbeforeupdateDelegate != null) 
                        && this.m_onbeforeupdateDelegate());
        }

        public void onafterupdate()
        {
            if ((this.m_onafterupdateDelegate != null))
            {
                this.m_onafterupdateDelegate();
            }
        }

        /// <summary>
        /// Of the three update events, onbeforeupdate and this one return bool, while onafterupdate
        /// in between is void. Each reads a separate field, so handlers must be assigned per event.
        /// </summary>
        public bool onerrorupdate()
        {
            return ((this.m_onerrorupdateDelegate != null) 
                        && this.m_onerrorupdateDelegate());
        }

        /// <summary>
        /// onrowexit returns the handler's result, but the paired onrowenter that follows is void.
        /// A handler's outcome can therefore be reported back only when leaving a row.
        /// </summary>
        public bool onrowexit()
        {
            return ((this.m_onrowexitDelegate != null) 
                        && this.m_onrowexitDelegate());
        }

        public void onrowenter()
        {
            if ((this.m_onrowenterDelegate != null))
            {
                this.m_onrowenterDelegate();
            }
        }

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

        public void onlosecapture()
        {
            if ((this.m_onlosecaptureDelegate != null))
            {
                this.m_onlosecaptureDelegate();
            }
        }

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
        /// ondrag, ondragenter and ondragover return bool, while ondragleave and ondragend are
        /// void. A maintainer adding a handler must match the delegate's return type to which of
        /// these groups the event belongs to.
        /// </summary>
        public bool ondrag()
        {
            return ((this.m_ondragDelegate != null) 
                        && this.m_ondragDelegate());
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
            return ((this.m_ondragenterDelegate != null) 
                        && this.m_ondragenterDelegate());
        }

        public bool ondragover()
        {
            return ((this.m_ondragoverDelegate != null) 
                        && this.m_ondragoverDelegate());
        }

        public void ondragleave()
        {
            if ((this.m_ondragleaveDelegate != null))
            {
                this.m_ondragleaveDelegate();
            }
        }

        /// <summary>
        /// For a drop, a missing handler gives false. For example, with m_ondropDelegate null the
        /// &amp;&amp; stops at the first operand and no delegate is touched.
        /// </summary>
        public bool ondrop()
        {
            return ((this.m_ondropDelegate != null) 
                        && this.m_ondropDelegate());
        }

        /// <summary>
        /// The before-event and the event itself each have their own field, here and in oncut
        /// below. A handler attached to one has no effect on the other, and both yield false when
        /// unset.
        /// </summary>
        public bool onbeforecut()
        {
            return ((this.m_onbeforecutDelegate != null) 
                        && this.m_onbeforecutDelegate());
        }

        public bool oncut()
        {
            return ((this.m_oncutDelegate != null) 
                        && this.m_oncutDelegate());
        }

        public bool onbeforecopy()
        {
            return ((this.m_onbeforecopyDelegate != null) 
                        && this.m_onbeforecopyDelegate());
        }

        public bool oncopy()
        {
            return ((this.m_oncopyDelegate != null) 
                        && this.m_oncopyDelegate());
        }

        public bool onbeforepaste()
        {
            return ((this.m_onbeforepasteDelegate != null) 
                        && this.m_onbeforepasteDelegate());
        }

        public bool onpaste()
        {
            return ((this.m_onpasteDelegate != null) 
                        && this.m_onpasteDelegate());
        }

        /// <summary>
        /// Same null-guarded pattern: the handler's boolean result is returned unchanged, or false
        /// if m_oncontextmenuDelegate was never assigned.
        /// </summary>
        public bool oncontextmenu()
        {
            return ((this.m_oncontextmenuDelegate != null) 
                        && this.m_oncontextmenuDelegate());
        }

        /// <summary>
        /// The three row and cell data-change events below are all void, so their handlers run
        /// purely for side effects.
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

        public void onpage()
        {
            if ((this.m_onpageDelegate != null))
            {
                this.m_onpageDelegate();
            }
        }

        /// <summary>
        /// The two before-activation events return bool, whereas onactivate and ondeactivate
        /// further down are void. The same pairing of a bool before-event with a void event recurs
        /// throughout this class.
        /// </summary>
        public bool onbeforedeactivate()
        {
            return ((this.m_onbeforedeactivateDelegate != null) 
                        && this.m_onbeforedeactivateDelegate());
        }

        public bool onbeforeactivate()
        {
            return ((this.m_onbeforeactivateDelegate != null) 
                        && this.m_onbeforeactivateDelegate());
        }

        public void onmove()
        {
            if ((this.m_onmoveDelegate != null))
            {
                this.m_onmoveDelegate();
            }
        }

        public bool oncontrolselect()
        {
            return ((this.m_oncontrolselectDelegate != null) 
                        && this.m_oncontrolselectDelegate());
        }

        /// <summary>
        /// onmovestart reports a bool result but onmoveend does not. The same split appears for
        /// onresizestart and onresizeend below.
        /// </summary>
        public bool onmovestart()
        {
            return ((this.m_onmovestartDelegate != null) 
                        && this.m_onmovestartDelegate());
        }

        public void onmoveend()
        {
            if ((this.m_onmoveendDelegate != null))
            {
                this.m_onmoveendDelegate();
            }
        }

        public bool onresizestart()
        {
            return ((this.m_onresizestartDelegate != null) 
                        && this.m_onresizestartDelegate());
        }

        public void onresizeend()
        {
            if ((this.m_onresizeendDelegate != null))
            {
                this.m_onresizeendDelegate();
            }
        }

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
        /// onmousewheel is the only mouse event here that returns bool; the other mouse methods
        /// return nothing and just invoke their handler when one is set.
        /// </summary>
        public bool onmousewheel()
        {
            return ((this.m_onmousewheelDelegate != null) 
                        && this.m_onmousewheelDelegate());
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
        /// Submit and reset, the form-specific events, follow the bool pattern: false with no
        /// handler, otherwise the handler's own return value.
        /// </summary>
        public bool onsubmit()
        {
            return ((this.m_onsubmitDelegate != null) 
                        && this.m_onsubmitDelegate());
        }

        /// <summary>
        /// When several handlers are combined into m_onresetDelegate, all of them run, but the
        /// caller sees only the last one's result.
        /// </summary>
        public bool onreset()
        {
            return ((this.m_onresetDelegate != null) 
                        && this.m_onresetDelegate());
        }
        
        /// <summary>
        /// Being internal, the constructor can only be called by code in the same assembly. It
        /// yields a sink in which every event method is inert until its delegate field is set.
        /// </summary>
        internal HTMLFormElementEvents_SinkHelper()
        {
            // m_dwCookie starts at 0 here; nothing in the event methods reads or changes it.
            this.m_dwCookie = 0;
            // Each delegate field is set to null below. These assignments match the values a new
            // object already has, so the result is a sink where bool events answer false and void
            // events do nothing.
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
            this.m_onfocusoutDelegate = null;
            this.m_onsubmitDelegate = null;
            // m_onresetDelegate is the last field cleared. After this line, no event method will
            // call any handler until a field is assigned.
            this.m_onresetDelegate = null;
        }
    }
}
