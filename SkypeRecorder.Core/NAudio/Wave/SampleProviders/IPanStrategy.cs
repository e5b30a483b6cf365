/*
 * Contract that maps a float pan position to a StereoSamplePair of multipliers.
 */
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave.SampleProviders
{
    public interface IPanStrategy
    {
        StereoSamplePair GetMultipliers(float pan);
    }
}
