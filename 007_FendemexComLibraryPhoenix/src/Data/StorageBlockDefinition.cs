namespace Fendemex.ComLibrary.Phoenix.Data
{
	/// <summary>
	/// One entry of the device's storage directory: block id, layout version, size in bytes and
	/// access flags.
	/// </summary>
	/// <remarks>
	/// Flags bit 0 (0x01) grants read access and bit 1 (0x02) grants write access; the other bits
	/// are kept but not interpreted. Two definitions are equal when id, version, size and flags are.
	/// </remarks>
	public class StorageBlockDefinition
	{
		private const byte FlagRead = 0x01;
		private const byte FlagWrite = 0x02;

		public StorageBlockDefinition(int id, byte version, int size, byte flags)
		{
			this.Id = id;
			this.Version = version;
			this.Size = size;
			this.Flags = flags;
		}

		public int Id
		{
			get;
		}

		public byte Version
		{
			get;
		}

		public int Size
		{
			get;
		}

		public byte Flags
		{
			get;
		}

		public bool ReadAccess
		{
			get { return (this.Flags & FlagRead) != 0; }
		}

		public bool WriteAccess
		{
			get { return (this.Flags & FlagWrite) != 0; }
		}

		public override bool Equals(object obj)
		{
			var other = obj as StorageBlockDefinition;
			return other != null && other.Id == this.Id && other.Version == this.Version && other.Size == this.Size && other.Flags == this.Flags;
		}

		public override int GetHashCode()
		{
			return (this.Id << 16) ^ (this.Version << 8) ^ this.Flags ^ (this.Size * 31);
		}

		public override string ToString()
		{
			return string.Format("Block {0:X4} V{1} ({2} Bytes, Flags 0x{3:X2})", this.Id, this.Version, this.Size, this.Flags);
		}
	}
}
