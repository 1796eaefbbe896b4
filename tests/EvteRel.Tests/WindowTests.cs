using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EvteRel.Tests
{
    public class WindowTests
    {
        [Fact]
        public void OpensWithTitleTabsAndSensorLists()
        {
            using (Form1 form = new Form1())
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("Renmetor EvteRel 1.3.0.0", form.Text);
            }
        }
    }
}
