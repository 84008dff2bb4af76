/*
 * Reports connectivity through IsOnline and IsOnAirMode, and returns an untyped context object
 * from GetContext.
 */
using System.Runtime.CompilerServices;

namespace LiveCaptureCommons.Interfaces
{
    /// <summary>
    /// Interface for the network status
    /// </summary>
    public interface INetworkService
    {
        /// <summary>
        /// The result is typed as object, so callers must cast it to the platform type the
        /// implementation returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        object GetContext();

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsOnline();

        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsOnAirMode();
    }
}
