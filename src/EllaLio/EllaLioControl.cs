/*
 * A Windows Forms user control with no child controls of its own; construction only sets
 * font-based automatic scaling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace EllaLio
{
    public class EllaLioControl : UserControl
    {
        private System.ComponentModel.Container components;

        public EllaLioControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on explicit disposal, and finally ensures the
            // base control is still disposed if that throws.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void InitializeComponent()
        {
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
