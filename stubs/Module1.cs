// Stand-in for the native TsunGui engine, which is not in this repository: its entry points (abx ... abg,
// as FendeVan.System calls them), its allocator and globals, and the registry of its windows. It keeps
// state and reads it back; it draws nothing: a rendered frame is the list of the windows' names.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using FENDEVAN;
using FENDEVANX;
using TsunKnl;
using TSUNGUI;

internal static unsafe class Module1
{
    // Text format codes of list items.
    public static readonly int* TextFormatLeftAligned = Global(0);
    public static readonly int* TextFormatRightAligned = Global(1);
    public static readonly int* TextFormatCentred = Global(2);

    /// <summary>
    /// Width of one character of text, and height of one line.
    /// </summary>
    internal const float CharAdvance = 8f;
    internal const float LineSpacing = 16f;

    private static int* Global(int value)
    {
        int* p = (int*)Marshal.AllocHGlobal(sizeof(int));
        *p = value;
        return p;
    }

    /*************************************************************************
        Allocator
    *************************************************************************/

    /// <summary>
    /// Allocates zeroed native memory; the first call creates the small-object allocator.
    /// </summary>
    public static void* @new(uint size)
    {
        if (Keel.AllocatorHandle.m_pSOA == null)
            Keel.AllocatorHandle.m_pSOA = (Keel.AllocatorHandle*)Marshal.AllocHGlobal(sizeof(Keel.AllocatorHandle));
        byte* p = (byte*)Marshal.AllocHGlobal((int)size);
        for (uint i = 0; i < size; i++)
            p[i] = 0;
        return p;
    }

    public static void delete(void* p)
    {
        if (p != null)
            Marshal.FreeHGlobal(new IntPtr(p));
    }

    /*************************************************************************
        Engine state
    *************************************************************************/

    private static readonly Dictionary<int, Window> m_Windows = new Dictionary<int, Window>();
    private static int m_hLastWnd;
    private static readonly List<Subscription> m_Subscriptions = new List<Subscription>();
    internal static Window m_Root, m_Active, m_Modal;
    private static GLShell m_Shell;
    private static View2D m_View;
    private static LuaState m_LuaModule;
    private static readonly int[] m_GLLayers = { 0, 1, 2, 3 };
    private static bool m_bDynamicRenderZ;
    private static uint m_nUpdates;
    private static string m_FontPath;
    private static IntPtr m_pResult;

    internal static Window Find(int h_wnd)
    {
        Window w;
        return m_Windows.TryGetValue(h_wnd, out w) ? w : null;
    }

    internal static Window Find(string name)
    {
        return m_Windows.Values.FirstOrDefault(w => w.m_Name == name);
    }

    internal static int Add(string type, string name, EWidgetKind kind)
    {
        m_hLastWnd++;
        m_Windows.Add(m_hLastWnd, new Window(m_hLastWnd, type, name, kind));
        return m_hLastWnd;
    }

    /// <summary>
    /// Removes the window and its children; returns how many went.
    /// </summary>
    internal static uint Destroy(Window w)
    {
        if (!m_Windows.Remove(w.m_hWnd))
            return 0;
        uint n_destroyed = 1;
        foreach (Window child in w.m_Children.ToArray())
            n_destroyed += Destroy(child);
        if (w.m_Parent != null)
            w.m_Parent.m_Children.Remove(w);
        if (m_Root == w)
            m_Root = null;
        if (m_Active == w)
            m_Active = null;
        if (m_Modal == w)
            m_Modal = null;
        return n_destroyed;
    }

    internal static void Subscribe(Window w, sbyte* evt_name, bool b_type_global, IntPtr pFunctor, string[] script)
    {
        if (w == null)
            return;
        Subscription sub = new Subscription();
        sub.m_EventName = Str(evt_name);
        if (b_type_global)
            sub.m_WidgetType = w.m_Type;
        else
            sub.m_hWnd = w.m_hWnd;
        sub.m_pFunctor = pFunctor;
        sub.m_Script = script;
        m_Subscriptions.Add(sub);
    }

    /// <summary>
    /// Drops the subscriptions of a native functor that is being deleted.
    /// </summary>
    internal static void Unsubscribe(IntPtr pFunctor)
    {
        m_Subscriptions.RemoveAll(sub => sub.m_pFunctor == pFunctor);
    }

    internal static string Str(sbyte* p)
    {
        return Marshal.PtrToStringAnsi(new IntPtr(p));
    }

    /// <summary>
    /// Hands a string out in a buffer that stays valid until the next string is handed out.
    /// </summary>
    internal static sbyte* Ansi(string s)
    {
        return (sbyte*)Result(Marshal.StringToHGlobalAnsi(s));
    }

    internal static ushort* Uni(string s)
    {
        return (ushort*)Result(Marshal.StringToHGlobalUni(s));
    }

    private static void* Result(IntPtr p)
    {
        Marshal.FreeHGlobal(m_pResult);
        m_pResult = p;
        return p.ToPointer();
    }

