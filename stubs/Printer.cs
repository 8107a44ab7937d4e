// Stand-in for the native TsunGui engine, which is not in this repository: its printer, which calls back
// into the managed FendeVan.Printer bound to it, and the debug SOA printer.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TSUNGUIX
{
    /// <summary>
    /// The native printer. CPrinter_m_pCPrinterAdapter is the GCHandle of its managed Printer.
    /// </summary>
    public unsafe struct CPrinter
    {
        public int CPrinter_m_pCPrinterAdapter;

        /// <summary>
        /// Live printers, oldest first; the newest is the engine's printer.
        /// </summary>
        private static readonly List<IntPtr> m_Printers = new List<IntPtr>();

        public static WorkPrinter* create_printer()
        {
            WorkPrinter* p = (WorkPrinter*)Module1.@new((uint)sizeof(WorkPrinter));
            m_Printers.Add(new IntPtr(p));
            return p;
        }

        public static CPrinter* __setPrinterAdapter(WorkPrinter* p, FendeVan.Printer printer)
        {
            p->m_Base.CPrinter_m_pCPrinterAdapter = GCHandle.ToIntPtr(GCHandle.Alloc(printer)).ToInt32();
            return &p->m_Base;
        }

        public static void delete_printer(WorkPrinter* p)
        {
            if (p->m_Base.CPrinter_m_pCPrinterAdapter != 0)
                GCHandle.FromIntPtr(new IntPtr(p->m_Base.CPrinter_m_pCPrinterAdapter)).Free();
            m_Printers.Remove(new IntPtr(p));
            Module1.delete(p);
        }

        private static FendeVan.Printer Adapter(CPrinter* p)
        {
            if (p == null || p->CPrinter_m_pCPrinterAdapter == 0)
                return null;
            return (FendeVan.Printer)GCHandle.FromIntPtr(new IntPtr(p->CPrinter_m_pCPrinterAdapter)).Target;
        }

        /// <summary>
        /// Hands the text to the managed Execute; nothing happens once the adapter is disowned.
        /// </summary>
        public static void print(CPrinter* p, sbyte* str)
        {
            FendeVan.Printer printer = Adapter(p);
            if (printer != null)
                printer.Execute(new TsunKnl.Pointer(str));
        }

        private static void print(CPrinter* p, string line)
        {
            IntPtr ansi = Marshal.StringToHGlobalAnsi(line);
            using (FendeVan.NativeAnsiString ansi_ = new FendeVan.NativeAnsiString(ref ansi))
            {
                print(p, ansi_.GetAnsiP());
            }
        }

        public static void beforePrintException(CPrinter* p)
        {
            print(p, "TsunGui: exception");
        }

        public static void afterPrintException(CPrinter* p)
        {
            print(p, "TsunGui: end of exception");
        }

        /// <summary>
        /// Prints an exception through the engine's printer, its message between the managed hooks.
        /// </summary>
        internal static void printException(Exception ex)
        {
            CPrinter* p = m_Printers.Count == 0 ? null : (CPrinter*)m_Printers[m_Printers.Count - 1];
            FendeVan.Printer printer = Adapter(p);
            if (printer == null)
                return;
            printer.BeforePrintException();
            print(p, ex.Message);
            printer.AfterPrintException();
        }
    }

    public struct WorkPrinter
    {
        public CPrinter m_Base;
    }
}

namespace FendeVan
{
    /// <summary>
    /// The engine's debug printer of the small-object allocator; FendeVan.System only frees it.
    /// </summary>
    public struct SOAPrinter
    {
    }
}
