/*
 * Code-behind for the chart page; its load handler is empty, so the page shows only what its
 * markup declares.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Lorbevel.RMSSS.Service;
using Lorbevel.RMSSS.Service.Interface;
using Lorbevel.RMSSS.Entity;

namespace RMSSSWeb.SleepAnalysis
{
    public partial class DataChart : System.Web.UI.Page
    {
       
        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
