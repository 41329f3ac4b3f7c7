/*
 * Names a user guid, an unbind field and value, and an OperaUserGuid, and has only the implicit
 * constructor.
 */
using Newtonsoft.Json;
using iHawkAppLibrary;
namespace IxleTia
{
    public class UserUnbindItem : BaseDataEntity
    {
        public string UserGuid { get; set; }
        public string UnbindField { get; set; }
        public string UnbindValue { get; set; }
        public string OperaUserGuid { get; set; }
    }
}
