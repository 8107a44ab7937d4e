using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using FENDEVANX;
using FENDEVAN;

namespace FendeVan
{
///////////////////////////////////////////////////////////////////////////////
// Helper Wrapper Structs

public struct Point
{
    public Point(float x, float y)
    {
        this.x = x;
        this.y = y;
    }
    float x, y;

    public float X
    {
        get { return x; }
        set { x = value; }
    }
    public float Y
    {
        get { return y; }
        set { y = value; }
    }
}

public struct Size
{
    public Size(float w, float h)
    {
        this.w = w;
        this.h = h;
    }
    float w, h;

    public float Width
    {
        get { return w; }
        set { w = value; }
    }
    public float Height
    {
        get { return h; }
        set { h = value; }
    }
}

///////////////////////////////////////////////////////////////////////////////
// Class EventArgs

public class EventArgs : IDisposable
{
    /// <summary>
    /// Pointer to native event arguments set through __SetImpl. This object never allocates or
    /// frees it.
    /// </summary>
    unsafe CEventArgs* m_pEvtArgs;

    public unsafe EventArgs()
    {
	    m_pEvtArgs = null;
    }
    
    private unsafe void Clear()
    {
        m_pEvtArgs = null;
    }

    public unsafe CEventArgs* __GetImpl()
    {
	    return m_pEvtArgs;
    }
    /// <summary>
    /// The caller keeps ownership of p. Dispose only drops the reference and never deletes it.
    /// </summary>
    public unsafe void __SetImpl(CEventArgs* p)
    {
	    m_pEvtArgs = p;
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
	    if(disposing)
	    {
		    // we just clear the members
		    m_pEvtArgs = null;
	    }
    }
    //! Standard .NET IDisposable implementation, used to release managed resources
    public void Dispose()
    {
	    // perform cleanup
	    Dispose(true);
	    // tell the GC that the Finalize process no longer needs to be run for this object.
	    GC.SuppressFinalize(this);
    }
}

///////////////////////////////////////////////////////////////////////////////
// Class EventFunctor

public abstract partial class EventFunctor : IDisposable
{
    unsafe CEventFunctor* m_pImpl;

    /// <summary>
    /// Concrete classes implement the body of this function which is called for event dispatch
    /// </summary>
    /// <returns>true on success, false on failure</returns>
    public abstract bool Invoke(EventArgs args);

	public unsafe EventFunctor()
    {
        // Allocates native memory of the functor's size. Construct binds it to this managed
        // instance.
        WorkEventFunctor* pImpl = (WorkEventFunctor*)Module1.@new((uint)sizeof(WorkEventFunctor));
        bool b_constructed = false;
        // If Construct throws, b_constructed stays false and the finally block frees the raw
        // allocation. This keeps a half-built native object from leaking.
        try
        {
            if(pImpl != null)
                pImpl = pImpl->Construct(this);
            b_constructed = true;
        }
        finally
        {
            if(!b_constructed)
                Module1.delete(pImpl);
        }
        // The native functor is stored as its base type. Widget.SubscribeEvent hands this
        // pointer to native code.
        m_pImpl = (CEventFunctor*)pImpl;
    }

    public unsafe CEventFunctor* __GetImpl()
    {
	    return m_pImpl;
    }

    public unsafe void __disown__()
    {
        // Reads the 32-bit word at byte offset 4 of the native functor as a GCHandle back to this
        // object. It assumes a 32-bit process, since a pointer-sized handle would not fit in an
        // int on 64-bit.
        GCHandle gch_hdl = GCHandle.FromIntPtr(new IntPtr(*(int*)((byte*)m_pImpl + 4)));
        // Clears the handle's target so the native functor no longer keeps this managed object
        // alive. A later dispatch through the native side then finds no target.
        gch_hdl.Target = null;
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
        // The native functor is owned here: it frees its GCHandle and is deleted once.
        WorkEventFunctor* pImpl = (WorkEventFunctor*)m_pImpl;
        if(pImpl != null)
            pImpl->Destruct();
        Module1.delete(pImpl);
        m_pImpl = null;
    }
    //! Standard .NET IDisposable implementation, used to release managed resources
    public void Dispose()
    {
	    // perform cleanup
	    Dispose(true);
	    // tell the GC that the Finalize process no longer needs to be run for this object.
	    GC.SuppressFinalize(this);
    }
}

///////////////////////////////////////////////////////////////////////////////
// Class Widget

public partial class Widget : IDisposable
{
    /// <summary>
    /// Native widget this wrapper forwards every call to. Most methods dereference it without a
    /// null check, so only __GetImpl reports a missing pointer.
    /// </summary>
    unsafe WorkWidget* m_pImpl;

