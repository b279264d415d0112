using Belrador.Common.Collections.OptionModels;
using Belrador.Common.Enums;

namespace Belrador.Common.Collections.VolumeCollection
{
    /// <summary>
    /// Choice list entry pairing a volume type with the text shown for it.
    /// </summary>
    public class VolumeOption : OptionModelBase<VolumeTypes>
    {
        public VolumeOption()
        {
        }

        public VolumeOption(string displayName, VolumeTypes value) : base(displayName, value)
        {
        }
    }
}
