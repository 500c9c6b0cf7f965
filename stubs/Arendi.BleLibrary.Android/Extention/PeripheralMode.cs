// Stand-in for Arendi.BleLibrary.Extention.PeripheralMode.
namespace Arendi.BleLibrary.Extention
{
    public enum PeripheralMode
    {
        /// <summary>
        /// The library connects, and connects again after every loss or failure.
        /// </summary>
        Auto,

        /// <summary>
        /// The library drops the link and stays idle.
        /// </summary>
        Manual,
    }
}
