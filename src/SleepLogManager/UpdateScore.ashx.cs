/*
 * Parses one packed score string from the strAllScores query value into a SleepLog and saves it
 * through SleepLog_BLL, writing no response body.
 */
using System;
using System.Web;
using System.Web.Services;
using Lorbevel.RMSSS.Entity;
using Lorbevel.RMSSS.Service;

namespace RMSSSWeb.SleepLogManager
{
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [WebService(Namespace = "http://tempuri.org/")]
    public class   UpdateScore : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/plain";
            SleepLog sl=new SleepLog();
            HttpRequest request = context.Request;
            string allScoe = request.QueryString["strAllScores"];
            int hIndex = allScoe.IndexOf("H");
            int iIndex = allScoe.IndexOf("I");
            int jIndex = allScoe.IndexOf("J");
            int kIndex = allScoe.IndexOf("K");
            int lIndex = allScoe.IndexOf("L");
            int endIndex = allScoe.IndexOf("S");
            // Each field is found by its marker letter: the id sits between the first character
            // and H, and each score starts two characters after its letter. For
            // x7H:1I:2J:3K:4L:5S:6.5, hIndex is 2, so the id is 7, and H reads from index 4 for
            // iIndex - hIndex - 2 = 1 character, giving 1; S reads to the end, giving 6.5.
            sl.Sl_id =Convert.ToInt32(allScoe.Substring(1, hIndex - 1));
            sl.Sl_H = Convert.ToInt32(allScoe.Substring(hIndex + 2, iIndex - hIndex-2));
            sl.Sl_I = Convert.ToInt32(allScoe.Substring(iIndex + 2, jIndex - iIndex-2));
            sl.Sl_J =Convert.ToInt32(allScoe.Substring(jIndex + 2, kIndex - jIndex-2));
            sl.Sl_K = Convert.ToInt32(allScoe.Substring(kIndex + 2, lIndex - kIndex-2));
            sl.Sl_L = Convert.ToInt32(allScoe.Substring(lIndex + 2, endIndex - lIndex-2));
            sl.Sl_SubjectiveScore = Double.Parse((allScoe.Substring(endIndex + 2)));
            //更新数据库
            SleepLog_BLL slb =  new SleepLog_BLL();
            slb.UpdateSleepLogBysl_id(sl);
        }


        /// <summary>
        /// Returning false makes the runtime use a fresh handler for every request.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
