/*
 * Wraps a native edit box for managed callers. The constructor passes a new Editbox-kind
 * implementation to the Widget base, then caches the base's implementation pointer as a
 * WorkEditboxWidget*. Each forwarding method reaches the CEditboxWidget part through the Impl
 * property, which steps that cached pointer past the WorkWidget header, and hands it to a static
 * CEditboxWidget function. Strings cross the boundary as ANSI copies in unmanaged memory. Dispose
 * nulls the cached pointer before the base disposes.
 */
using System;
using System.Runtime.InteropServices;
using TSUNGUIX;

namespace FendeVan
{
    public class EditboxWidget : Widget
    {
        /*************************************************************************
            Construction and Destruction
        *************************************************************************/

        public unsafe EditboxWidget() : base(NewImpl<WorkEditboxWidget>(FENDEVANX.EWidgetKind.Editbox))
        {
            // The base constructor has already run with the new implementation, so __GetImpl
            // returns it here; the cast matches the type argument given to NewImpl above.
            m_pImplX = (WorkEditboxWidget*)__GetImpl();
        }

        unsafe private void InitializeComponent()
        {
            m_pImplX = null;
        }

        /*************************************************************************
            Accessors
        *************************************************************************/

        public unsafe bool IsReadOnly()
        {
            return CEditboxWidget.isReadOnly(Impl);
        }
        public unsafe void SetReadOnly(bool b_setting, bool b_drag_sel)
        {
            CEditboxWidget.setReadOnly(Impl, b_setting, b_drag_sel);
        }
        public unsafe void SetReadOnly(bool b_setting)
        {
            // Shorter overload that fixes b_drag_sel to false.
            CEditboxWidget.setReadOnly(Impl, b_setting, false);
        }

        /*************************************************************************
            Function for managing text settings.
        *************************************************************************/

        public unsafe void SetMaxTextLen(uint len)
        {
            CEditboxWidget.setMaxTextLen(Impl, len);
        }
        public unsafe uint GetMaxTextLen()
        {
            return CEditboxWidget.getMaxTextLen(Impl);
        }

        public unsafe bool IsTextMasked()
        {
            return CEditboxWidget.isTextMasked(Impl);
        }
        public unsafe void SetTextMasked(bool b_setting)
        {
            CEditboxWidget.setTextMasked(Impl, b_setting);
        }
        public unsafe void SetMaskChar(char ch)
        {
            // The char becomes a one-character string, copied to unmanaged memory in the system
            // ANSI code page, because setMaskChar is given the wrapper's ANSI pointer rather than
            // a char.
            IntPtr p = Marshal.StringToHGlobalAnsi(new string(ch, 1));
            NativeAnsiString s = new NativeAnsiString(ref p);
            try
            {
                CEditboxWidget.setMaskChar(Impl, s.GetAnsiP());
            }
            catch
            {
                // The wrapper is released here before rethrowing, and the normal path releases it
                // after the call, so it is freed once on either path.
                s.Dispose();
                throw;
            }
            s.Dispose();
        }
        public unsafe char GetMaskChar()
        {
            // Builds a managed string from the native result and keeps only its first character;
            // an empty native result would make the [0] index throw IndexOutOfRangeException.
            return new string(CEditboxWidget.getMaskChar(Impl))[0];
        }

        /*************************************************************************
            Methods for managing the caret position and text selection
        *************************************************************************/

        public unsafe uint GetCaretIndex()
        {
            return CEditboxWidget.getCaretIndex(Impl);
        }
        public unsafe void SetCaretIndex(uint index)
        {
            CEditboxWidget.setCaretIndex(Impl, index);
        }

        public unsafe void SetFollowCaret(bool b_setting)
        {
            CEditboxWidget.setFollowCaret(Impl, b_setting);
        }

        public unsafe void SetSelection(uint start_pos, uint end_pos)
        {
            CEditboxWidget.setSelection(Impl, start_pos, end_pos);
        }
        public unsafe void ClearSelection()
        {
            CEditboxWidget.clearSelection(Impl);
        }

        /*************************************************************************
            Implementation Data
        *************************************************************************/
        private unsafe WorkEditboxWidget* m_pImplX;

        private unsafe CEditboxWidget* Impl
        {
            // The offset is counted in bytes: the CEditboxWidget part starts right after a
            // WorkWidget-sized header, so with m_pImplX at address A this yields A +
            // sizeof(WorkWidget). Casting through byte* keeps the step in bytes rather than in
            // whole WorkEditboxWidget structs.
            get { return (CEditboxWidget*)((byte*)m_pImplX + sizeof(FENDEVANX.WorkWidget)); }
        }

        unsafe private void InitFields()
        {
            m_pImplX = null;
        }

        /*************************************************************************
            Construction and Destruction
        *************************************************************************/

        protected override unsafe void Dispose(bool disposing)
        {
            // Both branches do the same work and differ only in the flag passed on. The finally
            // block makes sure base cleanup runs even if clearing throws. This override frees no
            // native memory itself.
            if (disposing)
            {
                try
                {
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
                    m_pImplX = null;
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
