// Stand-in for the native TsunGui engine, which is not in this repository: the typed widgets whose
// statics take the typed part (C*Widget) of a Work*Widget. That part sits at byte 12, after the
// WorkWidget that names the window, and keeps its settings as the window's properties.
using System.Collections.Generic;
using FENDEVANX;
using TSUNGUI;

namespace TSUNGUIX
{
    public enum EAutoObjStatus
    {
        AOS_AUTO, AOS_FORCED, AOS_FORBIDDEN
    }

    public enum EStepBtnType
    {
        STEPBTN_DEC, STEPBTN_INC, STEPBTN_BOTH
    }

    public unsafe struct CEditboxWidget
    {
        public static bool isReadOnly(CEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "ReadOnly");
        }

        public static void setReadOnly(CEditboxWidget* p, bool b_setting, bool b_drag_sel)
        {
            Window w = WorkWidget.Of(p);
            Window.Set(w, "ReadOnly", b_setting);
            Window.Set(w, "DragSelection", b_drag_sel);
        }

        public static uint getMaxTextLen(CEditboxWidget* p)
        {
            return (uint)Window.Number(WorkWidget.Of(p), "MaxTextLen");
        }

        public static void setMaxTextLen(CEditboxWidget* p, uint len)
        {
            Window.Set(WorkWidget.Of(p), "MaxTextLen", len);
        }

