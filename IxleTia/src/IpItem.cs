/*
 * A base entity that carries one IP address as a string.
 */
namespace IxleTia
{
    public class IpItem:iHawkAppLibrary.BaseDataEntity
    {
        public string Ip { get; set; }


        public IpItem():base()
        {

        }
    }
}
