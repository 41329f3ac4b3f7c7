using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Plain list; a failed call gives an empty one with Exception set.
    /// </summary>
    public class PhoneNumberPrefixList : List<PhoneNumberPrefixItem>
    {
        /// <summary>
        ///     无参构造函数
        /// </summary>
        public PhoneNumberPrefixList() : base()
        {

        }

        /// <summary>
        /// An empty list that carries the error of a failed call.
        /// </summary>
        public PhoneNumberPrefixList(bool exception, string exceptionMessage) : base()
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        public bool Exception { get; set; }

        public string ExceptionMessage { get; set; }
    }
}
