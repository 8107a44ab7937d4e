/*
 * Wraps a native multi-line edit box. The constructor hands a new MultiLineEditbox-kind
 * implementation to the Widget base and caches it as a WorkMultiLineEditboxWidget*. The Impl
 * property steps that pointer past the WorkWidget header to reach the CMultiLineEditboxWidget part
 * used by each forwarding method. The forwards cover read-only state, text limits and wrapping,
 * caret, scroll bars, lines, auto new line, selection and colour. Enum values cross the boundary
 * by numeric cast, and line text is returned as a managed copy. Dispose clears the cached pointer
 * and then disposes the base.
 */
using TSUNGUIX;

namespace FendeVan
{
    public class MultiLineEditboxWidget : Widget
    {
        /*************************************************************************
            Construction and Destruction
        *************************************************************************/
        public unsafe MultiLineEditboxWidget() : base(NewImpl<WorkMultiLineEditboxWidget>(FENDEVANX.EWidgetKind.MultiLineEditbox))
        {
            // __GetImpl returns the block the base received; the cast matches the NewImpl type
            // argument.
            m_pImplX = (WorkMultiLineEditboxWidget*)__GetImpl();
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
            return CMultiLineEditboxWidget.isReadOnly(Impl);
        }
        public unsafe void SetReadOnly(bool b_setting, bool b_drag_sel)
        {
            CMultiLineEditboxWidget.setReadOnly(Impl, b_setting, b_drag_sel);
        }
        public unsafe void SetReadOnly(bool b_setting)
        {
             // Shorter overload that fixes b_drag_sel to false, the same default the single-line
             // edit box uses.
             CMultiLineEditboxWidget.setReadOnly(Impl, b_setting, false);
        }

        /*************************************************************************
	        Functions for managing the text.
        *************************************************************************/

        public unsafe uint GetMaxTextLen()
        {
            return CMultiLineEditboxWidget.getMaxTextLen(Impl);
        }
        public unsafe void SetMaxTextLen(uint max_len)
        {
            CMultiLineEditboxWidget.setMaxTextLen(Impl, max_len);
        }
        public unsafe bool IsWordWrapped()
        {
            return CMultiLineEditboxWidget.isWordWrapped(Impl);
        }
        public unsafe void SetWordWrapped(bool b_setting)
        {
            CMultiLineEditboxWidget.setWordWrapped(Impl, b_setting);
        }
        public unsafe bool IsWordMode()
        {
            return CMultiLineEditboxWidget.isWordMode(Impl);
        }
        public unsafe void SetWordMode(bool b_setting)
        {
             CMultiLineEditboxWidget.setWordMode(Impl, b_setting);
        }

        public unsafe bool IsDynamicLineSpacing()
        {
            return CMultiLineEditboxWidget.isDynamicLineSpacing(Impl);
        }

        public unsafe void SetDynamicLineSpacing(bool b_setting)
        {
            CMultiLineEditboxWidget.setDynamicLineSpacing(Impl, b_setting);
        }

        /*************************************************************************
	        Methods for managing the caret position
        *************************************************************************/
        public unsafe uint GetCaretIndex()
        {
            return CMultiLineEditboxWidget.getCaretIndex(Impl);
        }
        public unsafe void SetCaretIndex(uint index)
        {
            CMultiLineEditboxWidget.setCaretIndex(Impl, index);
        }
        public unsafe bool IsEnsureCaretVisible()
        {
            return CMultiLineEditboxWidget.isEnsureCaretVisible(Impl);
        }
        public unsafe void SetEnsureCaretVisible(bool b_setting)
        {
            CMultiLineEditboxWidget.setEnsureCaretVisible(Impl, b_setting);
        }

