/*
 * Holds one membership renewal: the user and phone, the new member expiry time as a string, a
 * check tag and the administrator's GUID.
 */
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 续费数据
    /// 只传要更新的数据
    /// </summary>
    public class MembershipRenewItem:iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// All four constructors forward to the base entity and leave every renewal field null.
        /// </summary>
        public MembershipRenewItem() : base()
        {

        }

        public MembershipRenewItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MembershipRenewItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public MembershipRenewItem(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 用户GUID
        /// </summary>
        public string UserGuid { get; set; }

        /// <summary>
        /// 用户电话
        /// </summary>
        public string Tel { get; set; }

        /// <summary>
        /// 会员截止时间
        /// </summary>
        public string MemberLimitTimeStamp { get; set; }

        /// <summary>
        /// 鉴定码
        /// </summary>
        public string IdentifyTag { get; set; }

        /// <summary>
        /// 发起续费请求的管理员GUID,续费日志用
        /// </summary>
        public string AdminGuid { get; set; }

    }
}
