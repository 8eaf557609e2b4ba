using System.Windows.Forms;
using Xunit;

public class SmokeTests
{
    [Fact]
    public void Start()
    {
        using (var form = new MainForm())
        {
            var tabs = (TabControl)form.Controls.Find("mainTabs", true)[0];
            Assert.Equal(1, tabs.TabPages.Count);
        }
    }
}
