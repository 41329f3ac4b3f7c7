using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Plain list; a failed call gives an empty one with Exception set.
    /// </summary>
    public class FontCollectionList : List<FontCollectionItem>
    {
        public FontCollectionList() : base()
        {

        }

        /// <summary>
        /// An empty list that carries the error of a failed call.
        /// </summary>
        public FontCollectionList(bool exception, string exceptionMessage) : base()
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        public bool Exception { get; set; }

        public string ExceptionMessage { get; set; }
    }
}