    /// <summary>
    /// Takes ownership of a native widget that NewImpl made.
    /// </summary>
    protected unsafe Widget(WorkWidget* pImpl)
    {
        m_pImpl = pImpl;
    }

    public unsafe Widget() : this(NewImpl<WorkWidget>(EWidgetKind.Widget))
    {
    }

    /// <summary>
    /// Makes the native widget T of the given kind the way EventFunctor makes its functor.
    /// </summary>
    protected static unsafe WorkWidget* NewImpl<T>(EWidgetKind kind) where T : unmanaged
    {
        WorkWidget* pImpl = (WorkWidget*)Module1.@new((uint)sizeof(T));
        bool b_constructed = false;
        // If Construct throws, the finally block frees the raw allocation.
        try
        {
            if(pImpl != null)
                pImpl = pImpl->Construct(kind);
            b_constructed = true;
        }
        finally
        {
            if(!b_constructed)
                Module1.delete(pImpl);
        }
        return pImpl;
    }

    public unsafe bool Create(string type, string name)
    {
        // Each string is copied to unmanaged ANSI memory. The NativeAnsiString in the using block
        // frees it when the block exits, even if the native call throws.
        IntPtr _type = Marshal.StringToHGlobalAnsi(type);
        using(NativeAnsiString _type_ = new NativeAnsiString(ref _type))
        {
        IntPtr _name = Marshal.StringToHGlobalAnsi(name);
        // Nested using blocks free name before type. Both stay valid for the whole native call.
        using(NativeAnsiString _name_ = new NativeAnsiString(ref _name))
        {
            return m_pImpl->Create(_type_.GetAnsiP(), _name_.GetAnsiP());
        }
        }
    }
    
    public unsafe uint Destroy()
    {
        return m_pImpl->Destroy();
    }

    public unsafe void SetRoot()
    {
        m_pImpl->SetRoot();
    }

    public unsafe void SetModal()
    {
        m_pImpl->SetModal();
    }

    public unsafe void AddChild(Widget child)
    {
	    m_pImpl->addChild(child.m_pImpl);
    }
    public unsafe void RemoveChild(Widget child)
    {
	    m_pImpl->removeChild(child.m_pImpl);
    }

    public unsafe bool Rename(string new_name)
    {
        // The return happens inside the using block, so the buffer is freed only after Rename has
        // finished reading it.
        IntPtr _new_name = Marshal.StringToHGlobalAnsi(new_name);
        using(NativeAnsiString _new_name_ = new NativeAnsiString(ref _new_name))
        {
        return m_pImpl->Rename(_new_name_.GetAnsiP());
        }
    }

    public unsafe bool IsActive()
    {
        return m_pImpl->IsActive();
    }

    public unsafe bool IsValid()
    {
        return m_pImpl->IsValid();
    }

    public unsafe string GetName()
    {
        // Copies the native ANSI string into a managed string. This assumes GetName never returns
        // null.
        return new string(m_pImpl->GetName());
    }

    public unsafe string GetWidgetType()
    {
        return new string(m_pImpl->GetWidgetType());
    }

    public unsafe string GetTargetType()
    {
        return new string(m_pImpl->GetTargetType());
    }

    public unsafe void SetFont(string name)
    {
        IntPtr _name = Marshal.StringToHGlobalAnsi(name);
        using(NativeAnsiString _name_ = new NativeAnsiString(ref _name))
        {
        m_pImpl->SetFont(_name_.GetAnsiP());
        }
    }

    public unsafe string GetFontName()
    {
        return new string(m_pImpl->GetFontName());
    }

    public unsafe string GetText()
    {
        // GetText is cast to a wide-char pointer, unlike the other getters, which read ANSI text.
        return new string((char*)m_pImpl->GetText());
    }

    public unsafe uint GetTextLen()
    {
        return m_pImpl->GetTextLen();
    }

    public unsafe float GetTextExtent()
    {
        return m_pImpl->GetTextExtent();
    }

