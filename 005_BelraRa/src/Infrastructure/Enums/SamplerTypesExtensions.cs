/*
 * Gives "Sampler 1" or "Sampler 2" for One and Two, and every other value shows the "-- Select --"
 * prompt.
 */
namespace BelraRa.Infrastructure.Enums
{
    public static class SamplerTypesExtensions
    {
        public static string GetDisplayName(this SamplerTypes samplerType)
        {
            switch (samplerType)
            {
                case SamplerTypes.One:
                    return "Sampler 1";
                case SamplerTypes.Two:
                    return "Sampler 2";
            }

            return "-- Select --";
        }
    }
}
