/*
 * The interop's shared pieces: starting and stopping the native converter library, the logger
 * interface the converters report to, and the ErrorInfo event through which the native side
 * reports problems that belong to no converter call.
 */
using System;

namespace Seltano.Tools.ElricInterop
{
    public enum InfoType
    {
        Message,
        Success,
        Warning,
        Error,
        Skip
    }

    public enum SystemType
    {
        General,
        Mesh,
        Texture
    }

    public delegate void ErrorInfoDelegate(SystemType aeSystem, InfoType aeType, string asMessage);

    /// <summary>
    /// Receives the log of a batch: one id per converted file, with messages and details.
    /// </summary>
    public interface ILogger
    {
        int StartConversion(string aSourceFilename);
        void FinishConversion(int aID);
        void LogMessage(int aID, InfoType aType, string aMessage);
        void SetSourceInfo(int aID, string aTag, string aValue);
        void SetDestinationInfo(int aID, string aTag, string aValue);
    }

    public static class Common
    {
        public static event ErrorInfoDelegate ErrorInfo;

        public static bool InitElricLib()
        {
            return NativeMethods.InitElricLib();
        }

        public static void ShutdownElricLib()
        {
            NativeMethods.ShutdownElricLib();
        }

        internal static void RaiseErrorInfo(SystemType aeSystem, InfoType aeType, string asMessage)
        {
            ErrorInfo?.Invoke(aeSystem, aeType, asMessage);
        }
    }
}