    /*************************************************************************
        Entry points
    *************************************************************************/

    // Update
    public static void abx()
    {
        m_nUpdates++;
    }

    // Render: while a shell and a view are set, one frame of the visible windows from the root down,
    // render group by render group in the order of their GL layers.
    public static void abw()
    {
        if (m_Shell == null || m_View == null)
            return;
        List<string> frame = new List<string>();
        foreach (int grp in Enumerable.Range(0, m_GLLayers.Length).OrderBy(g => m_GLLayers[g]))
            Draw(m_Root, grp, frame);
        m_Shell.Frames.Add(frame.ToArray());
    }

    private static void Draw(Window w, int grp, List<string> frame)
    {
        if (w == null || !Window.Bool(w, "Visible", true))
            return;
        if ((int)Window.Number(w, "RenderGroup") == grp)
            frame.Add(w.m_Name);
        foreach (Window child in w.m_Children)
            Draw(child, grp, frame);
    }

    // Terminate
    public static void abv()
    {
        m_Windows.Clear();
        m_Subscriptions.Clear();
        m_Root = m_Active = m_Modal = null;
        m_Shell = null;
        m_View = null;
        m_LuaModule = null;
    }

    // SetGLRenderWin
    public static void abu(void* render_win)
    {
        m_Shell = Pointer.Resolve(render_win) as GLShell;
    }

    // SetGLLayerForRenderGrpEx
    public static bool abt(uint grp_idx, int layer)
    {
        if (grp_idx >= m_GLLayers.Length || layer < 0)
            return false;
        m_GLLayers[grp_idx] = layer;
        return true;
    }

    // Setup2DView
    public static void abs(void* view)
    {
        m_View = Pointer.Resolve(view) as View2D;
    }

    // Close2DView
    public static void abr()
    {
        m_View = null;
    }

    // SetDynamicRenderZ
    public static void abq(bool b_flag)
    {
        m_bDynamicRenderZ = b_flag;
    }

    // SetFontFileComPath
    public static bool abp(sbyte* path)
    {
        string s_path = Str(path);
        if (!Directory.Exists(s_path))
            return false;
        m_FontPath = s_path;
        return true;
    }

    // InjectEvent: false for a missing target, or when a handler throws (the exception is printed).
    public static bool abo(UEvent* e)
    {
        string evt_name = Marshal.PtrToStringAnsi(e->m_pName);
        Window target = Find(Marshal.PtrToStringAnsi(e->m_pTarget));
        if (target == null)
            return false;
        bool b_result = true;
        foreach (Subscription sub in m_Subscriptions.ToArray())
        {
            if (sub.m_EventName != evt_name || (sub.m_hWnd != target.m_hWnd && sub.m_WidgetType != target.m_Type))
                continue;
            if (sub.m_pFunctor != IntPtr.Zero)
                b_result &= Call((CEventFunctor*)sub.m_pFunctor);
            else if (m_LuaModule != null)
                m_LuaModule.Calls.Add(sub.m_Script);
        }
        return b_result;
    }

    private static bool Call(CEventFunctor* pFunctor)
    {
        FendeVan.EventFunctor functor = (FendeVan.EventFunctor)GCHandle.FromIntPtr(new IntPtr(pFunctor->m_hFunctor)).Target;
        if (functor == null)
            return true;
        CEventArgs* pArgs = (CEventArgs*)@new((uint)sizeof(CEventArgs));
        FendeVan.EventArgs args = new FendeVan.EventArgs();
        try
        {
            args.__SetImpl(pArgs);
            functor.Invoke(args);
            return true;
        }
        catch (Exception ex)
        {
            TSUNGUIX.CPrinter.printException(ex);
            return false;
        }
        finally
        {
            args.Dispose();
            delete(pArgs);
        }
    }

    // UnloadScheme
    public static bool abm(sbyte* name)
    {
        string scheme = Str(name);
        List<Window> doomed = m_Windows.Values.Where(w => w.Scheme == scheme).ToList();
        foreach (Window w in doomed)
            Destroy(w);
        return doomed.Count > 0;
    }

    // IsExistentWidget
    public static bool abl(sbyte* name)
    {
        return Find(Str(name)) != null;
    }

    // RegisterLibToLuaWrap
    public static bool abi(void* lua_wrap)
    {
        LuaWrapper wrapper = Pointer.Resolve(lua_wrap) as LuaWrapper;
        return wrapper != null && Register(wrapper.m_LuaState);
    }

    // RegisterLibToLuaState
    public static bool abh(void* lua_state)
    {
        return Register(Pointer.Resolve(lua_state) as LuaState);
    }

    private static bool Register(LuaState lua_state)
    {
        if (lua_state == null)
            return false;
        lua_state.m_bLibRegistered = true;
        return true;
    }

    // SetupLuaScriptModule
    public static bool abg(void* lua_state)
    {
        LuaState state = Pointer.Resolve(lua_state) as LuaState;
        if (state == null || !state.m_bLibRegistered)
            return false;
        m_LuaModule = state;
        return true;
    }
}
