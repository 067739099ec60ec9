// Stand-in for the lottery results server that XoSoAPI posts to, which can't be had here. It keeps
// the drawing periods and prizes it is sent in memory and answers as XoSoAPI reads it:
// {"error_code": "...", "message": "..."}, with "200" for success.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace LotteryServer
{
    public class MayChuXoSo
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string xacThuc;

        /// <summary>
        /// Kỳ quay đang mở: ticket_type -> ticket_date
        /// </summary>
        public readonly Dictionary<string, string> KyQuay = new Dictionary<string, string>();
        /// <summary>
        /// Giải đã nhận: (ticket_type, code_key, index) -> value
        /// </summary>
        public readonly Dictionary<(string, string, string), string> Giai = new Dictionary<(string, string, string), string>();

        public MayChuXoSo(string url, string username, string password)
        {
            listener.Prefixes.Add(url.TrimEnd('/') + "/");
            xacThuc = "Basic " + Convert.ToBase64String(Encoding.ASCII.GetBytes(username + ":" + password));
        }

        /// <summary>
        /// Starts listening and answers the requests one at a time on a background thread.
        /// </summary>
        public void BatDau()
        {
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    XuLy(listener.GetContext());
                }
            }) { IsBackground = true }.Start();
        }

        private void XuLy(HttpListenerContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            var (ma, thongBao) = TraLoi(context.Request, HttpUtility.ParseQueryString(body));
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery + " " + body + " -> " + ma + " " + thongBao);

            byte[] json = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new { error_code = ma, message = thongBao }));
            context.Response.StatusCode = int.Parse(ma);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(json, 0, json.Length);
            context.Response.Close();
        }

        private (string, string) TraLoi(HttpListenerRequest request, NameValueCollection form)
        {
            if (request.Headers["Authorization"] != xacThuc)
                return ("401", "Sai tên đăng nhập hoặc mật khẩu");

            string path = request.Url.AbsolutePath;
            string[] truong = path == "/api/ticket" ? new[] { "ticket_type", "ticket_date" }
                : path == "/api/processprizes" ? new[] { "ticket_type", "code_key", "value", "index" }
                : null;
            if (request.HttpMethod != "POST" || truong == null)
                return ("404", "Không có đường dẫn " + request.HttpMethod + " " + path);
            foreach (string ten in truong)
            {
                if (string.IsNullOrEmpty(form[ten]))
                    return ("400", "Thiếu trường " + ten);
            }

            string loaiVe = form["ticket_type"];
            if (path == "/api/ticket")
            {
                KyQuay[loaiVe] = form["ticket_date"];
                return ("200", "Đã mở kỳ quay " + form["ticket_date"] + " cho loại vé " + loaiVe);
            }
            if (!KyQuay.ContainsKey(loaiVe))
                return ("404", "Loại vé " + loaiVe + " chưa mở kỳ quay");
            Giai[(loaiVe, form["code_key"], form["index"])] = form["value"];
            return ("200", "Đã lưu " + form["code_key"] + " " + form["index"] + " = " + form["value"] + " cho kỳ quay " + KyQuay[loaiVe]);
        }
    }

    public static class Program
    {
        public static int Main()
        {
            string url = Environment.GetEnvironmentVariable("XOSO_API_URL");
            string username = Environment.GetEnvironmentVariable("XOSO_API_USERNAME");
            string password = Environment.GetEnvironmentVariable("XOSO_API_PASSWORD");
            if (url == null || username == null || password == null)
            {
                Console.Error.WriteLine("Cần đặt XOSO_API_URL, XOSO_API_USERNAME và XOSO_API_PASSWORD.");
                return 1;
            }
            new MayChuXoSo(url, username, password).BatDau();
            Console.WriteLine("Máy chủ xổ số giả đang nghe tại " + url);
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
