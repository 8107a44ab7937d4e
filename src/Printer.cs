/*
 * Binds a managed printer object to a native one. The constructor creates the native printer and
 * registers this instance as its adapter, Print and the exception hooks forward to it, and Dispose
 * deletes it. Subclasses supply Execute. The native pointer is set in the constructor and cleared
 * on disposal, so a second Dispose does nothing.
 */
using System;
using FendeVan;
using TsunKnl;
using TSUNGUIX;
using System.Runtime.InteropServices;

namespace FendeVan
{
    public abstract partial class Printer : IDisposable
    {
        /*************************************************************************
	        Functions   
        *************************************************************************/
        public abstract int Execute(Pointer ptr);

        /*************************************************************************
	        Construction and Destruction
        *************************************************************************/
        public unsafe Printer()
        {
            WorkPrinter* ptr = CPrinter.create_printer();
            try
            {
                // A null result from create_printer leaves m_pPrinter null instead of throwing, so
                // later calls receive a null printer.
                if (ptr != null)
                {
                    m_pPrinter = CPrinter.__setPrinterAdapter(ptr, this);
                }
                else
                {
                    m_pPrinter = null;
                }
            }
            catch
            {
                // If registering the adapter throws, the new native printer is deleted before
                // rethrowing, so it does not outlive the failed constructor.
                CPrinter.delete_printer(ptr);
                throw;
            }
            
        }

        /// <summary>
        /// This is a virtual hook; an override that does not call the base skips the native
        /// beforePrintException call.
        /// </summary>
        unsafe public virtual void BeforePrintException()
        {
            CPrinter.beforePrintException(m_pPrinter);
        }

        unsafe public virtual void AfterPrintException()
        {
            CPrinter.afterPrintException(m_pPrinter);
        }

        unsafe public void Print(string str)
        {
            IntPtr strP = Marshal.StringToHGlobalAnsi(str);
            NativeAnsiString strS2C = new NativeAnsiString(ref strP);
            try
            {
                CPrinter.print(m_pPrinter, strS2C.GetAnsiP());
            }
            catch
            {
                strS2C.Dispose();
                throw;
            }
            strS2C.Dispose();
        }

        public unsafe TSUNGUIX.CPrinter* __GetImpl()
        {
            return m_pPrinter;
        }

        unsafe public void __disown__()
        {
            // The adapter field is read back as a GCHandle; clearing its Target keeps the handle
            // but drops its reference to this object. This requires m_pPrinter to still be set.
            GCHandle gch = (GCHandle)new IntPtr(m_pPrinter->CPrinter_m_pCPrinterAdapter);
            gch.Target = null;
        }
        /*************************************************************************
	        Implementation Data
        *************************************************************************/

        private unsafe TSUNGUIX.CPrinter* m_pPrinter;

        /// <summary>
        /// The native printer is owned here and deleted once.
        /// </summary>
        protected virtual unsafe void Dispose(bool disposing)
        {
            if (m_pPrinter != null)
                CPrinter.delete_printer((WorkPrinter*)m_pPrinter);
            m_pPrinter = null;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