    public unsafe void SetProperty(string name, string value)
    {
        IntPtr _name = Marshal.StringToHGlobalAnsi(name);
        using(NativeAnsiString _name_ = new NativeAnsiString(ref _name))
        {
        IntPtr _value = Marshal.StringToHGlobalAnsi(value);
        using(NativeAnsiString _value_ = new NativeAnsiString(ref _value))
        {
	        m_pImpl->SetProperty(_name_.GetAnsiP(), _value_.GetAnsiP());
        }
        }
    }

    public unsafe string GetProperty(string name)
    {
        IntPtr _name = Marshal.StringToHGlobalAnsi(name);
        using(NativeAnsiString _name_ = new NativeAnsiString(ref _name))
        {
        // The native result is copied before the name buffer is freed. The returned string does
        // not depend on that buffer.
        return new string(m_pImpl->GetProperty(_name_.GetAnsiP()));
        }
    }

    public unsafe void SetPosition(float x, float y, bool b_absolute)
    {
        m_pImpl->SetPosition(x, y, b_absolute);
    }
    /// <summary>
    /// Defaults to absolute coordinates, the same as passing b_absolute as true.
    /// </summary>
    public unsafe void SetPosition(float x, float y)
    {
        m_pImpl->SetPosition(x, y, true);
    }

    public unsafe void SetSize(float w, float h, bool b_absolute)
    {
        m_pImpl->SetSize(w, h, b_absolute);
    }
    /// <summary>
    /// Defaults to absolute units, the same as passing b_absolute as true.
    /// </summary>
    public unsafe void SetSize(float w, float h)
    {
        m_pImpl->SetSize(w, h, true);
    }

    public unsafe void SetRelativePosition(float x, float y)
    {
        m_pImpl->SetRelativePosition(x, y);
    }

    public unsafe void SetRelativeSize(float w, float h)
    {
        m_pImpl->SetRelativeSize(w, h);
    }

    public unsafe void SetMaxSize(float w, float h)
    {
        m_pImpl->SetMaxSize(w, h);
    }

    public unsafe int GetRenderGroup()
    {
        return m_pImpl->GetRenderGroup();
    }

    public unsafe void SetRenderGroup(int grp)
    {
        m_pImpl->SetRenderGroup(grp);
    }

    public unsafe bool Rise()
    {
        return m_pImpl->Rise();
    }
    
    public unsafe void Fall()
    {
        m_pImpl->Fall();
    }

    public unsafe bool IsRiseOnClick(bool b_check_fully_forbidden)
    {
        return m_pImpl->IsRiseOnClick(b_check_fully_forbidden);
    }

    public unsafe void SetRiseOnClick(bool b_setting, bool b_fully_forbidden)
    {
        m_pImpl->SetRiseOnClick(b_setting, b_fully_forbidden);
    }

    public unsafe bool IsZOrderingEnabled()
    {
        return m_pImpl->IsZOrderingEnabled();
    }

    public unsafe void SetZOrderingEnabled(bool b_setting)
    {
        m_pImpl->SetZOrderingEnabled(b_setting);
    }

    public unsafe bool IsClippedByParent()
    {
        return m_pImpl->IsClippedByParent();
    }

    public unsafe void SetClippedByParent(bool b_setting)
    {
        m_pImpl->SetClippedByParent(b_setting);
    }

    public unsafe bool IsVisible(bool b_local_only)
    {
        return m_pImpl->IsVisible(b_local_only);
    }

    public unsafe void SetVisible(bool b_setting)
    {
        m_pImpl->SetVisible(b_setting);
    }

    public unsafe bool IsUpdated(bool b_local_only)
    {
        return m_pImpl->IsUpdated(b_local_only);
    }

    public unsafe void SetUpdated(bool b_setting, bool b_local_only)
    {
        m_pImpl->SetUpdated(b_setting, b_local_only);
    }

    public unsafe bool IsDisabled(bool b_local_only)
    {
        return m_pImpl->IsDisabled(b_local_only);
    }

    public unsafe void SetEnabled(bool b_setting)
    {
        m_pImpl->SetEnabled(b_setting);
    }

    public unsafe bool IsAlwaysOnTop()
    {
        return m_pImpl->IsAlwaysOnTop();
    }

    public unsafe void SetAlwaysOnTop(bool b_setting)
    {
        m_pImpl->SetAlwaysOnTop(b_setting);
    }

