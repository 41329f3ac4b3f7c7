/*
 * Wraps a batch of renewals in a base entity so that the batch can carry the base entity's error
 * fields.
 */
using System.Collections.Generic;
using System.Data;

namespace IxleTia
{
    /// <summary>
    /// 续费数据列表
    /// </summary>
    public class MembershipRenewList:iHawkAppLibrary.BaseDataEntity
    {
        /// <summary>
        /// The constructors only forward to the base entity.
        /// </summary>
        public MembershipRenewList() : base()
        {

        }

        public MembershipRenewList(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }

        public MembershipRenewList(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {

        }

        public MembershipRenewList(IDataReader dataReader) : base(dataReader)
        {

        }

        /// <summary>
        /// 用户续费数据列表
        /// </summary>
        public List<MembershipRenewItem> List
        {
            // Null until set, because the constructors do not create an empty list.
            get;
            set;
        }

    }
}
