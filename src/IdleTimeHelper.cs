/*
 * Measures user idle time as the shorter of two spans: the time since the last OS input reported
 * by GetLastInputInfo, and the time since ResetIdleTime was last called. That second span lets
 * other code count input the OS does not see as activity.
 */
using System;
using System.Runtime.InteropServices;
using Brarovo.Framework.Common;
using Brarovo.Framework.Src;

namespace Brarovo.Front.Main
{
    public static class IdleTimeHelper
    {
        /// <summary>
        /// Set when the type loads, so idle time counts from that moment until the first reset.
        /// </summary>
        private static TimeStamp lastAltInputTime = TimeStamp.Now();

        private static readonly uint LastInputInfoSize = (uint)Marshal.SizeOf(typeof(LastInputInfo));

        /// <remarks>
        /// Это (почти) фэйковая структура, чтобы можно было передать <see cref="SizeOf"/> в <see cref="GetLastInputInfo"/>.
        /// LastInputInfo == LASTINPUTINFO в winsafe.idl, т.е. ModuleName.TypeName
        /// </remarks>
        private struct LastInputInfo
        {
            [MarshalAs(UnmanagedType.U4)]
            public uint Size;
            [MarshalAs(UnmanagedType.U4)]
            public uint TickCount;
        };

        [DllImport("user32.dll")]
        private static extern bool GetLastInputInfo(ref LastInputInfo plii);

        public static TimeSpan GetIdleTime()
        {
            // Win32 requires Size to be filled in before the call.
            var lastInputInfo = new LastInputInfo() { Size = LastInputInfoSize };
            if (!GetLastInputInfo(ref lastInputInfo))
                return TimeSpan.Zero;
            TimeStamp now = TimeStamp.Now();
            TimeSpan systemInputIdleTime = now - TimeStamp.FromTicksCount(lastInputInfo.TickCount);
            TimeSpan altInputIdleTime = now - lastAltInputTime;
            // Example: OS input 30 s ago and a reset 5 s ago give an idle time of 5 s.
            return TimeSpanUtils.Min(systemInputIdleTime, altInputIdleTime);
        }

        public static void ResetIdleTime()
        {
            lastAltInputTime = TimeStamp.Now();
        }
    }
}
