// Stand-in for the service object that Arendi.BleLibrary.Remote.IPeripheral.FindService returns.
using System.Collections.Generic;
using System.Linq;

namespace Arendi.BleLibrary.Service
{
    public class GattService
    {
        private readonly IReadOnlyList<Characteristic> characteristics;

        internal string Uuid { get; }

        internal GattService(string uuid, params Characteristic[] characteristics)
        {
            this.Uuid = uuid;
            this.characteristics = characteristics;
        }

        /// <summary>
        /// A characteristic by its 16-bit or 128-bit UUID text; null when the service lacks it.
        /// </summary>
        public ICharacteristic GetCharacteristic(string uuid) => this.characteristics.FirstOrDefault(c => BleLibrary.Uuid.Matches(c.Uuid, uuid));

        internal IEnumerable<Characteristic> Characteristics => this.characteristics;
    }
}
