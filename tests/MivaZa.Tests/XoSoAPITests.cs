/*
 * Runs XoSoAPI against a live MayChuXoSo on a loopback port and checks what reaches the server and
 * the yearly log file. MayChuFixture opens a TcpListener on port 0, reads the port and stops it,
 * then exports the URL and credentials and starts the server there. xUnit builds one fixture per
 * test class, so both tests share the server and its dictionaries.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using LotteryServer;
using Xunit;

namespace MivaZa.Tests
{
    /// <summary>
    /// Starts the stand-in lottery server on a free loopback port and points XoSoAPI at it; the
    /// variables are set before XoSoAPI is first used, since its fields are read once.
    /// </summary>
    public class MayChuFixture
    {
        public readonly MayChuXoSo MayChu;

        public MayChuFixture()
        {
            var tcp = new TcpListener(IPAddress.Loopback, 0);
            tcp.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port;
            tcp.Stop();
            Environment.SetEnvironmentVariable("XOSO_API_URL", url);
            Environment.SetEnvironmentVariable("XOSO_API_USERNAME", "kiemthu");
            Environment.SetEnvironmentVariable("XOSO_API_PASSWORD", "mat-khau-kiem-thu");
            // These credentials match the exported variables, so the Authorization header XoSoAPI
            // sends equals the one the server expects; a mismatch gives 401.
            MayChu = new MayChuXoSo(url, "kiemthu", "mat-khau-kiem-thu");
            MayChu.BatDau();
        }
    }

    public class XoSoAPITests : IClassFixture<MayChuFixture>
    {
        private readonly MayChuXoSo mayChu;
        private readonly string fileLog = Path.Combine(Directory.GetCurrentDirectory(), "APILOG" + DateTime.Now.Year + ".txt");

        public XoSoAPITests(MayChuFixture fixture)
        {
            mayChu = fixture.MayChu;
        }

        private string[] DocLog()
        {
            // A missing log counts as zero lines, so the line difference still works on a first
            // run.
            return File.Exists(fileLog) ? File.ReadAllLines(fileLog) : new string[0];
        }

        [Fact]
        public void GuiKyQuayRoiGuiGiai_MayChuLuuLaiVaGhiLog()
        {
            // Only lines added after this count are checked, so entries from earlier runs don't
            // interfere.
            int soDong = DocLog().Length;

            Assert.Equal("", XoSoAPI.GuiKyQuay("add", "13/12/2026", "XSKT"));
            // Flat index 9 is stored as code_key giai-tu with index 4, so XoSoAPI splits the
            // position into a prize and a 1-based slot. Tư covers flat indices 6 to 12, so 9 is
            // its fourth slot.
            Assert.Equal("", XoSoAPI.GuiGiai("add", "XSKT", 9, "54321"));

            Assert.Equal("13/12/2026", mayChu.KyQuay["XSKT"]);
            Assert.Equal("54321", mayChu.Giai[("XSKT", "giai-tu", "4")]);
            string[] moi = DocLog().Skip(soDong).ToArray();
            Assert.Equal(2, moi.Length);
            Assert.Contains("/api/ticket?action=add", moi[0]);
            Assert.Contains("code_key: giai-tu, value: 54321, index: 4", moi[1]);
            // A successful call's log line ends with a tab followed by OK.
            Assert.All(moi, dong => Assert.EndsWith("\tOK", dong));
        }

        [Fact]
        public void GuiGiai_ChuaMoKyQuay_TraVeThongBaoCuaMayChu()
        {
            // No period was opened for CHUA-MO, so the server answers 404 with a message naming
            // the type. The asserts check that XoSoAPI passes this message through instead of its
            // own text.
            string thongBao = XoSoAPI.GuiGiai("add", "CHUA-MO", 0, "12");

            Assert.NotEqual("", thongBao);
            Assert.DoesNotContain("Lỗi API", thongBao);
            Assert.Contains("CHUA-MO", thongBao);
        }
    }
}