        public static bool isTextMasked(CEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "TextMasked");
        }

        public static void setTextMasked(CEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "TextMasked", b_setting);
        }

        public static sbyte* getMaskChar(CEditboxWidget* p)
        {
            return Module1.Ansi(Window.Get(WorkWidget.Of(p), "MaskChar") ?? "*");
        }

        public static void setMaskChar(CEditboxWidget* p, sbyte* ch)
        {
            Window.Set(WorkWidget.Of(p), "MaskChar", Module1.Str(ch));
        }

        public static uint getCaretIndex(CEditboxWidget* p)
        {
            return (uint)Window.Number(WorkWidget.Of(p), "CaretIndex");
        }

        public static void setCaretIndex(CEditboxWidget* p, uint index)
        {
            Window.Set(WorkWidget.Of(p), "CaretIndex", index);
        }

        public static void setFollowCaret(CEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "FollowCaret", b_setting);
        }

        public static void setSelection(CEditboxWidget* p, uint start_pos, uint end_pos)
        {
            Window.Set(WorkWidget.Of(p), "Selection", start_pos, end_pos);
        }

        public static void clearSelection(CEditboxWidget* p)
        {
            Window.Set(WorkWidget.Of(p), "Selection");
        }
    }

    public struct WorkEditboxWidget
    {
        public WorkWidget m_Base;
        public CEditboxWidget m_Editbox;
    }

    /// <summary>
    /// The lines of a multi-line editbox are the lines of its text.
    /// </summary>
    public unsafe struct CMultiLineEditboxWidget
    {
        public static bool isReadOnly(CMultiLineEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "ReadOnly");
        }

        public static void setReadOnly(CMultiLineEditboxWidget* p, bool b_setting, bool b_drag_sel)
        {
            Window w = WorkWidget.Of(p);
            Window.Set(w, "ReadOnly", b_setting);
            Window.Set(w, "DragSelection", b_drag_sel);
        }

        public static uint getMaxTextLen(CMultiLineEditboxWidget* p)
        {
            return (uint)Window.Number(WorkWidget.Of(p), "MaxTextLen");
        }

        public static void setMaxTextLen(CMultiLineEditboxWidget* p, uint max_len)
        {
            Window.Set(WorkWidget.Of(p), "MaxTextLen", max_len);
        }

        public static bool isWordWrapped(CMultiLineEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "WordWrapped");
        }

        public static void setWordWrapped(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "WordWrapped", b_setting);
        }

        public static bool isWordMode(CMultiLineEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "WordMode");
        }

        public static void setWordMode(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "WordMode", b_setting);
        }

        public static bool isDynamicLineSpacing(CMultiLineEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "DynamicLineSpacing");
        }

        public static void setDynamicLineSpacing(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "DynamicLineSpacing", b_setting);
        }

        public static uint getCaretIndex(CMultiLineEditboxWidget* p)
        {
            return (uint)Window.Number(WorkWidget.Of(p), "CaretIndex");
        }

        public static void setCaretIndex(CMultiLineEditboxWidget* p, uint index)
        {
            Window.Set(WorkWidget.Of(p), "CaretIndex", index);
        }

        public static bool isEnsureCaretVisible(CMultiLineEditboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "EnsureCaretVisible");
        }

        public static void setEnsureCaretVisible(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "EnsureCaretVisible", b_setting);
        }

        public static EAutoObjStatus getScrollbarStatus(CMultiLineEditboxWidget* p, bool b_vertical)
        {
            return (EAutoObjStatus)(int)Window.Number(WorkWidget.Of(p), b_vertical ? "VertScrollbarStatus" : "HorzScrollbarStatus");
        }

        public static void setScrollbarStatus(CMultiLineEditboxWidget* p, EAutoObjStatus status, bool b_vertical)
        {
            Window.Set(WorkWidget.Of(p), b_vertical ? "VertScrollbarStatus" : "HorzScrollbarStatus", (int)status);
        }

        public static void setVScrollbarStepLine(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "VScrollbarStepLine", b_setting);
        }

        private static List<string> Lines(Window w)
        {
            string text = Window.Text(w);
            return text.Length == 0 ? new List<string>() : new List<string>(text.Split('\n'));
        }

        public static uint getLineCount(CMultiLineEditboxWidget* p)
        {
            return (uint)Lines(WorkWidget.Of(p)).Count;
        }

        public static bool eraseLine(CMultiLineEditboxWidget* p, uint line)
        {
            Window w = WorkWidget.Of(p);
            List<string> lines = Lines(w);
            if (line >= lines.Count)
                return false;
            lines.RemoveAt((int)line);
            Window.Set(w, "Text", string.Join("\n", lines));
            return true;
        }

        public static ushort* getLineText(CMultiLineEditboxWidget* p, uint line)
        {
            List<string> lines = Lines(WorkWidget.Of(p));
            return Module1.Uni(line < lines.Count ? lines[(int)line] : "");
        }

        public static float getLineSpacing(CMultiLineEditboxWidget* p, uint line)
        {
            return Module1.LineSpacing;
        }

        public static void setLineColorMode(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "LineColorMode", b_setting);
        }

        public static void setTabForAutoNewLine(CMultiLineEditboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "TabForAutoNewLine", b_setting);
        }

        public static void setAutoNewLineTabCodepoint(CMultiLineEditboxWidget* p, uint cp)
        {
            Window.Set(WorkWidget.Of(p), "AutoNewLineTabCodepoint", cp);
        }

        public static void setSelection(CMultiLineEditboxWidget* p, uint start_pos, uint end_pos)
        {
            Window.Set(WorkWidget.Of(p), "Selection", start_pos, end_pos);
        }

        public static void clearSelection(CMultiLineEditboxWidget* p)
        {
            Window.Set(WorkWidget.Of(p), "Selection");
        }

        public static void setCurTextColor(CMultiLineEditboxWidget* p, uint col)
        {
            Window.Set(WorkWidget.Of(p), "CurTextColor", col);
        }
    }

    public struct WorkMultiLineEditboxWidget
    {
        public WorkWidget m_Base;
        public CMultiLineEditboxWidget m_MultiLineEditbox;
    }

    /// <summary>
    /// The items of a listbox are its child windows; an item's text is the child's "Text".
    /// </summary>
    public unsafe struct CListboxWidget
    {
        public static uint TF_LEFT_ALIGNED = (uint)*Module1.TextFormatLeftAligned;
        public static uint TF_RIGHT_ALIGNED = (uint)*Module1.TextFormatRightAligned;
        public static uint TF_CENTRED = (uint)*Module1.TextFormatCentred;

        public static bool isArmEnabled(CListboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "ArmEnabled");
        }

        public static void setArmEnabled(CListboxWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "ArmEnabled", b_setting);
        }

        public static bool isSortEnabled(CListboxWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "SortEnabled");
        }

        public static void setSortEnabled(CListboxWidget* p, bool b_setting, bool b_ascend)
        {
            Window w = WorkWidget.Of(p);
            Window.Set(w, "SortEnabled", b_setting);
            Window.Set(w, "SortAscending", b_ascend);
        }

        public static void setCurSelBrushImage(CListboxWidget* p, sbyte* image_set, sbyte* image, uint col)
        {
            Window.Set(WorkWidget.Of(p), "CurSelBrushImage", Module1.Str(image_set), Module1.Str(image), col);
        }

        public static void setCurFont(CListboxWidget* p, sbyte* font_name)
        {
            Window.Set(WorkWidget.Of(p), "CurFont", Module1.Str(font_name));
        }

        public static void setCurTextCol(CListboxWidget* p, uint col)
        {
            Window.Set(WorkWidget.Of(p), "CurTextCol", col);
        }

        public static void setCurSelTextCol(CListboxWidget* p, uint col)
        {
            Window.Set(WorkWidget.Of(p), "CurSelTextCol", col);
        }

        public static void setCurTextFormat(CListboxWidget* p, uint tf)
        {
            Window.Set(WorkWidget.Of(p), "CurTextFormat", tf);
        }

        public static void removeAllItems(CListboxWidget* p)
        {
            Window.RemoveAllItems(WorkWidget.Of(p));
        }

        public static uint getItemCount(CListboxWidget* p)
        {
            return (uint)Window.Items(WorkWidget.Of(p)).Count;
        }

        public static bool isItemSelected(CListboxWidget* p, uint index)
        {
            return Window.Bool(Window.Item(WorkWidget.Of(p), index), "Selected");
        }

        public static void setItemSelected(CListboxWidget* p, uint index, bool b_setting, bool b_ensure_visible)
        {
            Window.Set(Window.Item(WorkWidget.Of(p), index), "Selected", b_setting);
        }

        public static void clearAllSelections(CListboxWidget* p)
        {
            foreach (Window item in Window.Items(WorkWidget.Of(p)))
                Window.Set(item, "Selected", false);
        }

        public static ushort* getItemText(CListboxWidget* p, uint index)
        {
            return Module1.Uni(Window.Text(Window.Item(WorkWidget.Of(p), index)));
        }

        public static void setItemTextCol(CListboxWidget* p, uint index, uint col, bool b_for_selected)
        {
            Window.Set(Window.Item(WorkWidget.Of(p), index), b_for_selected ? "SelTextCol" : "TextCol", col);
        }
    }

    public struct WorkListboxWidget
    {
        public WorkWidget m_Base;
        public CListboxWidget m_Listbox;
    }

    public unsafe struct CScrollbarWidget
    {
        public static bool isHotTracked(CScrollbarWidget* p)
        {
            return Window.Bool(WorkWidget.Of(p), "HotTracked");
        }

        public static void setHotTracked(CScrollbarWidget* p, bool b_setting)
        {
            Window.Set(WorkWidget.Of(p), "HotTracked", b_setting);
        }

        public static float getDocumentSize(CScrollbarWidget* p)
        {
            return (float)Window.Number(WorkWidget.Of(p), "DocumentSize");
        }

        public static void setDocumentSize(CScrollbarWidget* p, float size)
        {
            Window.Set(WorkWidget.Of(p), "DocumentSize", size);
        }

        public static float getPageSize(CScrollbarWidget* p)
        {
            return (float)Window.Number(WorkWidget.Of(p), "PageSize");
        }

        public static void setPageSize(CScrollbarWidget* p, float size)
        {
            Window.Set(WorkWidget.Of(p), "PageSize", size);
        }

        public static float getOverlapSize(CScrollbarWidget* p)
        {
            return (float)Window.Number(WorkWidget.Of(p), "OverlapSize");
        }

        public static void setOverlapSize(CScrollbarWidget* p, float size)
        {
            Window.Set(WorkWidget.Of(p), "OverlapSize", size);
        }

        public static float getStepSize(CScrollbarWidget* p, bool b_inc_step)
        {
            return (float)Window.Number(WorkWidget.Of(p), b_inc_step ? "IncStepSize" : "DecStepSize");
        }

        public static void setStepSize(CScrollbarWidget* p, float size, EStepBtnType type)
        {
            Window w = WorkWidget.Of(p);
            if (type != EStepBtnType.STEPBTN_INC)
                Window.Set(w, "DecStepSize", size);
            if (type != EStepBtnType.STEPBTN_DEC)
                Window.Set(w, "IncStepSize", size);
        }

        public static float getScrollPosition(CScrollbarWidget* p)
        {
            return (float)Window.Number(WorkWidget.Of(p), "ScrollPosition");
        }

        public static void setScrollPosition(CScrollbarWidget* p, float position)
        {
            Window.Set(WorkWidget.Of(p), "ScrollPosition", position);
        }
    }

    public struct WorkScrollbarWidget
    {
        public WorkWidget m_Base;
        public CScrollbarWidget m_Scrollbar;
    }
}
