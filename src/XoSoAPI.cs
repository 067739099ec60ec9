/*
 * Posts draw sessions and single prize numbers to a remote HTTP API as form-encoded data, and
 * reports each outcome as a string. GuiKyQuay and GuiGiai each build a URL from the base address
 * plus an action query, send it through GuiNhanDuLieu, then append one tab-separated line to a
 * yearly log file through WriteLog before returning the message. An empty return means the server
 * answered with error_code "200". Any other text is either the server's message or an exception
 * text prefixed with "Lỗi API: ". The base URL and the Basic credentials are read from environment
 * variables once, when the class is first used.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace MivaZa
{
    /// <summary>
    /// Shape of the JSON body the server sends back; only error_code and message are read.
    /// </summary>
    public class TicketResponse
    {
        public string error_code { get; set; }
        public string message { get; set; }
    }
    public class XoSoAPI
    {
        /// <summary>
        /// Static initializers run once per process, so changing the environment variables
        /// afterwards has no effect; the value after ?? is used when a variable is unset.
        /// </summary>
        private static string UrlAPI = Environment.GetEnvironmentVariable("XOSO_API_URL") ?? "https://lottery.example";
        private static string Username = Environment.GetEnvironmentVariable("XOSO_API_USERNAME") ?? "api@lottery.example";
        private static string Password = Environment.GetEnvironmentVariable("XOSO_API_PASSWORD") ?? "<password>";

        /// <summary>
        /// {0} receives the action argument, and the formatted path is appended to UrlAPI.
        /// </summary>
        private const string TAO_KY_QUAY = "/api/ticket?action={0}";
        private const string TAO_GIAI = "/api/processprizes?action={0}";

        /// <summary>
        /// Each call makes its own HttpClient and sets a Basic header from Username:Password,
        /// ASCII-encoded and then Base64-encoded. The catch turns any failure into a returned
        /// message rather than a throw: a network error, a body that is not JSON, or a null
        /// deserialization result that makes error_code throw.
        /// </summary>
        async private static Task<string> GuiNhanDuLieu(string Url, FormUrlEncodedContent requestContent)
        {
            try
            {
                using var client = new HttpClient();
                string svcCredentials = Convert.ToBase64String(Encoding.ASCII.GetBytes(Username + ":" + Password));
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic", svcCredentials);

                using HttpResponseMessage response = client.PostAsync(Url, requestContent).Result;
                HttpContent responseContent = response.Content;
                string result = string.Empty;
                using (StreamReader reader = new StreamReader(await responseContent.ReadAsStreamAsync()))
                {
                    result = await reader.ReadToEndAsync();
                }
                var ticketResponse = JsonConvert.DeserializeObject<TicketResponse>(result);
                // Success is judged only by error_code in the body, not by the HTTP status.
                if (ticketResponse.error_code == "200") return "";
                else return ticketResponse.message;
            }
            catch (Exception e)
            {
                return "Lỗi API: " + e.Message;
            }
        }

        /// <summary>
        /// Appends to APILOG plus the four-digit current year plus .txt in the current working
        /// directory, so each year gets its own file; an empty message is logged as OK.
        /// </summary>
        static void WriteLog(string Url, string data, string message)
        {
            using (StreamWriter outputFile = new StreamWriter(Path.Combine(Directory.GetCurrentDirectory(), "APILOG" + DateTime.Now.Year.ToString() + ".txt"), true))
            {
                outputFile.WriteLine(Url + "\t" + DateTime.Now.ToString("yyyyMMdd-HH:mm:ss") + "\t" + data + "\t" + (message != "" ? message : "OK"));
            }
        }

        /// <summary>
        /// TEN_GIAI and INDEX_GIAI are parallel 18-entry arrays indexed by code_key, matching
        /// GiaiEnums values 0 to 17. Example: code_key 8 (GiaiTu_3) gives "giai-tu" and index 3.
        /// </summary>
        public static readonly string[] TEN_GIAI = { "giai-tam",
                                    "giai-bay",
                                    "giai-sau",
                                    "giai-sau",
                                    "giai-sau",
                                    "giai-nam",
                                    "giai-tu",
                                    "giai-tu",
                                    "giai-tu",
                                    "giai-tu",
                                    "giai-tu",
                                    "giai-tu",
                                    "giai-tu",
                                    "giai-ba",
                                    "giai-ba",
                                    "giai-nhi",
                                    "giai-nhat",
                                    "giai-dac-biet" };

        /// <summary>
        /// Position of the number within its tier, restarting at 1 for each new tier name.
        /// </summary>
        public static readonly int[] INDEX_GIAI = { 1, 1, 1, 2, 3, 1, 1, 2, 3, 4, 5, 6, 7, 1, 2, 1, 1, 1 };
      
        /// <summary>
        /// Hàm gửi giải lên server
        /// </summary>
        public static string GuiGiai(string action, string ticket_type, int code_key, string value)
        {
            // A code_key outside 0..17 throws IndexOutOfRangeException here, before any request is
            // sent; GuiGiai does not catch it.
            var Url = string.Format(UrlAPI + TAO_GIAI, action);
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("ticket_type", ticket_type ),
                new KeyValuePair<string, string>("code_key", TEN_GIAI[code_key] ),
                new KeyValuePair<string, string>("value", value),
                new KeyValuePair<string, string>("index", INDEX_GIAI[code_key].ToString())
            });

            // Reading message.Result blocks until the send finishes, so the log line and the
            // return always carry the final outcome.
            var message = GuiNhanDuLieu(Url, requestContent);
            var data = string.Format("ticket_type: {0}, code_key: {1}, value: {2}, index: {3}", ticket_type, TEN_GIAI[code_key], value, INDEX_GIAI[code_key].ToString());
            WriteLog(Url, data, message.Result);
            return message.Result;
           
        }


        /// <summary>
        /// Announces a draw session for a ticket date and ticket type, following the same send, log
        /// and return steps as GuiGiai.
        /// </summary>
        public static string GuiKyQuay(string action, string ticket_date, string ticket_type)
        {
            var Url = string.Format(UrlAPI + TAO_KY_QUAY, action);
            var requestContent = new FormUrlEncodedContent(new[]
            {
                new KeyValuePair<string, string>("ticket_type", ticket_type ),
                new KeyValuePair<string, string>("ticket_date", ticket_date ),
            });

            var message = GuiNhanDuLieu(Url, requestContent);
            var data = string.Format("ticket_type: {0}, ticket_date: {1}", ticket_type, ticket_date);
            WriteLog(Url, data, message.Result );
            return message.Result;
        }
    }
}
