using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Plain list with no error state of its own.
    /// </summary>
    public class PhoneNumberPrefixList : List<PhoneNumberPrefixItem>
    {
        /// <summary>
        ///     无参构造函数
        /// </summary>
        public PhoneNumberPrefixList() : base()
        {

        }
    }
}
