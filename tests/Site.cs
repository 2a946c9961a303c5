using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Net;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RMSSSWeb.Tests
{
    /// <summary>
    /// A page of the test site (run.sh serves it on 127.0.0.1:8081) as a browser holds it: its
    /// address, its HTML and the values of its form, which a click or postback sends back.
    /// </summary>
    public class WebPage
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromMinutes(5) };
        public const string Root = "http://127.0.0.1:8081/";

        public Uri Url;
        public string Html;
        public string Disposition;
        public byte[] Body;

        public static WebPage Open(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, new Uri(new Uri(Root), path)));
        }

        private static WebPage Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = Client.SendAsync(request).Result;
            WebPage page = new WebPage
            {
                Url = response.RequestMessage.RequestUri,
                Html = response.Content.ReadAsStringAsync().Result,
                Disposition = string.Join(";", response.Content.Headers.TryGetValues("Content-Disposition", out var d) ? d : new string[0]),
                Body = response.Content.ReadAsByteArrayAsync().Result
            };
            Assert.True(response.IsSuccessStatusCode, (int)response.StatusCode + " " + page.Url + "\n" + page.Html);
            return page;
        }

        /// <summary>
        /// The values the form would send: text and hidden inputs, checked boxes, chosen options.
        /// </summary>
        public Dictionary<string, string> Fields()
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>"))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                if (name == null || type == "submit" || type == "image" || type == "button" ||
                    ((type == "checkbox" || type == "radio") && !m.Value.Contains("checked")))
                {
                    continue;
                }
                fields[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, @"<select\b([^>]*)>(.*?)</select>", RegexOptions.Singleline))
            {
                MatchCollection options = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>");
                Match chosen = options.Cast<Match>().FirstOrDefault(o => o.Value.Contains("selected")) ?? options.Cast<Match>().FirstOrDefault();
                if (chosen != null && Attr(m.Groups[1].Value, "name") != null)
                {
                    fields[Attr(m.Groups[1].Value, "name")] = Attr(chosen.Value, "value");
                }
            }
            foreach (Match m in Regex.Matches(Html, @"<textarea\b([^>]*)>(.*?)</textarea>", RegexOptions.Singleline))
            {
                fields[Attr(m.Groups[1].Value, "name")] = WebUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            }
            return fields;
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, @"\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        /// <summary>
        /// Posts the form to its action (or to another page, for a cross-page button) with the
        /// given name/value pairs set over its own values; a null value removes the field.
        /// </summary>
        public WebPage Post(string action, params string[] pairs)
        {
            Dictionary<string, string> fields = Fields();
            for (int i = 0; i < pairs.Length; i += 2)
            {
                if (pairs[i + 1] == null)
                {
                    fields.Remove(pairs[i]);
                }
                else
                {
                    fields[pairs[i]] = pairs[i + 1];
                }
            }
            action = action ?? Attr(Regex.Match(Html, @"<form\b[^>]*>").Value, "action");
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, new Uri(Url, action));
            request.Content = new FormUrlEncodedContent(fields);
            return Send(request);
        }

        /// <summary>
        /// Clicks a submit button.
        /// </summary>
        public WebPage Click(string button, params string[] pairs)
        {
            return Post(null, pairs.Concat(new[] { button, "x" }).ToArray());
        }

        /// <summary>
        /// Runs __doPostBack(target, argument), as a link button, a pager link or an auto-postback list does.
        /// </summary>
        public WebPage PostBack(string target, string argument, params string[] pairs)
        {
            return Post(null, pairs.Concat(new[] { "__EVENTTARGET", target, "__EVENTARGUMENT", argument }).ToArray());
        }

        /// <summary>
        /// The postback name of a control in the grid or repeater row that contains the marker.
        /// </summary>
        public string Row(string grid, string marker, string control)
        {
            Match row = Regex.Matches(Html, "<tr.*?</tr>", RegexOptions.Singleline).Cast<Match>().FirstOrDefault(r => r.Value.Contains(marker));
            Assert.True(row != null, "no row with " + marker + " in\n" + Html);
            return grid + "$" + Regex.Match(row.Value, Regex.Escape(grid) + "\\$(ctl\\d+)\\$").Groups[1].Value + "$" + control;
        }

        /// <summary>
        /// The text inside the element whose id ends with the given id.
        /// </summary>
        public string Text(string idEnd)
        {
            Match m = Regex.Match(Html, "id=\"[^\"]*" + idEnd + "\"[^>]*>([^<]*)<");
            Assert.True(m.Success, "no element " + idEnd + " in\n" + Html);
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }
    }

    /// <summary>
    /// The test database rmsss_test (App.config), which run.sh makes anew.
    /// </summary>
    public static class Db
    {
        public static object Scalar(string sql, params object[] values)
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["RMSSS"].ConnectionString))
            {
                conn.Open();
                NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
                for (int i = 0; i < values.Length; i++)
                {
                    cmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                }
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// Adds a user and returns its uid.
        /// </summary>
        public static int User(string name, string sex = "男", int parentId = 0, string createTime = "2026-01-10 08:00", int memberNum = 0)
        {
            return (int)Scalar("INSERT INTO users (name, sex, age, parent_id, utype, createtime, membernum, phone) " +
                "VALUES (@p0, @p1, 40, @p2, @p3, @p4::timestamp, @p5, '13800000000') RETURNING uid",
                name, sex, parentId, (short)(parentId == 0 ? 1 : 2), createTime, memberNum);
        }

        /// <summary>
        /// A name no earlier test used, so that searches by it see only this test's rows.
        /// </summary>
        public static string UniqueName(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
        }
    }
}
