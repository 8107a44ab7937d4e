using System;
using System.Runtime.InteropServices;
using TsunKnl;
namespace FendeVan
{
  /// <summary>
  /// Cons: Manager of the whole TsunGui engine
  /// </summary>
  public class System
  {
    /// <summary>
    /// This field is only set to null or deleted in this class and is kept for debugging.
    /// </summary>
    private unsafe static FendeVan.SOAPrinter* m_pSOAPrinter;//Debug
    unsafe static System()
    {
      m_pSOAPrinter = null;
    }

    /// <summary>
    /// Call it every frame
    /// </summary>
    public static void Update() 
    {
      Module1.abx();
    }

    /// <summary>
    /// Call it every frame
    /// </summary>
    public static void Render() 
    {
      Module1.abw();
    }
    
    //Destroy everything of this class
    /// <summary>
    /// Destroy everything about this class
    /// </summary>
    public static unsafe void Terminate() 
    {
      // The engine is shut down before its allocator is freed, so the engine can still release its
      // own memory through the allocator during shutdown.
      Module1.abv();

      Keel.AllocatorHandle* pSOA = Keel.AllocatorHandle.Keel_GetSOA();
      
      // The allocator may never have been created, for example when nothing was set up before
      // Terminate is called.
      if (null != pSOA) 
      {
        SOA.FreeSOA(pSOA);
      }
      // Both static handles are cleared even when there was nothing to free, so later code never
      // sees a handle to freed memory.
      Keel.AllocatorHandle.m_pSOA = null;
      Keel.AllocatorHandle.m_pAlloc = null;

      //For debug
      Module1.delete(m_pSOAPrinter);
      // Clearing the pointer keeps a second Terminate call from deleting the debug printer twice.
      m_pSOAPrinter = null;
    }

    /// <summary>
    /// Set the pointer of GL shell for rendering
    /// </summary>
    /// <param name="render_win">Implement class of TsunKnl.GLShell interface which is defined in C++ Library. Use TsunKnl.Pointer.MakeFrom[XXX]Shell().</param>
    public static unsafe void SetGLRenderWin(TsunKnl.Pointer render_win)
    {
      Module1.abu(render_win.Get());
    }

    /// <summary>
    /// Set a specified layer for rendering a specified render group
    /// </summary>
    /// <param name="grp_idx">Render group's index [0, 3]. ex: TsunGui.RenderGroup.MAIN.GetValue()</param>
    /// <param name="layer">GL's layer.</param> 
    /// <returns>Return true, if the layer is valid. Return false, if the layer is illegal.</returns>
    public static bool SetGLLayerForRenderGrpEx(uint grp_idx, int layer)
    {
      return Module1.abt(grp_idx, layer);
    }

    /// <summary>
    /// Set the pointer of TsunGui.View2D for rendering.
    /// </summary>
    /// <param name="view">Pointer of TsunGui.View2D</param>
    public static unsafe void Setup2DView(TsunKnl.Pointer view)
    {
      Module1.abs(view.Get());
    }

    /// <summary>
    /// Close the 2D view for rendering.
    /// </summary>
    public static void Close2DView()
    {
      Module1.abr();
    }

    /// <summary>
    /// To activate dynamic sorting mode for rendering
    /// </summary>
    /// <param name="b_flag">True or false</param>
    public static void SetDynamicRenderZ(bool b_flag) 
    {
      Module1.abq(b_flag);
    }

    /// <summary>
    /// Set the path for the font files
    /// </summary>
    /// <param name="path"></param>
    /// <returns>Return true, if the path is fine. Return false, if the path is wrong.</returns>
    public unsafe static bool SetFontFileComPath(string path) 
    {
      // The native side takes an ANSI string, so characters that do not fit the system code page
      // are changed during conversion.
      IntPtr ansi_path = Marshal.StringToHGlobalAnsi(path);
      // The using block frees the unmanaged copy of the path even if the native call throws.
      using (FendeVan.NativeAnsiString auto_path = new NativeAnsiString(ref ansi_path))
      {
        return Module1.abp(auto_path.GetAnsiP());
      }
    }

    /// <summary>
    /// To inject a event
    /// </summary>
    /// <param name="e"></param>
    /// <returns>Return false, if some definition(or reference) is wrong.</returns>
    public unsafe static bool InjectEvent(TsunKnl.Event e) 
    {
      // The event's implementation pointer is cast straight to the native event type, so the event
      // must come from this engine's own event classes.
      return Module1.abo((TSUNGUI.UEvent*)e.GetImplPtr().Get());
    }

    /// <summary>
    /// To unload a scheme, and all resource linked to it.
    /// </summary>
    /// <param name="name"></param>
    /// <returns>Return true, if unload a scheme, and all resource linked to it successfully. Return false, if it's a wrong name.</returns>
    public unsafe static bool UnloadScheme(string name)
    {
      // The scheme name is converted to ANSI in the same way as the font path, and the using block
      // frees that copy.
      IntPtr ansi_name = Marshal.StringToHGlobalAnsi(name);
      using (FendeVan.NativeAnsiString auto_name = new NativeAnsiString(ref ansi_name))
      {
        return Module1.abm(auto_name.GetAnsiP());
      }
    }

    /// <summary>
    /// To check if it's a widget or not
    /// </summary>
    /// <param name="name"></param>
    /// <returns>True or false</returns>
    public unsafe static bool IsExistentWidget(string name)
    {
      // The widget name is converted to ANSI in the same way, so a name with characters outside
      // the code page may not match.
      IntPtr ansi_name = Marshal.StringToHGlobalAnsi(name);
      using (FendeVan.NativeAnsiString auto_name = new NativeAnsiString(ref ansi_name))
      {
        return Module1.abl(auto_name.GetAnsiP());
      }
    }

    /// <summary>
    /// Register the libs of TsunGui to the lua wrapper
    /// </summary>
    /// <param name="lua_wrap">TsunKnl.Pointer.MakeFromLuaWrapper(...)</param>
    /// <returns>True or false</returns>
    public unsafe static bool RegisterLibToLuaWrap(TsunKnl.Pointer lua_wrap)
    {
      return Module1.abi(lua_wrap.Get());
    }

    /// <summary>
    /// Register the libs of TsunGui to the lua state
    /// </summary>
    /// <param name="lua_state">TsunKnl.Pointer.MakeLuaState(...)</param>
    /// <returns>True or false</returns>
    public unsafe static bool RegisterLibToLuaState(TsunKnl.Pointer lua_state) 
    {
      return Module1.abh(lua_state.Get());
    }

    /// <summary>
    /// Setup the script module on a GUI window to be the main script module.
    /// </summary>
    /// <param name="lua_state">TsunKnl.Pointer.MakeLuaState(...)</param>
    /// <returns>True or false</returns>
    public unsafe static bool SetupLuaScriptModule(TsunKnl.Pointer lua_state) 
    {
      return Module1.abg(lua_state.Get());
    }
  }
}
