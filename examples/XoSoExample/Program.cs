/*
 * Sends one drawing period and then each of its prize results to the lottery server, printing the
 * server's answer for each call. The first argument is the ticket type, the second is the period,
 * and the rest are results in prize order. A result's position gives its prize, whose digit count
 * XoSoBUS must accept before the result is sent. XoSoAPI returns an empty string on success, which
 * is printed as OK.
 */
using System;
using System.Linq;
using MivaZa;

namespace XoSoExample
{
    /// <summary>
    /// Ví dụ: gửi một kỳ quay và các kết quả của nó, theo thứ tự GiaiEnums, lên máy chủ xổ số.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            // At least one result is required, and no more results than XoSoAPI.TEN_GIAI has
            // names. With exactly three arguments, only one result is sent, as index 0.
            if (args.Length < 3 || args.Length > XoSoAPI.TEN_GIAI.Length + 2)
            {
                Console.Error.WriteLine("Cách dùng: XoSoExample <ticket_type> <ticket_date> <result> [<result> ...] (tối đa " + XoSoAPI.TEN_GIAI.Length + " kết quả)");
                return 1;
            }
            string ticket_type = args[0];
            var bienBan = new BienBanModel
            {
                NgayQuaySo = DateTime.Today,
                KyQuay = args[1],
                KetQuaXoSo = args.Skip(2).ToList()
            };

            string message = XoSoAPI.GuiKyQuay("add", bienBan.KyQuay, ticket_type);
            Console.WriteLine("Kỳ quay " + bienBan.KyQuay + ": " + (message == "" ? "OK" : message));

            for (int i = 0; i < bienBan.KetQuaXoSo.Count; i++)
            {
                string ketQua = bienBan.KetQuaXoSo[i];
                // The position on the command line is cast to the enum, so a result given in the
                // wrong slot is checked against another prize's digit count.
                var giai = (GiaiEnums)i;
                if (!XoSoBUS.KiemTraNhapSo(ketQua, giai))
                {
                    Console.WriteLine(giai + " " + ketQua + ": sai số ký tự, không gửi");
                    continue;
                }
                // The flat position i is sent as it is, not the enum name.
                message = XoSoAPI.GuiGiai("add", ticket_type, i, ketQua);
                // TrimEnd drops the space that SoThanhChuUnicode writes after every digit,
                // including the last one.
                Console.WriteLine(giai + " " + ketQua + " (" + XoSoBUS.SoThanhChuUnicode(ketQua).TrimEnd() + "): " + (message == "" ? "OK" : message));
            }
            return 0;
        }
    }
}
