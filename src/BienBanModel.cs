using System;
using System.Collections.Generic;

namespace MivaZa
{
    /// <summary>
    /// Holds one drawing record with no validation: the DateTime fields stay DateTime.MinValue and
    /// the strings and KetQuaXoSo stay null until set.
    /// </summary>
    public class BienBanModel
    {
        /// <summary>
        /// Ngày quay số
        /// </summary>
        public DateTime NgayQuaySo { get; set; }
        /// <summary>
        /// Thời Gian quay số Bắt đầu
        /// </summary>
        public DateTime ThoiGianBatDauQuaySo { get; set; }
        /// <summary>
        /// Thời Gian quay số Kết thúc
        /// </summary>
        public DateTime ThoiGianKetThucQuaySo { get; set; }

        /// <summary>
        /// Kỳ quay
        /// </summary>
        public string KyQuay { get; set; }

        /// <summary>
        /// giám sát 1 -> 10
        /// </summary>
        public string GiamSat1 { get; set; }
        /// <summary>
        /// Supervisors and their positions are ten fixed numbered slots rather than lists; a slot
        /// nobody fills stays null.
        /// </summary>
        public string GiamSat2 { get; set; }
        public string GiamSat3 { get; set; }
        public string GiamSat4 { get; set; }
        public string GiamSat5 { get; set; }
        public string GiamSat6 { get; set; }
        public string GiamSat7 { get; set; }
        public string GiamSat8 { get; set; }
        public string GiamSat9 { get; set; }
        public string GiamSat10 { get; set; }

        /// <summary>
        /// chức vụ 1 -> 10
        /// </summary>
        public string ChucVu1 { get; set; }
        public string ChucVu2 { get; set; }
        public string ChucVu3 { get; set; }
        public string ChucVu4 { get; set; }
        public string ChucVu5 { get; set; }
        public string ChucVu6 { get; set; }
        public string ChucVu7 { get; set; }
        public string ChucVu8 { get; set; }
        public string ChucVu9 { get; set; }
        public string ChucVu10 { get; set; }

        /// <summary>
        /// nhân viên xổ số
        /// </summary>
        public string NVXS1 { get; set; }
        public string NVXS2 { get; set; }
        public string NVXS_CV1 { get; set; }
        public string NVXS_CV2 { get; set; }
        /// <summary>
        /// No count or order of results is enforced here.
        /// </summary>
        public List<string> KetQuaXoSo { get; set; }
    }
}
