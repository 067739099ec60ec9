/*
 * Validates typed prize numbers by length and spells digit strings out as Vietnamese words.
 * KiemTraNhapSo maps a GiaiEnums tier to the digit count held in SoKyTuGiaiEnums and compares it
 * with the input length. SoThanhChu and SoThanhChuUnicode walk the string one character at a time,
 * appending the word from KyTuThanhChu or KyTuThanhChuUnicode plus a space. The two pairs differ
 * only in their word tables: VNI-font words versus Unicode words. GiaiEnums values must stay
 * aligned with the XoSoAPI prize arrays.
 */
using System;

namespace MivaZa
{
    public static class XoSoBUS
    {
        /// <summary>
        /// Only the length is checked, not whether the characters are digits. GiaiBay needs 3, so
        /// both "123" and "abc" pass. A null nhapso throws NullReferenceException.
        /// </summary>
        public static bool KiemTraNhapSo(string nhapso, GiaiEnums giai)
        {
            //Kiểm tra hợp lệ số nhập
            int lenNhapSo = nhapso.Length;
            int LenGiai = 0;

            switch (giai)
            {
                case GiaiEnums.GiaiTam:
                    LenGiai = (int)SoKyTuGiaiEnums.GiaiTam;
                    break;
                case GiaiEnums.GiaiBay:
                    LenGiai = (int)SoKyTuGiaiEnums.GiaiBay;
                    break;
                // These four tiers share 4 characters. GiaiNam uses SoKyTuGiaiEnums.GiaiSau, which
                // has the same value 4.
                case GiaiEnums.GiaiSau_1:
                case GiaiEnums.GiaiSau_2:
                case GiaiEnums.GiaiSau_3:
                case GiaiEnums.GiaiNam:
                    LenGiai = (int)SoKyTuGiaiEnums.GiaiSau;
                    break;
                case GiaiEnums.GiaiDacBiet:
                    LenGiai = (int)SoKyTuGiaiEnums.GiaiDacBiet;
                    break;
                // All GiaiTu_*, GiaiBa_*, GiaiNhi and GiaiNhat values land here and need 5
                // characters. An integer cast outside the enum's range also lands here.
                default:
                    LenGiai = (int)SoKyTuGiaiEnums.GiaiTu;
                    break;
            }


            if (lenNhapSo == LenGiai)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Convert mảng số thành chữ đọc
        /// </summary>
        public static string SoThanhChu(string v)
        {
            // Each character becomes a VNI-font word plus a space, so "207" gives
            // "Hai Khoâng Baûy " with a trailing space.
            string snumber = "";
            for (int index = 0; index < v.Length; index++)
            {
                snumber += KyTuThanhChu(v[index])+ " ";

            }

            return snumber;
        }
        /// <summary>
        /// Any character that is not a digit maps to "", yet the caller still adds its space. So
        /// "1x" becomes "Moät" followed by two spaces.
        /// </summary>
        public static string KyTuThanhChu(char c)
        {
            string sNumber = "";
            switch (c) {
                case '0':
                    sNumber = "Khoâng";
                    break;
                case '1':
                    sNumber = "Moät";
                    break;
                case '2':
                    sNumber = "Hai";
                    break;
                case '3':
                    sNumber = "Ba";
                    break;
                case '4':
                    sNumber = "Boán";
                    break;
                case '5':
                    sNumber = "Naêm";
                    break;
                case '6':
                    sNumber = "Saùu";
                    break;
                case '7':
                    sNumber = "Baûy";
                    break;
                case '8':
                    sNumber = "Taùm";
                    break;
                case '9':
                    sNumber = "Chín";
                    break;
                default:
                    sNumber = "";
                    break;
            }
            return sNumber;
        }
        /// <summary>
        /// Same loop as SoThanhChu, with Unicode words. "207" gives "Hai Không Bảy " with a
        /// trailing space, and an empty input gives "".
        /// </summary>
        public static string SoThanhChuUnicode(string v)
        {
            string snumber = "";
            for (int index = 0; index < v.Length; index++)
            {
                snumber += KyTuThanhChuUnicode(v[index]) + " ";

            }

            return snumber;
        }
        /// <summary>
        /// Chuyển ký tự thành số chữ đọc
        /// </summary>
        public static string KyTuThanhChuUnicode(char c)
        {
            string sNumber = "";
            switch (c)
            {
                case '0':
                    sNumber = "Không";
                    break;
                case '1':
                    sNumber = "Một";
                    break;
                case '2':
                    sNumber = "Hai";
                    break;
                case '3':
                    sNumber = "Ba";
                    break;
                case '4':
                    sNumber = "Bốn";
                    break;
                case '5':
                    sNumber = "Năm";
                    break;
                case '6':
                    sNumber = "Sáu";
                    break;
                case '7':
                    sNumber = "Bảy";
                    break;
                case '8':
                    sNumber = "Tám";
                    break;
                case '9':
                    sNumber = "Chín";
                    break;
                default:
                    sNumber = "";
                    break;
            }
            return sNumber;
        }
    }
    /// <summary>
    /// These numeric values are passed as code_key to XoSoAPI.GuiGiai. Reordering or renumbering
    /// them changes which TEN_GIAI and INDEX_GIAI entries are sent.
    /// </summary>
    public enum GiaiEnums
    {
        GiaiTam = 0,
        GiaiBay = 1,
        GiaiSau_1 = 2,
        GiaiSau_2 = 3,
        GiaiSau_3 = 4,
        GiaiNam = 5,
        GiaiTu_1 = 6,
        GiaiTu_2 = 7,
        GiaiTu_3 = 8,
        GiaiTu_4 = 9,
        GiaiTu_5 = 10,
        GiaiTu_6 = 11,
        GiaiTu_7 = 12,
        GiaiBa_1 = 13,
        GiaiBa_2 = 14,
        GiaiNhi = 15,
        GiaiNhat = 16,
        GiaiDacBiet = 17
    }

    /// <summary>
    /// The lengths KiemTraNhapSo checks. Members sharing a value are the same value, so 5
    /// cannot be mapped back to a single name.
    /// </summary>
    enum SoKyTuGiaiEnums
    {
        GiaiTam = 2,
        GiaiBay = 3,
        GiaiSau = 4,
        GiaiNam = 4,
        GiaiTu = 5,
        GiaiBa = 5,
        GiaiNhi = 5,
        GiaiNhat = 5,
        GiaiDacBiet = 6
    }
}
