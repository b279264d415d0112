/*
 * Declares the read-only schedule interval, volumes and method names for real-time sample runs and
 * calibration standard runs. CalStandardRunSchedule is nullable, and the two names are strings
 * that may be null.
 */
using System;
using BelraRa.Infrastructure.Enums;

namespace BelraRa.Modules.RealTimeSampling.Method
{
    public interface IRealTimeMethod
    {
        double RealTimeScheduleInterval { get; }
        DateTime? CalStandardRunSchedule { get; }
        double SampleVolume { get; }
        double RTSampleRunIntStdVolume { get; }
        double CalStdRunIntStdVolume { get; }
        double CalStdVolume { get; }
        string CalStdRunMethodName { get; }
        string RTSampleRunMethodName { get; }
    }
}
