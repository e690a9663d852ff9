/*
 * Declares the shared metrics interface and the enums used for logging and pairing state.
 * LogDisplay is a flags enum: PopUp (1) and HomeScreen (2) combine as 3, and None is 0.
 */
using System;
using System.Collections.Generic;

namespace Player
{
    public interface IMetrics
    {
        void Track(string name, Dictionary<string, string> info = null, Dictionary<string, double> time = null);
        void PageView(string name);
    }

    [Flags]
    public enum LogDisplay
    {
        None,
        PopUp = 1,
        HomeScreen = 2
    }

    public enum LogLevel
    {
        Error,
        Success
    }

    public enum LogType
    {
        Information,
        Compile,
        Runtime
    }

    public enum PairingStatus
    {
        Pairing,
        Paired,
        Error,
        NeverPaired,
        PreviouslyPaired,
        None,
    }
}
