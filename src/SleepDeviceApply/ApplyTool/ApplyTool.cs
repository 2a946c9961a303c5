/*
 * Reads two app settings once, on first use of the class. Each holds a comma-separated list that
 * the device apply page splits; a missing key makes type initialization fail.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Configuration;

namespace RMSSSWeb.SleepDeviceApply.ApplyTool
{
    public static class ApplyTool
    {
        public static string BusinessType = ConfigurationManager.AppSettings["BusinessType"].ToString();

        public static string CollectType = ConfigurationManager.AppSettings["CollectType"].ToString();

    }
}
