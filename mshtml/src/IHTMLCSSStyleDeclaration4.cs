/*
 * Declares a managed view of a COM dual interface that reads and writes a set of CSS style
 * properties on a native style object, with each property backed by a getter and setter the
 * runtime forwards to the native object. A caller gets this view by casting a COM object to the
 * interface, which makes the runtime query for the interface by its GUID. The call then either
 * goes through a vtable slot chosen by declaration order or, late-bound, through IDispatch using
 * the DispId. Most values cross as BSTR strings; a few cross as VARIANTs and surface as object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace mshtml
{
    /// <summary>
    /// The Guid is the interface identifier used when casting a COM object to this type, so
    /// changing it makes the cast fail. FDual with FDispatchable means members can be reached by
    /// vtable or by IDispatch. With no InterfaceType attribute the runtime treats the interface as
    /// dual. Its vtable starts after the three IUnknown and four IDispatch methods, and each
    /// property then takes two slots, get before set, in declaration order. Reordering, inserting
    /// or removing members shifts every later slot and breaks early-bound calls.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable), Guid("D6100F3B-27C8-4132-AFEA-F0E4B1E00060")]
    public interface IHTMLCSSStyleDeclaration4
    {
        /// <summary>
        /// First property, so its getter sits at vtable slot 7 (0-based: 3 IUnknown plus 4
        /// IDispatch) and its setter at slot 8. The DispId on the property and on both accessors
        /// must agree, since late-bound callers dispatch by this number. The string is marshaled as
        /// a BSTR each way. InternalCall marks the accessors as supplied by the runtime's COM call
        /// path rather than by managed code.
        /// </summary>
        [DispId(-2147412628)]
        string webkitAppearance { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412628)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412628)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Getter at slot 9 and setter at slot 10, following on from the pair above. Its DispId is
        /// not the next one after the first property's, so DispIds do not follow declaration order.
        /// Slots come only from position; DispIds come only from the attribute.
        /// </summary>
        [DispId(-2147412616)]
        string webkitUserSelect { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412616)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412616)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// FBindable and FDisplayBind on each accessor are type-library flags marking the property
        /// as bindable and as shown to the user as bindable. They describe the member and do not
        /// change how the value is marshaled.
        /// </summary>
        [DispId(-2147412627)]
        string webkitBoxAlign { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412627)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412627)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Typed as object and marshaled with UnmanagedType.Struct, which carries a VARIANT rather
        /// than a BSTR. The getter can therefore hand back whatever variant type the native side
        /// stores. Callers should inspect the runtime type instead of casting to string.
        /// </summary>
        [DispId(-2147412626)]
        object webkitBoxOrdinalGroup { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412626)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412626)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// In this declaration the attribute order differs between getter and setter (DispId before
        /// TypeLibFunc on the getter). Attribute order in C# has no effect; only the values matter.
        /// </summary>
        [DispId(-2147412625)]
        string webkitBoxPack { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412625), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412625)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Another VARIANT-backed property, like the one at slot pair 9 and 10 earlier. The
        /// setter's In marshaling sends the value to native code without copying any change back.
        /// </summary>
        [DispId(-2147412624)]
        object webkitBoxFlex { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412624)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412624)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// String property marshaled as BSTR; getter and setter share the same DispId, which is
        /// what lets IDispatch::Invoke pick get or put by the call flags rather than by separate
        /// ids.
        /// </summary>
        [DispId(-2147412623)]
        string webkitBoxOrient { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412623)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412623), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Eighth property, so getter slot 7 + 2×7 = 21 and setter slot 22.
        /// </summary>
        [DispId(-2147412622)]
        string webkitBoxDirection { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412622), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412622)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String accessor pair; the setter's param In attribute makes the BSTR an input-only
        /// argument.
        /// </summary>
        [DispId(-2147412620)]
        string webkitTransform { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412620), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412620)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// DispIds in this run decrease by one per declaration, but the sequence skips values that
        /// appear on properties declared later in the file.
        /// </summary>
        [DispId(-2147412619)]
        string webkitBackgroundSize { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412619), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412619), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Eleventh property: getter slot 7 + 2×10 = 27, setter 28. Inserting a member before this
        /// line would move it to 29 and 30.
        /// </summary>
        [DispId(-2147412618)]
        string webkitBackfaceVisibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412618), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412618)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property; its DispId is the first after a gap. The skipped values belong to
        /// webkitUserSelect, webkitBoxSizing and webkitAnimationFillMode, which are declared
        /// elsewhere in the file.
        /// </summary>
        [DispId(-2147412615)]
        string webkitAnimation { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412615), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412615)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BSTR-marshaled accessor pair reached by vtable position or by DispId, as set up on the
        /// interface.
        /// </summary>
        [DispId(-2147412614)]
        string webkitTransition { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412614)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412614)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Its DispId is one below the property above, matching the run that continues through the
        /// animation and transition members.
        /// </summary>
        [DispId(-2147412613)]
        string webkitAnimationName { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412613)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412613)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property; getter and setter carry the same flags as their neighbours, so
        /// bindability is uniform across this run.
        /// </summary>
        [DispId(-2147412612)]
        string webkitAnimationDuration { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412612), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412612)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Fifteenth property: getter at 7 + 2×14 = 35, setter at 36.
        /// </summary>
        [DispId(-2147412611)]
        string webkitAnimationTimingFunction { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412611), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412611)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BSTR in and out; a value read here comes back as a managed string owned by the caller
        /// after marshaling.
        /// </summary>
        [DispId(-2147412610)]
        string webkitAnimationDelay { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412610)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412610), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Typed as string even though the value may hold numbers, so any numeric handling is the
        /// caller's job after reading.
        /// </summary>
        [DispId(-2147412609)]
        string webkitAnimationIterationCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412609), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412609), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Accessor pair whose DispId continues the descending run from the properties above.
        /// </summary>
        [DispId(-2147412608)]
        string webkitAnimationDirection { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412608)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412608)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property; nineteenth in order, so getter 43 and setter 44.
        /// </summary>
        [DispId(-2147412607)]
        string webkitAnimationPlayState { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412607), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412607)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Start of a transition group whose DispIds follow directly on from the animation group
        /// above.
        /// </summary>
        [DispId(-2147412606)]
        string webkitTransitionProperty { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412606)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412606)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BSTR-marshaled string pair, dispatched by the DispId shown or by slot position.
        /// </summary>
        [DispId(-2147412605)]
        string webkitTransitionDuration { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412605), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412605)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property with the same bindable flags as the rest of the group.
        /// </summary>
        [DispId(-2147412604)]
        string webkitTransitionTimingFunction { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412604)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412604), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Twenty-third property: getter at 7 + 2×22 = 51, setter at 52.
        /// </summary>
        [DispId(-2147412603)]
        string webkitTransitionDelay { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412603), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412603)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property; the background group that starts here continues the same descending
        /// DispId run.
        /// </summary>
        [DispId(-2147412602)]
        string webkitBackgroundAttachment { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412602)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412602), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Unlike the surrounding background members, this one is object and marshaled as a
        /// VARIANT, so reads may return a non-string value.
        /// </summary>
        [DispId(-2147412601)]
        object webkitBackgroundColor { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412601)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412601)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// BSTR-marshaled string pair in the background group.
        /// </summary>
        [DispId(-2147412600)]
        string webkitBackgroundClip { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412600), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412600)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String accessor pair; getter at 7 + 2×26 = 59, setter at 60.
        /// </summary>
        [DispId(-2147412599)]
        string webkitBackgroundImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412599), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412599), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property; DispId continues the descending sequence by one.
        /// </summary>
        [DispId(-2147412598)]
        string webkitBackgroundRepeat { [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412598), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412598), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BSTR accessor pair, same flags as its neighbours.
        /// </summary>
        [DispId(-2147412597)]
        string webkitBackgroundOrigin { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412597)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412597)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String form of the position, while the two members that follow expose the axes
        /// separately as VARIANTs.
        /// </summary>
        [DispId(-2147412596)]
        string webkitBackgroundPosition { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412596)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412596), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Object-typed axis value marshaled as a VARIANT; it sits next to the string form above
        /// but is reached through its own slots and DispId.
        /// </summary>
        [DispId(-2147412595)]
        object webkitBackgroundPositionX { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412595)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412595)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Second VARIANT-typed axis value; getter at 7 + 2×32 = 71, setter at 72.
        /// </summary>
        [DispId(-2147412594)]
        object webkitBackgroundPositionY { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412594)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412594)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// FNonBrowsable is added on both accessors here. It marks the property as hidden from
        /// property browsers in the type library, without changing how it is called or marshaled.
        /// </summary>
        [DispId(-2147412593)]
        string webkitBackground { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind | TypeLibFuncFlags.FNonBrowsable), DispId(-2147412593)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412593), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind | TypeLibFuncFlags.FNonBrowsable)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property whose DispId ends the descending run that started with webkitAnimation.
        /// </summary>
        [DispId(-2147412592)]
        string webkitTransformOrigin { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412592)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412592)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Its DispId lies far outside the range used by the surrounding members, yet its slot is
        /// still fixed by position, getter 7 + 2×35 = 77 and setter 78. The value is a VARIANT.
        /// </summary>
        [DispId(-2147412784)]
        object msTextSizeAdjust { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412784)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412784)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Also object-typed and marshaled as a VARIANT; its DispId falls back inside the main
        /// range, below the one on webkitTransformOrigin.
        /// </summary>
        [DispId(-2147412588)]
        object webkitTextSizeAdjust { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412588)] [return: MarshalAs(UnmanagedType.Struct)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(-2147412588), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Like webkitBackground, both accessors carry FNonBrowsable, so the property is hidden
        /// from browsing tools but remains callable.
        /// </summary>
        [DispId(-2147412587)]
        string webkitBorderImage { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind | TypeLibFuncFlags.FNonBrowsable), DispId(-2147412587)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind | TypeLibFuncFlags.FNonBrowsable), DispId(-2147412587)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BSTR-marshaled string pair; the border-image group from here down has consecutive
        /// descending DispIds.
        /// </summary>
        [DispId(-2147412586)]
        string webkitBorderImageSource { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412586)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412586)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property; getter at 7 + 2×39 = 85, setter at 86.
        /// </summary>
        [DispId(-2147412585)]
        string webkitBorderImageSlice { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412585)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412585)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// BSTR accessor pair in the border-image group.
        /// </summary>
        [DispId(-2147412584)]
        string webkitBorderImageWidth { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412584)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412584)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// String property with the same bindable flags as its group.
        /// </summary>
        [DispId(-2147412583)]
        string webkitBorderImageOutset { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412583)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412583)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Last of the border-image group and the lowest DispId in the file.
        /// </summary>
        [DispId(-2147412582)]
        string webkitBorderImageRepeat { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412582)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412582)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Its DispId lies inside the earlier descending run, but the property is declared here.
        /// Its slot therefore follows the border-image members: getter 7 + 2×43 = 93, setter 94.
        /// </summary>
        [DispId(-2147412617)]
        string webkitBoxSizing { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412617)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412617)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Forty-fifth and final property, so its getter takes slot 7 + 2×44 = 95 and its setter
        /// slot 96. Like the member above, its DispId belongs to the earlier run, and moving it
        /// there to match would shift every slot in between.
        /// </summary>
        [DispId(-2147412621)]
        string webkitAnimationFillMode { [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412621)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FBindable | TypeLibFuncFlags.FDisplayBind), DispId(-2147412621)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
}
