/*
 * Selectable generator waveforms; implicit values run from Pink = 0 to SawTooth = 6.
 */
using NAudio.Wave.SampleProviders;

namespace NAudio.Wave.SampleProviders
{
    public enum SignalGeneratorType
    {
        Pink,
        White,
        Sweep,
        Sin,
        Square,
        Triangle,
        SawTooth,
    };
}