        /*************************************************************************
	        Methods for managing scroll bar settings.
        *************************************************************************/
        public unsafe AutoObjStatus GetScrollbarStatus(bool b_vertical)
        {
            // An enum cast keeps the numeric value, so each AutoObjStatus member must have the
            // same number as its TSUNGUIX.EAutoObjStatus counterpart, or the status comes back
            // under the wrong name.
            return (AutoObjStatus)CMultiLineEditboxWidget.getScrollbarStatus(Impl, b_vertical);
        }

        public unsafe void SetScrollbarStatus(AutoObjStatus status, bool b_vertical)
        {
            // This is the reverse cast of the same mapping; a managed value with no native
            // counterpart is passed through as its raw number.
            CMultiLineEditboxWidget.setScrollbarStatus(Impl, (TSUNGUIX.EAutoObjStatus)status, b_vertical);
        }

        public unsafe void SetVScrollbarStepLine(bool b_setting)
        {
            // The value is forwarded unchanged; in this wrapper only the vertical scroll bar has a
            // step-line setting.
            CMultiLineEditboxWidget.setVScrollbarStepLine(Impl, b_setting);
        }

        /*************************************************************************
	        Methods for managing lines
        *************************************************************************/
        public unsafe uint GetLineCount()
        {
            return CMultiLineEditboxWidget.getLineCount(Impl);
        }

        public unsafe bool EraseLine(uint line)
        {
            // Returns the native result unchanged; this wrapper keeps no line state of its own to
            // update.
            return CMultiLineEditboxWidget.eraseLine(Impl, line);
        }

        public unsafe string GetLineText(uint line)
        {
            // Reads the native pointer as a null-terminated UTF-16 string and copies it, so the
            // result is unaffected by later edits to that line.
            return new string((char*)CMultiLineEditboxWidget.getLineText(Impl, line));
        }

        public unsafe float GetLineSpacing(uint line)
        {
            return CMultiLineEditboxWidget.getLineSpacing(Impl, line);
        }

        public unsafe void SetLineColorMode(bool b_setting)
        {
            CMultiLineEditboxWidget.setLineColorMode(Impl, b_setting);
        }

        /*************************************************************************
            Auto new line function
        *************************************************************************/
        public unsafe void SetTabForAutoNewLine(bool b_setting)
        {
            CMultiLineEditboxWidget.setTabForAutoNewLine(Impl, b_setting);
        }

        public unsafe void SetAutoNewLineTabCodepoint(uint cp)
        {
            // The value is forwarded unchanged, with no range check in this wrapper.
            CMultiLineEditboxWidget.setAutoNewLineTabCodepoint(Impl, cp);
        }

        /*************************************************************************
	        Methods for managing text selection.
        *************************************************************************/
        public unsafe void SetSelection(uint start_pos, uint end_pos)
        {
            // Positions are forwarded as given, with no ordering or range check in this wrapper.
            CMultiLineEditboxWidget.setSelection(Impl, start_pos, end_pos);
        }
        public unsafe void ClearSelection()
        {
            CMultiLineEditboxWidget.clearSelection(Impl);
        }

        public unsafe void SetCurTextColor(uint col)
        {
            CMultiLineEditboxWidget.setCurTextColor(Impl, col);
        }

        /*************************************************************************
            Implementation Data
        *************************************************************************/
        private unsafe WorkMultiLineEditboxWidget* m_pImplX;

        private unsafe CMultiLineEditboxWidget* Impl
        {
            // The offset is counted in bytes: with m_pImplX at address A, the
            // CMultiLineEditboxWidget part is at A + sizeof(WorkWidget). The byte* cast keeps the
            // step in bytes instead of whole WorkMultiLineEditboxWidget structs.
            get { return (CMultiLineEditboxWidget*)((byte*)m_pImplX + sizeof(FENDEVANX.WorkWidget)); }
        }

        private unsafe void InitFields()
        {
            m_pImplX = null;
        }

        /*************************************************************************
            Construction and Destruction
        *************************************************************************/

        protected override unsafe void Dispose(bool disposing)
        {
            // Both branches clear only the cached pointer and differ just in the flag passed on;
            // finally guarantees that the base Dispose runs.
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
