/*
 * Builds, on first use of the class, the shared list of reservoir volume choices. Each choice is
 * labelled with a part-number string picked by a switch, in the order Reservoir1L, Reservoir3L,
 * Reservoir4L, Reservoir10L.
 */
using Belrador.Common.Collections.VolumeCollection;
using Belrador.Common.Enums;

using System.Collections.ObjectModel;

namespace BelraRa.Modules.Configuration.Collections
{
  public static class ReservoirOptionCollection
  {
    private static ObservableCollection<VolumeOption> GetReservoirOptions()
    {
      return new ObservableCollection<VolumeOption>()
      {
        new VolumeOption(GetReservoirPartNumber(VolumeTypes.Reservoir1L), VolumeTypes.Reservoir1L),
        new VolumeOption(GetReservoirPartNumber(VolumeTypes.Reservoir3L), VolumeTypes.Reservoir3L),
        new VolumeOption(GetReservoirPartNumber(VolumeTypes.Reservoir4L), VolumeTypes.Reservoir4L),
        new VolumeOption(GetReservoirPartNumber(VolumeTypes.Reservoir10L), VolumeTypes.Reservoir10L)
      };
    }

    /// <summary>
    /// Any volume type outside the four listed here falls through to an empty label.
    /// </summary>
    private static string GetReservoirPartNumber(VolumeTypes volumeType)
    {
      switch (volumeType)
      {
        case VolumeTypes.Reservoir1L:
          return "01-29-522045";
        case VolumeTypes.Reservoir3L:
          return "01-29-52212X";
        case VolumeTypes.Reservoir4L:
          return "01-29-52220";
        case VolumeTypes.Reservoir10L:
          return "01-29-52220X";
      }

      return string.Empty;
    }

    public static ObservableCollection<VolumeOption> ReservoirOptions = GetReservoirOptions();
  }
}
