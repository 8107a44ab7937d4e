/*
 * Creates a native GridList-kind implementation through the Widget base and caches the base's
 * implementation pointer as a WorkGridListWidget*. It exposes no operations of its own beyond the
 * base. Dispose clears that cached pointer, then calls the base Dispose with the same flag from a
 * finally block, so the base call runs even if clearing fails.
 */
namespace FendeVan
{
    public class GridListWidget : Widget
    {
        /*************************************************************************
            Construction and Destruction
        *************************************************************************/
        public unsafe GridListWidget() : base(NewImpl<WorkGridListWidget>(FENDEVANX.EWidgetKind.GridList))
        {
            m_pImplX = (WorkGridListWidget*)__GetImpl();
        }

        private unsafe void InitializeComponent()
        {
            m_pImplX = null;
        }

        /*************************************************************************
            Implementation Data
        *************************************************************************/
        private unsafe WorkGridListWidget* m_pImplX;


        /*************************************************************************
            Construction and Destruction
        *************************************************************************/
        private unsafe void InitFields()
        {
            m_pImplX = null;
        }

        protected override unsafe void Dispose(bool disposing)
        {
            // Both branches are alike except for the flag passed on; this override frees no native
            // memory itself.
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
