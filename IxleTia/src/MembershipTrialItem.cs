using Newtonsoft.Json;
using System.ComponentModel;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 会员试用类
    /// </summary>
    public class MembershipTrialItem:iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// 可能领取的天数,也用于判断领取成功
        /// </summary>
        [DefaultValue(-999)]
        public int ProbableDays { get; set; } = -999;


        /// <summary>
        ///     无参构造函数
        /// </summary>
        public MembershipTrialItem() : base()
        {

        }

        /// <summary>
        ///     替代构造函数
        /// </summary>
        public MembershipTrialItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        /// <summary>
        ///     替代构造函数
        /// </summary>
        public MembershipTrialItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        /// <summary>
        ///     替代构造函数
        /// </summary>
        public MembershipTrialItem(IDataReader dataReader) : base(dataReader)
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
        public string TrialMemberLimitTimeStamp { get; set; }


        /// <summary>
        /// 领取记录
        /// </summary>
        public int ReceiveDays { get; set; }
    }
}
