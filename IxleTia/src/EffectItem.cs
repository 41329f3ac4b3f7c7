/*
 * Entity for one effect; the two-argument constructor makes an error item carrying the given flag
 * and message.
 */
namespace IxleTia
{
    /// <summary>
    /// A font effect.
    /// </summary>
    public class EffectItem : iHawkAppLibrary.BaseDataEntity
    {
        public EffectItem() : base()
        {

        }

        public EffectItem(bool exception, string exceptionMessage) : base(exception, exceptionMessage)
        {

        }
    }
}
