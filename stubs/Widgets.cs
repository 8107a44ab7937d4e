// Stand-in for the native TsunGui engine, which is not in this repository: the native functor and event
// arguments, and the native widget objects that FendeVan's Widget classes own. A WorkWidget names its
// engine window by handle (0: none yet); a typed Work*Widget begins with one.
using System;
using System.Runtime.InteropServices;
using FENDEVAN;
using FENDEVANX;
using TSUNGUI;

namespace FENDEVAN
{
    /// <summary>
    /// The native event functor: the int at byte 4 is the GCHandle of its managed EventFunctor.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 12)]
    public struct CEventFunctor
    {
        [FieldOffset(4)]
        internal int m_hFunctor;
    }

    /// <summary>
    /// The native arguments of one event dispatch.
    /// </summary>
    public struct CEventArgs
    {
    }
}

namespace FENDEVANX
{
    public unsafe struct WorkEventFunctor
    {
        private CEventFunctor m_Base;

        public WorkEventFunctor* Construct(FendeVan.EventFunctor functor)
        {
            m_Base.m_hFunctor = GCHandle.ToIntPtr(GCHandle.Alloc(functor)).ToInt32();
            fixed (WorkEventFunctor* self = &this)
                return self;
        }

        /// <summary>
        /// The native destructor: frees the GCHandle and the functor's subscriptions.
        /// </summary>
        public void Destruct()
        {
            GCHandle.FromIntPtr(new IntPtr(m_Base.m_hFunctor)).Free();
            fixed (WorkEventFunctor* self = &this)
                Module1.Unsubscribe(new IntPtr(self));
        }
    }

    /// <summary>
    /// The kind of a native widget object, which GetTargetType names.
    /// </summary>
    public enum EWidgetKind
    {
        Widget, Checkbox, Combobox, Dialogbox, Editbox, MultiLineEditbox, Listbox, Scrollbar, GridList
    }

    [StructLayout(LayoutKind.Sequential, Size = 12)]
    public unsafe struct WorkWidget
    {
        private int m_hWnd;
        private EWidgetKind m_Kind;

        public WorkWidget* Construct(EWidgetKind kind)
        {
            m_Kind = kind;
            fixed (WorkWidget* self = &this)
                return self;
        }

        internal Window Wnd
        {
            get { return Module1.Find(m_hWnd); }
        }

        /// <summary>
        /// The window of the typed part p, which sits 12 bytes into its Work*Widget.
        /// </summary>
        internal static Window Of(void* p)
        {
            return ((WorkWidget*)((byte*)p - sizeof(WorkWidget)))->Wnd;
        }

        public bool Create(sbyte* type, sbyte* name)
        {
            string s_type = Module1.Str(type), s_name = Module1.Str(name);
            if (s_type.Length == 0 || s_name.Length == 0 || Module1.Find(s_name) != null || Wnd != null)
                return false;
            m_hWnd = Module1.Add(s_type, s_name, m_Kind);
            return true;
        }

        public uint Destroy()
        {
            Window w = Wnd;
            return w == null ? 0 : Module1.Destroy(w);
        }

        public void SetRoot()
        {
            Module1.m_Root = Wnd;
        }

        public void SetModal()
        {
            Module1.m_Modal = Module1.m_Active = Wnd;
        }

        public void addChild(WorkWidget* child)
        {
            Window w = Wnd, c = child->Wnd;
            if (w == null || c == null)
                return;
            if (c.m_Parent != null)
                c.m_Parent.m_Children.Remove(c);
            c.m_Parent = w;
            w.m_Children.Add(c);
            c.Restack(true);
        }

        public void removeChild(WorkWidget* child)
        {
            Window w = Wnd, c = child->Wnd;
            if (w != null && c != null && c.m_Parent == w)
            {
                w.m_Children.Remove(c);
                c.m_Parent = null;
            }
        }

        public bool Rename(sbyte* new_name)
        {
            Window w = Wnd;
            string s_name = Module1.Str(new_name);
            if (w == null || s_name.Length == 0 || Module1.Find(s_name) != null)
                return false;
            w.m_Name = s_name;
            return true;
        }

        public bool IsActive()
        {
            Window w = Wnd;
            return w != null && w == Module1.m_Active;
        }

        public bool IsValid()
        {
            return Wnd != null;
        }

        public sbyte* GetName()
        {
            Window w = Wnd;
            return Module1.Ansi(w == null ? "" : w.m_Name);
        }

