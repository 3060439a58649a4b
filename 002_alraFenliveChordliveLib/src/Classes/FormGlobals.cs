/*
 * Shared enums for request outcomes, form state and size, message severity and popup placement,
 * alphabet search mode, key editing mode, running mode, log destination, exception level and
 * license mode. None sets explicit values, so each member's number is its position from zero.
 */
using System;

namespace alraFen.liveChord.liveLib.Classes
{
    public enum CreateRequestStatus
    {
        Success,
        Failed,
        Exists,
        Warning
    }
    
    public enum FormStates { Clean, Dirty }

    public enum FormState { FullScreen, Normal }

    public enum TypeOfMessage { Success, Warning, Error }

    public enum MessagePopupLocations 
    { 
        LowerThird, UpperThird, 
        LowerLeft, LowerRight,
        UpperLeft, UpperRight,
        TopCenter, MiddleCenter,
        BottomCenter, BottomLeft,
        BeneathTitle, BeneathTitleRight,
        StatusBar, Middle
    }

    public enum SearchAlphabetMode { Index, Filter }

    /// <summary>
    /// Original is 0, Transposed 1, NashvilleNumbers 2.
    /// </summary>
    public enum EditKeyMode { Original, Transposed, NashvilleNumbers }

    public enum RunningModes { Application, Service }
    public enum LogDestinations { File, System }
    public enum ExceptionLevels { General, Critical, Fatal }
    public enum LicenseMode { Trial, Licensed }
}
