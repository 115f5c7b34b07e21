/*
 * Checks that ProgressForm's Cancel button raises Canceled once and that its ProgressValue setter
 * throws ArgumentOutOfRangeException when given 101.
 */
using System;
using System.Windows.Forms;
using ADUX1020Driver;
using Xunit;

namespace ADUX1020Tool.Tests
{
    public class ProgressFormTests
    {
        [Fact]
        public void CancelButtonRaisesCanceled()
        {
            using (var form = new ProgressForm())
            {
                int canceled = 0;
                form.Canceled += (s, e) => canceled++;
                form.Show();
                Button cancel = (Button)form.Controls["btnCancel"];
                cancel.PerformClick();
                Assert.Equal(1, canceled);
                Assert.Throws<ArgumentOutOfRangeException>(() => form.ProgressValue = 101);
            }
        }
    }
}