    public unsafe void SubscribeEvent(string evt_name, EventFunctor functor, bool b_def_filter, bool b_type_global)
    {
        // A null functor is rejected here because the pointer from __GetImpl would be dereferenced
        // by native code.
        if(functor == null)
            throw new ArgumentNullException("FendeVan::Widget::SubscribeEvent - argument 'functor' is null.");

        IntPtr _evt_name = Marshal.StringToHGlobalAnsi(evt_name);
        using(NativeAnsiString _evt_name_ = new NativeAnsiString(ref _evt_name))
        {
            // Only the native functor pointer is passed. The caller must keep the managed
            // functor alive for as long as the subscription exists.
            CEventFunctor* pFunc = functor.__GetImpl();
            m_pImpl->SubscribeEvent(_evt_name_.GetAnsiP(), pFunc, b_def_filter, b_type_global);
        }
    }
    public void SubscribeEvent(string evt_name, EventFunctor functor)
    {
        // Uses the default filter and a non-global subscription.
        SubscribeEvent(evt_name, functor, true, false);
    }

    /// <summary>
    /// Binds the event to a named script function instead of a managed functor. All four strings
    /// are marshalled and stay alive for the single native call.
    /// </summary>
    public unsafe void SubscribeEvent(string evt_name, string scp_set, string scp, string func, bool b_def_filter, bool b_type_global)
    {
        IntPtr _evt_name = Marshal.StringToHGlobalAnsi(evt_name);
        using(NativeAnsiString _evt_name_ = new NativeAnsiString(ref _evt_name))
        {
        IntPtr _scp_set = Marshal.StringToHGlobalAnsi(scp_set);
        using(NativeAnsiString _scp_set_ = new NativeAnsiString(ref _scp_set))
        {
        IntPtr _scp = Marshal.StringToHGlobalAnsi(scp);
        using(NativeAnsiString _scp_ = new NativeAnsiString(ref _scp))
        {
        IntPtr _func = Marshal.StringToHGlobalAnsi(func);
        using(NativeAnsiString _func_ = new NativeAnsiString(ref _func))
        {
	    m_pImpl->SubscribeEvent(_evt_name_.GetAnsiP(), _scp_set_.GetAnsiP(), _scp_.GetAnsiP(), _func_.GetAnsiP(), b_def_filter, b_type_global);
        } } } }
    }
    public void SubscribeEvent(string evt_name, string scp_set, string scp, string func)
    {
        // Same defaults as the functor overload: default filter on, type-global off.
        SubscribeEvent(evt_name, scp_set, scp, func, true, false);
    }

    public unsafe WorkWidget* __GetImpl()
    {
        // Throws when the wrapper was never bound to a native widget, so callers get a managed
        // error instead of a null dereference.
        if(m_pImpl == null)
            throw new InvalidProgramException("FendeVan::Widget::__GetImpl - member 'm_pImpl' is invalid.");

	    return m_pImpl;
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected virtual unsafe void Dispose(bool disposing)
    {
        // The native widget is owned here and deleted once; its engine window stays in the engine.
        Module1.delete(m_pImpl);
        m_pImpl = null;
    }
    //! Standard .NET IDisposable implementation, used to release managed resources
    public void Dispose()
    {
	    // perform cleanup
	    Dispose(true);
	    // tell the GC that the Finalize process no longer needs to be run for this object.
	    GC.SuppressFinalize(this);
    }
}

///////////////////////////////////////////////////////////////////////////////
// Class CheckboxWidget

public class CheckboxWidget : Widget
{
    /// <summary>
    /// Typed view of the checkbox part of the native widget. It is not owned here, so Dispose only
    /// nulls it.
    /// </summary>
    unsafe WorkCheckboxWidget* m_pImplX;

    public unsafe CheckboxWidget() : base(NewImpl<WorkCheckboxWidget>(EWidgetKind.Checkbox))
    {
        m_pImplX = (WorkCheckboxWidget*)__GetImpl();
    }

    private unsafe void Clear()
    {
        m_pImplX = null;
    }

    public unsafe bool IsSelected()
    {
	    return m_pImplX->isSelected();
    }
    public unsafe void SetSelected(bool b_setting)
    {
	    m_pImplX->setSelected(b_setting);
    }

