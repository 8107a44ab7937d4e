/*
 * Wraps a native scroll bar. The constructor gives the Widget base a new Scrollbar-kind
 * implementation and caches it as a WorkScrollbarWidget*. Impl steps past the WorkWidget header to
 * the CScrollbarWidget part, which each get/set pair uses for hot tracking, document, page,
 * overlap and step sizes, and scroll position. Sizes and position are floats forwarded unchanged,
 * with no range checks here. Dispose clears the cached pointer before the base disposes.
 */
using TSUNGUIX;

namespace FendeVan
{
    public class ScrollbarWidget : Widget
    {
        /*************************************************************************
            Construction and Destruction
        *************************************************************************/
        public unsafe ScrollbarWidget() : base(NewImpl<WorkScrollbarWidget>(FENDEVANX.EWidgetKind.Scrollbar))
        {
            m_pImplX = (WorkScrollbarWidget*)__GetImpl();
        }

        unsafe private void InitializeComponent()
        {
            m_pImplX = null;
        }

        /*************************************************************************
            Accessors
        *************************************************************************/
        
        public unsafe bool IsHotTracked()
        {
            return CScrollbarWidget.isHotTracked(Impl);
        }
        public unsafe void SetHotTracked(bool b_setting)
        {
            CScrollbarWidget.setHotTracked(Impl, b_setting);
        }

        public unsafe float GetDocumentSize()
        {
            return CScrollbarWidget.getDocumentSize(Impl);
        }
        public unsafe void SetDocumentSize(float size)
        {
            CScrollbarWidget.setDocumentSize(Impl, size);
        }

        public unsafe float GetPageSize()
        {
            return CScrollbarWidget.getPageSize(Impl);
        }
        public unsafe void SetPageSize(float size)
        {
            CScrollbarWidget.setPageSize(Impl, size);
        }

        public unsafe float GetOverlapSize()
        {
            return CScrollbarWidget.getOverlapSize(Impl);
        }
        public unsafe void SetOverlapSize(float size)
        {
            CScrollbarWidget.setOverlapSize(Impl, size);
        }

        public unsafe float GetStepSize(bool b_inc_step)
        {
            // The getter picks one step size with a bool, while the setters use a StepBtnType, so
            // the two do not map one to one in this wrapper.
            return CScrollbarWidget.getStepSize(Impl, b_inc_step);
        }
        public unsafe void SetStepSize(float size, StepBtnType type)
        {
            // An enum cast keeps the numeric value, so StepBtnType members must share their
            // numbers with TSUNGUIX.EStepBtnType.
            CScrollbarWidget.setStepSize(Impl, size, (TSUNGUIX.EStepBtnType)type);
        }
        public unsafe void SetStepSize(float size)
        {
            // Shorter overload that applies size to STEPBTN_BOTH.
            CScrollbarWidget.setStepSize(Impl, size, TSUNGUIX.EStepBtnType.STEPBTN_BOTH);
        }

        public unsafe float GetScrollPosition()
        {
            return CScrollbarWidget.getScrollPosition(Impl);
        }
        public unsafe void SetScrollPosition(float position)
        {
            CScrollbarWidget.setScrollPosition(Impl, position);
        }

        /*************************************************************************
            Implementation Data
        *************************************************************************/
        private unsafe WorkScrollbarWidget* m_pImplX;

        private unsafe CScrollbarWidget* Impl
        {
            // With m_pImplX at address A, this returns A + sizeof(WorkWidget); the byte* cast
            // keeps the offset in bytes.
            get { return (CScrollbarWidget*)((byte*)m_pImplX + sizeof(FENDEVANX.WorkWidget)); }
        }

        private unsafe void InitFields()
        {
            m_pImplX = null;
        }

        protected override unsafe void Dispose(bool disposing)
        {
            // Only the cached pointer is cleared; finally still forwards the same flag to the base
            // Dispose.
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
