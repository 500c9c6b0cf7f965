namespace Fendemex.ComLibrary.Phoenix.Transformation
{
    /// <summary>
    /// Values of the capability /Configuration/Capabilities/Radio/Network/ScannerType; the network
    /// blocks of other versions store 0. They are <c>int</c> constants, one of the types a
    /// <see cref="BlockCapability"/> can hold, and each value is the number its name carries.
    /// </summary>
    internal static class ScannerType
    {
        public const int Scan48048244 = 48048244;
        public const int Scan48048252 = 48048252;
    }
}
