/*
 * Checks that the login, frame, desktop and chart screens open with a known marker, and that
 * logging in leads to the frame page.
 */
using Xunit;

namespace RMSSSWeb.Tests
{
    public class FrameTests
    {
        [Theory]
        [InlineData("WebLogin.aspx", "ibtnLogin")]
        [InlineData("WebDefault.aspx", "SleepDeviceApply/DeviceApplyInput.aspx")]
        [InlineData("DeskTop.aspx", "欢迎使用睡眠监测服务系统")]
        [InlineData("SleepAnalysis/DataChart.aspx", "tbDrawing")]
        public void FrameScreenOpens(string path, string expected)
        {
            Assert.Contains(expected, WebPage.Open(path).Html);
        }

        [Fact]
        public void LoginButtonLeadsToDefaultPage()
        {
            // An image button posts its click point as name.x and name.y, so both fields are sent
            // for ibtnLogin to count as clicked.
            WebPage page = WebPage.Open("WebLogin.aspx").Post("WebDefault.aspx", "ibtnLogin.x", "1", "ibtnLogin.y", "1");
            Assert.Contains("SleepUserManager/SleepUserManager.aspx", page.Html);
            Assert.Contains("DeskTop.aspx", page.Html);
        }
    }
}
