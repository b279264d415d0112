using System.Collections.Generic;

namespace Belrador.Common.Modules.Override
{
    /// <summary>
    /// What the override file holds: the setting of each override item.
    /// </summary>
    public class OverrideModel
    {
        public List<OverrideItemSetting> Settings { get; set; } = new List<OverrideItemSetting>();
    }

    /// <summary>
    /// The setting of one override item, found by its key (name, board number and channel).
    /// </summary>
    public class OverrideItemSetting
    {
        public string Key { get; set; }

        public bool IsOverrideEnabled { get; set; }

        public byte Comport { get; set; }
    }
}
