/*
 * Holds a user group's name and remark. Its constructors either leave them empty, forward error
 * details, or forward a data reader to the base class.
 */
using System.Data;
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserGroupItem : BaseDataEntity
    {
        public UserGroupItem()
        {
        }

        public UserGroupItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {
        }

        public UserGroupItem(string exceptionCode, string exceptionMessage) : base(exceptionCode, exceptionMessage)
        {
        }

        public UserGroupItem(IDataReader dataReader) : base(dataReader)
        {
        }

        public string Name { get; set; }
        public string Remark { get; set; }
    }
}
