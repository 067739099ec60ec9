/*
 * Checks XoSoBUS: the per-prize digit-count check, and two digit-by-digit word readers, one in
 * Unicode and one in VNI font encoding.
 */
using System;
using Xunit;

namespace MivaZa.Tests
{
    public class XoSoBUSTests
    {
        [Fact]
        public void KiemTraNhapSo_ChiNhanDungDoDaiCuaTungGiai()
        {
            // Độ dài theo thứ tự GiaiEnums: Tám, Bảy, Sáu 1-3, Năm, Tư 1-7, Ba 1-2, Nhì, Nhất, Đặc biệt
            int[] doDai = { 2, 3, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 6 };
            // Each enum value indexes doDai by its integer, so the values must run 0 to 17 without
            // gaps or the lookup throws.
            foreach (GiaiEnums giai in Enum.GetValues(typeof(GiaiEnums)))
            {
                int n = doDai[(int)giai];
                Assert.True(XoSoBUS.KiemTraNhapSo(new string('7', n), giai), giai + " nhận " + n + " ký tự");
                // For the first prize, n is 2: "77" passes, while "7" and "777" fail.
                Assert.False(XoSoBUS.KiemTraNhapSo(new string('7', n - 1), giai), giai + " từ chối " + (n - 1) + " ký tự");
                Assert.False(XoSoBUS.KiemTraNhapSo(new string('7', n + 1), giai), giai + " từ chối " + (n + 1) + " ký tự");
            }
        }

        [Fact]
        public void SoThanhChuUnicode_DocTungChuSo()
        {
            Assert.Equal("Hai Không Bảy ", XoSoBUS.SoThanhChuUnicode("207"));
            // Every digit word is followed by one space, including the last.
            Assert.Equal("Một Ba Bốn Năm Sáu Tám Chín ", XoSoBUS.SoThanhChuUnicode("1345689"));
            // Ký tự không phải chữ số chỉ thêm khoảng trắng
            Assert.Equal("Một  Hai ", XoSoBUS.SoThanhChuUnicode("1-2"));
        }

        [Fact]
        public void SoThanhChu_DocTheoFontVNI()
        {
            // The same digit readings as the Unicode test, written as VNI-encoded strings.
            Assert.Equal("Hai Khoâng Baûy ", XoSoBUS.SoThanhChu("207"));
            Assert.Equal("Moät Ba Boán Naêm Saùu Taùm Chín ", XoSoBUS.SoThanhChu("1345689"));
            Assert.Equal("Moät  Hai ", XoSoBUS.SoThanhChu("1-2"));
        }
    }
}
