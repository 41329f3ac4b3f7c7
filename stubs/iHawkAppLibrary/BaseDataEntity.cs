// Small working replacement of the maker's library: the base of every entity.
using System;
using System.Data;
using System.Reflection;

namespace iHawkAppLibrary
{
    /// <summary>
    /// Base of every entity: its key fields and the error state that the managers hand back.
    /// </summary>
    public class BaseDataEntity
    {
        public BaseDataEntity()
        {
        }

        /// <summary>
        /// An error item when exception is true.
        /// </summary>
        public BaseDataEntity(bool exception, string exceptionMessage)
        {
            Exception = exception;
            ExceptionMessage = exceptionMessage;
        }

        /// <summary>
        /// An error item with its code.
        /// </summary>
        public BaseDataEntity(string exceptionCode, string exceptionMessage) : this(true, exceptionMessage)
        {
            ExceptionCode = exceptionCode;
        }

        /// <summary>
        /// Copies each column of the reader's current row into the public settable property of the
        /// same name; DBNull values are skipped.
        /// </summary>
        public BaseDataEntity(IDataReader dataReader)
        {
            for (var i = 0; i < dataReader.FieldCount; i++)
            {
                var property = GetType().GetProperty(dataReader.GetName(i), BindingFlags.Public | BindingFlags.Instance);
                var value = dataReader.GetValue(i);
                if (property == null || !property.CanWrite || value == DBNull.Value)
                {
                    continue;
                }
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                property.SetValue(this, type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type));
            }
        }

        public bool Exception { get; set; }

        public string ExceptionCode { get; set; }

        public string ExceptionMessage { get; set; }

        public int Id { get; set; }

        public string Guid { get; set; }
    }
}
