/*
 * The statistics record of one window of samples: filled by TemplateViewClass.calculateSD,
 * shown by the views and published over UDP.
 */
namespace Telritix.Generic
{
    public class StatsClass
    {
        // Window means of channels 1..4 (in DIM2 mode X1 is the sample and X2 the background).
        public double Avg_X1, Avg_X2, Avg_Y1, Avg_Y2;
        // Population standard deviations of the same channels.
        public double SD_X1, SD_X2, SD_Y1, SD_Y2;
        // Mean and standard deviation of the per-sample sum.
        public double AVG_SUM, SD_SUM;
        // Standard deviations of dI/dt and of I.
        public double SD_DI, SD_I;
        // SNR in dB, the X/Y angles, the offset (max - min of the means) and the sensitivity (mean of the means).
        public double SNR, X_Angle, Y_Angle, Offset, Sensitivity;
    }
}
