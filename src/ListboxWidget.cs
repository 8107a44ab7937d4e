/*
 * Wraps a native list box. The constructor passes a new Listbox-kind implementation to the Widget
 * base and caches it as a WorkListboxWidget*. Each forwarding method reaches the CListboxWidget
 * part through Impl and calls a static CListboxWidget function. String arguments are copied to
 * unmanaged ANSI memory for the call and released afterward, while item text comes back as a
 * managed copy. Dispose clears the cached pointer before the base disposes.
 */
using System;
using System.Runtime.InteropServices;
using TSUNGUIX;

namespace FendeVan
{
    public class ListboxWidget : Widget
    {
        /*************************************************************************
            Construction and Destruction
        *************************************************************************/
        public unsafe ListboxWidget() : base(NewImpl<WorkListboxWidget>(FENDEVANX.EWidgetKind.Listbox))
        {
            // __GetImpl returns the implementation handed to the base constructor; the cast
            // matches the NewImpl type argument.
            m_pImplX = (WorkListboxWidget*)__GetImpl();
        }

        unsafe private void InitializeComponent()
        {
            m_pImplX = null;
        }

        /*************************************************************************
            Accessor functions for class.
        *************************************************************************/
        public unsafe bool IsArmEnabled()
        {
            return CListboxWidget.isArmEnabled(Impl);
        }
        public unsafe void SetArmEnabled(bool b_setting)
        {
            CListboxWidget.setArmEnabled(Impl, b_setting);
        }

        public unsafe bool IsSortEnabled()
        {
            return CListboxWidget.isSortEnabled(Impl);
        }
        public unsafe void SetSortEnabled(bool b_setting, bool b_ascend)
        {
            CListboxWidget.setSortEnabled(Impl, b_setting, b_ascend);
        }

        /*************************************************************************
            Managing the list and items
        *************************************************************************/
        public unsafe void SetCurSelBrushImage(string image_set, string image, uint col)
        {
            // image_set is marshalled first and image inside the first try. If creating the second
            // copy or the native call fails, the outer catch still releases the first. On success,
            // image is released before image_set.
            IntPtr image_setP = Marshal.StringToHGlobalAnsi(image_set);
            NativeAnsiString image_setS2C = new NativeAnsiString(ref image_setP);
            NativeAnsiString imageS2C;
            try
            {
                IntPtr imageP = Marshal.StringToHGlobalAnsi(image);
                imageS2C = new NativeAnsiString(ref imageP);
                try
                {
                    CListboxWidget.setCurSelBrushImage(Impl, image_setS2C.GetAnsiP(), imageS2C.GetAnsiP(), col);
                }
                catch
                {
                    // On the inner failure path, image is freed and the exception is rethrown, so
                    // the outer catch frees image_set too.
                    imageS2C.Dispose();
                    throw;
                }
                imageS2C.Dispose();
            }
            catch
            {
                image_setS2C.Dispose();
                throw;
            }
            image_setS2C.Dispose();
        }
        public unsafe void SetCurFont(string font_name)
        {
            // font_name goes to native code as an ANSI copy in unmanaged memory, which is released
            // on both the failure path and the normal path.
            IntPtr font_nameP = Marshal.StringToHGlobalAnsi(font_name);
            NativeAnsiString font_nameS2C = new NativeAnsiString(ref font_nameP);
            try
            {
                CListboxWidget.setCurFont(Impl, font_nameS2C.GetAnsiP());
            }
            catch
            {
                font_nameS2C.Dispose();
                throw;
            }
            font_nameS2C.Dispose();
        }

        public unsafe void SetCurTextCol(uint col)
        {
            CListboxWidget.setCurTextCol(Impl, col);
        }

        public unsafe void SetCurSelTextCol(uint col)
        {
            CListboxWidget.setCurSelTextCol(Impl, col);
        }

        /// <summary>
        /// These format flags for SetCurTextFormat are read from the native class's constants when
        /// ListboxWidget is first initialized, so they carry the native values.
        /// </summary>
        public unsafe static uint TF_LEFT_ALIGNED = CListboxWidget.TF_LEFT_ALIGNED;
        public unsafe static uint TF_RIGHT_ALIGNED = CListboxWidget.TF_RIGHT_ALIGNED;
        public unsafe static uint TF_CENTRED = CListboxWidget.TF_CENTRED;
        public unsafe void SetCurTextFormat(uint tf)
        {
            CListboxWidget.setCurTextFormat(Impl, tf);
        }

        public unsafe void RemoveAllItems()
        {
            CListboxWidget.removeAllItems(Impl);
        }
        public unsafe uint GetItemCount()
        {
            return CListboxWidget.getItemCount(Impl);
        }

        public unsafe bool IsItemSelected(uint index)
        {
            return CListboxWidget.isItemSelected(Impl, index);
        }
        public unsafe void SetItemSelected(uint index, bool b_setting, bool b_ensure_visible)
        {
            CListboxWidget.setItemSelected(Impl, index, b_setting, b_ensure_visible);
        }
        public unsafe void SetItemSelected(uint index, bool b_setting)
        {
            // Shorter overload that fixes b_ensure_visible to true.
            CListboxWidget.setItemSelected(Impl, index, b_setting, true);
        }

        public unsafe void ClearAllSelections()
        {
            CListboxWidget.clearAllSelections(Impl);
        }

        public unsafe string GetItemText(uint index)
        {
            // The native pointer is read as a null-terminated UTF-16 string and copied, so the
            // returned string does not change if the item is later edited.
            return new string((char*)CListboxWidget.getItemText(Impl, index));
        }
        public unsafe void SetItemTextCol(uint index, uint col, bool b_for_selected)
        {
            CListboxWidget.setItemTextCol(Impl, index, col, b_for_selected);
        }

        /*************************************************************************
            Implementation Data
        *************************************************************************/
        private unsafe WorkListboxWidget* m_pImplX;

        private unsafe CListboxWidget* Impl
        {
            // Offsets the cached pointer by sizeof(WorkWidget) bytes: with m_pImplX at address A,
            // the CListboxWidget part is at A + sizeof(WorkWidget).
            get { return (CListboxWidget*)((byte*)m_pImplX + sizeof(FENDEVANX.WorkWidget)); }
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
            // Only the cached pointer is cleared; finally then forwards the same flag to the base
            // Dispose even if clearing throws.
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
