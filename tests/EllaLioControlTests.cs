/*
 * Checks that an EllaLioControl added to a shown Form gets a window handle and font-based
 * auto-scaling, and that it reports IsDisposed after Dispose once the form has closed.
 */
using System.Windows.Forms;
using EllaLio;
using Xunit;

namespace FendeVan.Tests
{
    public class EllaLioControlTests
    {
        [Fact]
        public void HostedOnAForm_CreatesItsHandleAndDisposes()
        {
            EllaLioControl control = new EllaLioControl();
            using (Form form = new Form())
            {
                form.Controls.Add(control);
                form.Show();
                Assert.True(control.IsHandleCreated);
                Assert.Equal(AutoScaleMode.Font, control.AutoScaleMode);
                form.Close();
            }
            control.Dispose();
            Assert.True(control.IsDisposed);
        }
    }
}