    private unsafe void ClearForFinalize()
    {
        m_pImplX = null;
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected override unsafe void Dispose(bool disposing)
    {
        // Both branches null the pointer and then chain to the base Dispose with the same flag.
        // The finally block makes sure the base runs even if clearing fails.
        if(disposing)
	    {
		    try
		    {
			    // we just clear the members
			    // don't delete because we don't own!
			    m_pImplX = null;
		    }
		    finally
		    {
			    base.Dispose(true);
		    }
	    }
	    else
	    {
		    try
		    {
			    // we just clear the members
			    // don't delete because we don't own!
			    m_pImplX = null;
		    }
		    finally
		    {
			    base.Dispose(false);
		    }
	    }
    }
}

///////////////////////////////////////////////////////////////////////////////
// Dispose/finalize helper class

internal class NativeAnsiString : IDisposable
{
    // contained pointer
    private IntPtr m_Ptr;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="ptr">String pointer to release</param>
    public NativeAnsiString(ref IntPtr ptr)
    {
	    //! store reference to contained pointer.
	    m_Ptr = ptr;
    }

    /// <summary>
    /// Releases the contained pointer.
    /// </summary>
    private void Release()
    {
	    Marshal.FreeHGlobal(m_Ptr);
    }

    /*!
    \brief
        Return the contained pointer in the form of an ANSI character pointer
    */
    public unsafe sbyte* GetAnsiP()
    {
        // Valid only until Dispose. Native code must not keep this pointer after the call returns.
        return (sbyte*)m_Ptr.ToPointer();
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
	    // Memory is freed only on explicit disposal. With no finalizer, a wrapper left undisposed
	    // leaks its buffer.
	    if(disposing)
	    {
		    Marshal.FreeHGlobal(m_Ptr);
	    }
    }
    //! Standard .NET IDisposable implementation, used to release managed resources
    public void Dispose()
    {
	    // perform cleanup
	    Dispose(true);
	    // tell the GC that the Finalize process no longer needs to be run for this object.
	    GC.SuppressFinalize(this);
    }
}

///////////////////////////////////////////////////////////////////////////////
// Class ComboboxWidget

public class ComboboxWidget : Widget
{
    unsafe WorkComboboxWidget* m_pImplX;
    /// <summary>
    /// The alignment codes are read once from native globals when the type is initialised. They are
    /// passed to SetCurItemTextFormat.
    /// </summary>
    public static unsafe uint TF_LEFT_ALIGNED = (uint) *Module1.TextFormatLeftAligned;
    public static unsafe uint TF_RIGHT_ALIGNED = (uint) *Module1.TextFormatRightAligned;
    public static unsafe uint TF_CENTRED = (uint) *Module1.TextFormatCentred;

    public unsafe ComboboxWidget() : base(NewImpl<WorkComboboxWidget>(EWidgetKind.Combobox))
    {
        m_pImplX = (WorkComboboxWidget*)__GetImpl();
    }

    private unsafe void Clear()
    {
        m_pImplX = null;
    }

    public unsafe bool IsReadOnly()
    {
	    return m_pImplX->isReadOnly();
    }
    public unsafe void SetReadOnly(bool b_setting)
    {
	    m_pImplX->setReadOnly(b_setting);
    }

    public unsafe bool IsSortEnabled()
    {
	    return m_pImplX->isSortEnabled();
    }
    public unsafe void SetSortEnabled(bool b_setting)
    {
	    m_pImplX->setSortEnabled(b_setting);
    }

    public unsafe uint GetMaxTextLen()
    {
	    return m_pImplX->getMaxTextLen();
    }
    public unsafe void SetMaxTextLen(uint max_len)
    {
	    m_pImplX->setMaxTextLen(max_len);
    }

    public unsafe void SetCurItemSelBrushImage(string image_set, string image, uint col)
    {
        IntPtr _image_set = Marshal.StringToHGlobalAnsi(image_set);
        using(NativeAnsiString _image_set_ = new NativeAnsiString(ref _image_set))
        {
        IntPtr _image = Marshal.StringToHGlobalAnsi(image);
        using(NativeAnsiString _image_ = new NativeAnsiString(ref _image))
        {
            // Both image strings stay allocated until the native call returns.
            m_pImplX->setCurItemSelBrushImage(_image_set_.GetAnsiP(), _image_.GetAnsiP(), col);
        }
        }
    }

