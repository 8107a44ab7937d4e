// Stand-in for the native TsunGui engine, which is not in this repository: an engine window as the
// registry in Module1 keeps it, an event subscription, and the native event.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using FENDEVANX;

namespace TSUNGUI
{
    /// <summary>
    /// The native event: the names of the event and of its target window, as ANSI strings.
    /// </summary>
    public struct UEvent
    {
        public IntPtr m_pName;
        public IntPtr m_pTarget;
    }

    /// <summary>
    /// One subscription to an event: of one window, or of every window of a widget type; it calls a
    /// native functor or a script function.
    /// </summary>
    internal class Subscription
    {
        public string m_EventName;
        public int m_hWnd;
        public string m_WidgetType;
        public IntPtr m_pFunctor;
        public string[] m_Script;
    }

    /// <summary>
    /// A window. Its settings are string properties: a setter stores its values joined by ',' under
    /// its own name without "set", and the getter of that setting reads the same property.
    /// </summary>
    internal class Window
    {
        public Window(int h_wnd, string type, string name, EWidgetKind kind)
        {
            m_hWnd = h_wnd;
            m_Type = type;
            m_Name = name;
            m_Kind = kind;
        }

        public readonly int m_hWnd;
        public readonly string m_Type;
        public readonly EWidgetKind m_Kind;
        public string m_Name;
        public Window m_Parent;
        /// <summary>
        /// Children from the bottom of the z-order to the top.
        /// </summary>
        public readonly List<Window> m_Children = new List<Window>();
        public readonly Dictionary<string, string> m_Props = new Dictionary<string, string>();

        /// <summary>
        /// The text of the widget type before '/'; a type without one is of no scheme.
        /// </summary>
        public string Scheme
        {
            get
            {
                int i = m_Type.IndexOf('/');
                return i < 0 ? null : m_Type.Substring(0, i);
            }
        }

        // The helpers below take a null window (a holder with no window yet): getters then answer
        // the default and setters do nothing.

        public static string Get(Window w, string name)
        {
            string value;
            return w != null && w.m_Props.TryGetValue(name, out value) ? value : null;
        }

        public static void Set(Window w, string name, params object[] values)
        {
            if (w != null)
                w.m_Props[name] = string.Join(",", values.Select(v => Convert.ToString(v, CultureInfo.InvariantCulture)));
        }

        public static bool Bool(Window w, string name, bool b_default = false)
        {
            string value = Get(w, name);
            return value == null ? b_default : value == bool.TrueString;
        }

        public static double Number(Window w, string name)
        {
            string value = Get(w, name);
            return value == null ? 0 : double.Parse(value, CultureInfo.InvariantCulture);
        }

        public static string Text(Window w)
        {
            return Get(w, "Text") ?? "";
        }

        /// <summary>
        /// With b_local_only the window's own flag (true by default); otherwise its ancestors' too.
        /// </summary>
        public static bool Inherited(Window w, string name, bool b_local_only)
        {
            for (; w != null; w = b_local_only ? null : w.m_Parent)
            {
                if (!Bool(w, name, true))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// A list's items are its child windows, ordered by their text while sorting is enabled.
        /// </summary>
        public static List<Window> Items(Window w)
        {
            if (w == null)
                return new List<Window>();
            if (!Bool(w, "SortEnabled"))
                return new List<Window>(w.m_Children);
            Func<Window, string> text = Text;
            return (Bool(w, "SortAscending", true) ? w.m_Children.OrderBy(text, StringComparer.Ordinal)
                : w.m_Children.OrderByDescending(text, StringComparer.Ordinal)).ToList();
        }

        public static Window Item(Window w, uint index)
        {
            List<Window> items = Items(w);
            return index < items.Count ? items[(int)index] : null;
        }

        public static void RemoveAllItems(Window w)
        {
            foreach (Window item in Items(w))
                Module1.Destroy(item);
        }

        /// <summary>
        /// Moves the window to the top or the bottom of its siblings; always-on-top ones stay above
        /// the others. Returns whether its place changed.
        /// </summary>
        public bool Restack(bool b_top)
        {
            if (m_Parent == null)
                return false;
            List<Window> siblings = m_Parent.m_Children;
            int old_index = siblings.IndexOf(this);
            siblings.Remove(this);
            siblings.Insert(b_top ? siblings.Count : 0, this);
            List<Window> order = siblings.OrderBy(s => Bool(s, "AlwaysOnTop")).ToList();
            siblings.Clear();
            siblings.AddRange(order);
            return siblings.IndexOf(this) != old_index;
        }
    }
}
