/*
 * Adapts a chain of managed handlers to the EventFunctor base. Handlers are added to and removed
 * from one multicast delegate, and Invoke runs them in order and reports whether any of them set
 * its result to true.
 */
using System;
using FendeVan;
namespace FendeVan
{
    public class EventDelegator : EventFunctor
    {
        public delegate void OnEvent(EventArgs args, out bool b_result);
        private OnEvent m_OnEvt;
        public EventDelegator(OnEvent on_evt) 
        {
            m_OnEvt = on_evt;
        }
        public EventDelegator()
        {
            m_OnEvt = null;
        }

        private void InitFields()
        {
            m_OnEvt = null;
        }
        public void Add(OnEvent on_evt)
        {
            if (on_evt != null)
                m_OnEvt += on_evt;
        }
        public void Del(OnEvent on_evt)
        {
            // Removal drops the last matching entry, so a handler added twice is still called once
            // after one Del.
            if (on_evt != null)
                m_OnEvt -= on_evt;
   	    }
        public void Clear()
		{
            m_OnEvt = null;
   	    }
        public override bool Invoke(EventArgs args)
        {
            if (m_OnEvt == null)
                return false;
            bool b_result = false;
            // Each handler is called separately because invoking the multicast delegate directly
            // would keep only the last handler's out value. Here the results are OR-ed, so false,
            // true, false gives true. A throwing handler stops the rest.
            Delegate[] list = m_OnEvt.GetInvocationList();
            for (int i = 0; i < list.Length; i++)
            {
                bool evt_result;
                ((OnEvent)list[i])(args, out evt_result);
                b_result |= evt_result;
            }
            return b_result;
        }
        private void InitializeComponent()
        {
            m_OnEvt = null;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    m_OnEvt = null;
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
                    m_OnEvt = null;
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