    public unsafe void SetCurItemFont(string font_name)
    {
        IntPtr _font_name = Marshal.StringToHGlobalAnsi(font_name);
        using(NativeAnsiString _font_name_ = new NativeAnsiString(ref _font_name))
        {
            m_pImplX->setCurItemFont(_font_name_.GetAnsiP());
        }
    }

    public unsafe void SetCurItemTextCol(uint col)
    {
        m_pImplX->setCurItemTextCol(col);
    }

    public unsafe void SetCurItemSelTextCol(uint col)
    {
        m_pImplX->setCurItemSelTextCol(col);
    }

    public unsafe void SetCurItemTextFormat(uint tf)
    {
        m_pImplX->setCurItemTextFormat(tf);
    }

    public unsafe void RemoveAllItems()
    {
        m_pImplX->removeAllItems();
    }

    private unsafe void ClearForFinalize()
    {
        m_pImplX = null;
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected override unsafe void Dispose(bool disposing)
    {
        // Same pattern as CheckboxWidget: drop the pointer that is not owned here, then always
        // chain to the base.
        if(disposing)
	    {
		    try
		    {
			    // we just clear the members
			    // don't delete because we don't own!
			    m_pImplX = null;
		    }
		    finally
		    {
			    base.Dispose(true);
		    }
	    }
	    else
	    {
		    try
		    {
			    // we just clear the members
			    // don't delete because we don't own!
			    m_pImplX = null;
		    }
		    finally
		    {
			    base.Dispose(false);
		    }
	    }
    }
}


///////////////////////////////////////////////////////////////////////////////
// Class DialogboxWidget

public class DialogboxWidget : Widget
{
    /// <summary>
    /// Typed view of the dialog part of the native widget. It is not owned here and is only nulled
    /// on Dispose.
    /// </summary>
    unsafe WorkDialogboxWidget* m_pImplX;

    public unsafe DialogboxWidget() : base(NewImpl<WorkDialogboxWidget>(EWidgetKind.Dialogbox))
    {
        m_pImplX = (WorkDialogboxWidget*)__GetImpl();
    }

    private unsafe void Clear()
    {
        m_pImplX = null;
    }

    public unsafe bool IsTitlebarEnabled()
    {
	    return m_pImplX->isTitlebarEnabled();
    }
    public unsafe void SetTitlebarEnabled(bool b_setting)
    {
	    m_pImplX->setTitlebarEnabled(b_setting);
    }

    public unsafe bool IsCloseButtonEnabled()
    {
	    return m_pImplX->isCloseButtonEnabled();
    }
    public unsafe void SetCloseButtonEnabled(bool b_setting)
    {
	    m_pImplX->setCloseButtonEnabled(b_setting);
    }

    public unsafe bool IsDragMovingEnabled()
    {
	    return m_pImplX->isDragMovingEnabled();
    }
    public unsafe void SetDragMovingEnabled(bool b_setting)
    {
	    m_pImplX->setDragMovingEnabled(b_setting);
    }

    public unsafe bool IsRollupEnabled()
    {
	    return m_pImplX->isRollupEnabled();
    }
    public unsafe void SetRollupEnabled(bool b_setting)
    {
	    m_pImplX->setRollupEnabled(b_setting);
    }

    public unsafe bool IsRolledup()
    {
	    return m_pImplX->isRolledup();
    }
    public unsafe void SetRolledup(bool b_setting)
    {
	    m_pImplX->setRolledup(b_setting);
    }

    private unsafe void ClearForFinalize()
    {
        m_pImplX = null;
    }

    /// <summary>
    /// Standard .NET IDisposable implementation, used to destroy managed objects
    /// </summary>
    protected override unsafe void Dispose(bool disposing)
    {
        // Clears the pointer whether or not disposing is true, and always forwards the same flag
        // to Widget.
        if(disposing)
	    {
		    try
		    {
			    // we just clear the members
			    // don't delete because we don't own!
			    m_pImplX = null;
		    }
		    finally
		    {
			    base.Dispose(true);
		    }
	    }
	    else
	    {
		    try
		    {
			    // we just clear the members
			    // don't delete because we don't own!
			    m_pImplX = null;
		    }
		    finally
		    {
			    base.Dispose(false);
		    }
	    }
    }
}

} // namespace FendeVan
