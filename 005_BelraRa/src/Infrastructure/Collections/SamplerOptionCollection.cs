/*
 * Provides a single shared list with two sampler options, SamplerTypes.One then SamplerTypes.Two,
 * built once by GetDefaultOptions when the class is first used.
 */
using BelraRa.Infrastructure.Enums;
using System.Collections.ObjectModel;

namespace BelraRa.Infrastructure.Collections;

public static class SamplerOptionCollection
{
    private static ObservableCollection<SamplerOption> GetDefaultOptions()
    {
        return new ObservableCollection<SamplerOption>()
        {
            new SamplerOption(SamplerTypes.One),
            new SamplerOption(SamplerTypes.Two)
        };
    }

    public static ObservableCollection<SamplerOption> SamplerOptions = GetDefaultOptions();
}
