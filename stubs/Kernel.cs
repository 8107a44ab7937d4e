// Stand-in for the native TsunGui engine's kernel (TsunKnl) and allocator (Keel), which are not in this
// repository. The host objects (GL shell, 2D view, Lua state, Lua wrapper) are plain classes that a
// program makes and hands to FendeVan.System through a Pointer; they record what the engine does.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TsunKnl
{
    /// <summary>
    /// An untyped native pointer. The factories wrap a host object in a GCHandle, from which the
    /// engine finds the object again.
    /// </summary>
    public class Pointer
    {
        private unsafe void* m_p;

        public unsafe Pointer(void* p)
        {
            m_p = p;
        }

        public unsafe void* Get()
        {
            return m_p;
        }

        public static Pointer MakeFromGLShell(GLShell shell)
        {
            return Wrap(shell);
        }

        public static Pointer MakeFromView2D(View2D view)
        {
            return Wrap(view);
        }

        public static Pointer MakeFromLuaWrapper(LuaWrapper lua_wrap)
        {
            return Wrap(lua_wrap);
        }

        public static Pointer MakeLuaState(LuaState lua_state)
        {
            return Wrap(lua_state);
        }

        private static unsafe Pointer Wrap(object host)
        {
            return new Pointer(GCHandle.ToIntPtr(GCHandle.Alloc(host)).ToPointer());
        }

        /// <summary>
        /// The host object a factory wrapped, or null for a null pointer.
        /// </summary>
        internal static unsafe object Resolve(void* p)
        {
            return p == null ? null : GCHandle.FromIntPtr(new IntPtr(p)).Target;
        }
    }

    /// <summary>
    /// An event by name, fired on the window named target. It owns its native event until Dispose.
    /// </summary>
    public class Event : IDisposable
    {
        private unsafe TSUNGUI.UEvent* m_pImpl;

        public unsafe Event(string name, string target)
        {
            m_pImpl = (TSUNGUI.UEvent*)Module1.@new((uint)sizeof(TSUNGUI.UEvent));
            m_pImpl->m_pName = Marshal.StringToHGlobalAnsi(name);
            m_pImpl->m_pTarget = Marshal.StringToHGlobalAnsi(target);
        }

        public unsafe Pointer GetImplPtr()
        {
            return new Pointer(m_pImpl);
        }

        public unsafe void Dispose()
        {
            if (m_pImpl != null)
            {
                Marshal.FreeHGlobal(m_pImpl->m_pName);
                Marshal.FreeHGlobal(m_pImpl->m_pTarget);
                Module1.delete(m_pImpl);
                m_pImpl = null;
            }
        }
    }

    public static class SOA
    {
        public static unsafe void FreeSOA(Keel.AllocatorHandle* pSOA)
        {
            Marshal.FreeHGlobal(new IntPtr(pSOA));
        }
    }

    /// <summary>
    /// Stand-in GL shell: each frame rendered into it is the list of window names drawn, in order.
    /// </summary>
    public class GLShell
    {
        public List<string[]> Frames { get; } = new List<string[]>();
    }

    /// <summary>
    /// Stand-in 2D view: rendering needs one to be set up.
    /// </summary>
    public class View2D
    {
    }

    /// <summary>
    /// Stand-in Lua state: it records each script call made in it as script set, script, function.
    /// </summary>
    public class LuaState
    {
        public List<string[]> Calls { get; } = new List<string[]>();

        internal bool m_bLibRegistered;
    }

    /// <summary>
    /// Stand-in Lua wrapper over a Lua state: registering the library in it registers it in that state.
    /// </summary>
    public class LuaWrapper
    {
        public LuaWrapper(LuaState lua_state)
        {
            m_LuaState = lua_state;
        }

        internal readonly LuaState m_LuaState;
    }
}

namespace Keel
{
    /// <summary>
    /// The small-object allocator: the first Module1.@new creates it, SOA.FreeSOA frees it.
    /// </summary>
    public struct AllocatorHandle
    {
        public static unsafe AllocatorHandle* m_pSOA;
        public static unsafe AllocatorHandle* m_pAlloc;

        public static unsafe AllocatorHandle* Keel_GetSOA()
        {
            return m_pSOA;
        }
    }
}