        public sbyte* GetWidgetType()
        {
            Window w = Wnd;
            return Module1.Ansi(w == null ? "" : w.m_Type);
        }

        public sbyte* GetTargetType()
        {
            return Module1.Ansi(m_Kind.ToString());
        }

        public void SetFont(sbyte* name)
        {
            Window.Set(Wnd, "Font", Module1.Str(name));
        }

        public sbyte* GetFontName()
        {
            return Module1.Ansi(Window.Get(Wnd, "Font") ?? "");
        }

        public ushort* GetText()
        {
            return Module1.Uni(Window.Text(Wnd));
        }

        public uint GetTextLen()
        {
            return (uint)Window.Text(Wnd).Length;
        }

        public float GetTextExtent()
        {
            return Window.Text(Wnd).Length * Module1.CharAdvance;
        }

        public void SetProperty(sbyte* name, sbyte* value)
        {
            Window.Set(Wnd, Module1.Str(name), Module1.Str(value));
        }

        public sbyte* GetProperty(sbyte* name)
        {
            return Module1.Ansi(Window.Get(Wnd, Module1.Str(name)) ?? "");
        }

        public void SetPosition(float x, float y, bool b_absolute)
        {
            Window.Set(Wnd, b_absolute ? "Position" : "RelativePosition", x, y);
        }

        public void SetSize(float w, float h, bool b_absolute)
        {
            Window.Set(Wnd, b_absolute ? "Size" : "RelativeSize", w, h);
        }

        public void SetRelativePosition(float x, float y)
        {
            Window.Set(Wnd, "RelativePosition", x, y);
        }

        public void SetRelativeSize(float w, float h)
        {
            Window.Set(Wnd, "RelativeSize", w, h);
        }

        public void SetMaxSize(float w, float h)
        {
            Window.Set(Wnd, "MaxSize", w, h);
        }

        public int GetRenderGroup()
        {
            return (int)Window.Number(Wnd, "RenderGroup");
        }

        public void SetRenderGroup(int grp)
        {
            Window.Set(Wnd, "RenderGroup", grp);
        }

        /// <summary>
        /// Makes the window the active one and, while z-ordering is enabled, the top of its siblings.
        /// </summary>
        public bool Rise()
        {
            Window w = Wnd;
            if (w == null)
                return false;
            Module1.m_Active = w;
            return IsZOrderingEnabled() && w.Restack(true);
        }

        public void Fall()
        {
            Window w = Wnd;
            if (w != null && IsZOrderingEnabled())
                w.Restack(false);
        }

        public bool IsRiseOnClick(bool b_check_fully_forbidden)
        {
            Window w = Wnd;
            return Window.Bool(w, "RiseOnClick", true) && !(b_check_fully_forbidden && Window.Bool(w, "RiseOnClickFullyForbidden"));
        }

        public void SetRiseOnClick(bool b_setting, bool b_fully_forbidden)
        {
            Window w = Wnd;
            Window.Set(w, "RiseOnClick", b_setting);
            Window.Set(w, "RiseOnClickFullyForbidden", b_fully_forbidden);
        }

        public bool IsZOrderingEnabled()
        {
            return Window.Bool(Wnd, "ZOrderingEnabled", true);
        }

        public void SetZOrderingEnabled(bool b_setting)
        {
            Window.Set(Wnd, "ZOrderingEnabled", b_setting);
        }

        public bool IsClippedByParent()
        {
            return Window.Bool(Wnd, "ClippedByParent", true);
        }

        public void SetClippedByParent(bool b_setting)
        {
            Window.Set(Wnd, "ClippedByParent", b_setting);
        }

        public bool IsVisible(bool b_local_only)
        {
            return Window.Inherited(Wnd, "Visible", b_local_only);
        }

        public void SetVisible(bool b_setting)
        {
            Window.Set(Wnd, "Visible", b_setting);
        }

        public bool IsUpdated(bool b_local_only)
        {
            return Window.Inherited(Wnd, "Updated", b_local_only);
        }

        /// <summary>
        /// Without b_local_only the children are set as well.
        /// </summary>
        public void SetUpdated(bool b_setting, bool b_local_only)
        {
            SetUpdated(Wnd, b_setting, b_local_only);
        }

        private static void SetUpdated(Window w, bool b_setting, bool b_local_only)
        {
            Window.Set(w, "Updated", b_setting);
            if (w != null && !b_local_only)
            {
                foreach (Window child in w.m_Children)
                    SetUpdated(child, b_setting, false);
            }
        }

