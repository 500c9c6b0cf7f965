// Stand-in for Arendi.BleLibrary.Android.KeyManager, the library's licence check. The stand-in
// knows no valid licence key: every key is refused and the library stays locked.
using Arendi.BleLibrary.Utility;

namespace Arendi.BleLibrary.Android
{
    public static class KeyManager
    {
        internal static bool IsUnlocked { get; }

        /// <summary>
        /// Checks the licence key; true when it unlocks the library.
        /// </summary>
        public static bool Unlock(byte[] key)
        {
            LibraryLog.Write(LibraryLogLevel.Error, typeof(KeyManager), "The licence key is not valid; the library stays locked");
            return IsUnlocked;
        }
    }
}
