using System.Collections.Generic;

namespace IxleTia
{
    /// <summary>
    /// Plain list with no extra behaviour.
    /// </summary>
    public class FontSetList : List<FontSetItem>
    {
        #region Construct
        public FontSetList()
        {
        }

        /// <summary>
        /// An empty list that carries the error of a failed call.
        /// </summary>
        public FontSetList(bool exception, string exceptionMessage)
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }
        #endregion

        public bool Exception { get; set; }

        public string ExceptionMessage { get; set; }
    }
}