        public bool IsDisabled(bool b_local_only)
        {
            return !Window.Inherited(Wnd, "Enabled", b_local_only);
        }

        public void SetEnabled(bool b_setting)
        {
            Window.Set(Wnd, "Enabled", b_setting);
        }

        public bool IsAlwaysOnTop()
        {
            return Window.Bool(Wnd, "AlwaysOnTop");
        }

        public void SetAlwaysOnTop(bool b_setting)
        {
            Window w = Wnd;
            Window.Set(w, "AlwaysOnTop", b_setting);
            if (w != null)
                w.Restack(true);
        }

        public void SubscribeEvent(sbyte* evt_name, CEventFunctor* pFunc, bool b_def_filter, bool b_type_global)
        {
            Module1.Subscribe(Wnd, evt_name, b_type_global, new IntPtr(pFunc), null);
        }

        public void SubscribeEvent(sbyte* evt_name, sbyte* scp_set, sbyte* scp, sbyte* func, bool b_def_filter, bool b_type_global)
        {
            Module1.Subscribe(Wnd, evt_name, b_type_global, IntPtr.Zero, new string[] { Module1.Str(scp_set), Module1.Str(scp), Module1.Str(func) });
        }
    }

    public struct WorkCheckboxWidget
    {
        public WorkWidget m_Base;

        public bool isSelected()
        {
            return Window.Bool(m_Base.Wnd, "Selected");
        }

        public void setSelected(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "Selected", b_setting);
        }
    }

    public unsafe struct WorkComboboxWidget
    {
        public WorkWidget m_Base;

        public bool isReadOnly()
        {
            return Window.Bool(m_Base.Wnd, "ReadOnly");
        }

        public void setReadOnly(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "ReadOnly", b_setting);
        }

        public bool isSortEnabled()
        {
            return Window.Bool(m_Base.Wnd, "SortEnabled");
        }

        public void setSortEnabled(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "SortEnabled", b_setting);
        }

        public uint getMaxTextLen()
        {
            return (uint)Window.Number(m_Base.Wnd, "MaxTextLen");
        }

        public void setMaxTextLen(uint max_len)
        {
            Window.Set(m_Base.Wnd, "MaxTextLen", max_len);
        }

        public void setCurItemSelBrushImage(sbyte* image_set, sbyte* image, uint col)
        {
            Window.Set(m_Base.Wnd, "CurItemSelBrushImage", Module1.Str(image_set), Module1.Str(image), col);
        }

        public void setCurItemFont(sbyte* font_name)
        {
            Window.Set(m_Base.Wnd, "CurItemFont", Module1.Str(font_name));
        }

        public void setCurItemTextCol(uint col)
        {
            Window.Set(m_Base.Wnd, "CurItemTextCol", col);
        }

        public void setCurItemSelTextCol(uint col)
        {
            Window.Set(m_Base.Wnd, "CurItemSelTextCol", col);
        }

        public void setCurItemTextFormat(uint tf)
        {
            Window.Set(m_Base.Wnd, "CurItemTextFormat", tf);
        }

        public void removeAllItems()
        {
            Window.RemoveAllItems(m_Base.Wnd);
        }
    }

    public struct WorkDialogboxWidget
    {
        public WorkWidget m_Base;

        public bool isTitlebarEnabled()
        {
            return Window.Bool(m_Base.Wnd, "TitlebarEnabled");
        }

        public void setTitlebarEnabled(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "TitlebarEnabled", b_setting);
        }

        public bool isCloseButtonEnabled()
        {
            return Window.Bool(m_Base.Wnd, "CloseButtonEnabled");
        }

        public void setCloseButtonEnabled(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "CloseButtonEnabled", b_setting);
        }

        public bool isDragMovingEnabled()
        {
            return Window.Bool(m_Base.Wnd, "DragMovingEnabled");
        }

        public void setDragMovingEnabled(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "DragMovingEnabled", b_setting);
        }

        public bool isRollupEnabled()
        {
            return Window.Bool(m_Base.Wnd, "RollupEnabled");
        }

        public void setRollupEnabled(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "RollupEnabled", b_setting);
        }

        public bool isRolledup()
        {
            return Window.Bool(m_Base.Wnd, "Rolledup");
        }

        public void setRolledup(bool b_setting)
        {
            Window.Set(m_Base.Wnd, "Rolledup", b_setting);
        }
    }
}

public struct WorkGridListWidget
{
    public WorkWidget m_Base;
}
