using System;
using System.Collections.Generic;

namespace Fendemex.ComLibrary.Phoenix.Data
{
	/// <summary>
	/// The raw bytes of one storage block plus two bit masks per byte: "handled" marks the bits an
	/// element covers, "selected" marks the bits written from a configured value rather than a
	/// default. Only selected bits are written to the device.
	/// </summary>
	public class StorageBlock
	{
		private readonly byte[] handled;
		private readonly byte[] selected;

		public StorageBlock(StorageBlockDefinition definition)
			: this(definition, new byte[definition.Size])
		{
		}

		public StorageBlock(StorageBlockDefinition definition, byte[] data)
		{
			this.Definition = definition;
			this.Data = new byte[definition.Size];
			Array.Copy(data, this.Data, Math.Min(data.Length, definition.Size));
			this.handled = new byte[definition.Size];
			this.selected = new byte[definition.Size];
		}

		public StorageBlockDefinition Definition
		{
			get;
		}

		public byte[] Data
		{
			get;
		}

		public void SetHandledData(int offset, int count, bool handled)
		{
			SetMask(this.handled, offset, count, 0xFF, handled);
		}

		public void SetHandledData(int offset, int bitShift, int bitCount, bool handled)
		{
			SetMask(this.handled, offset, 1, BitMask(bitShift, bitCount), handled);
		}

		public void SetSelectedData(bool selected)
		{
			SetMask(this.selected, 0, this.selected.Length, 0xFF, selected);
		}

		public void SetSelectedData(int offset, int count, bool selected)
		{
			SetMask(this.selected, offset, count, 0xFF, selected);
		}

		public void SetSelectedData(int offset, int bitShift, int bitCount, bool selected)
		{
			SetMask(this.selected, offset, 1, BitMask(bitShift, bitCount), selected);
		}

		/// <summary>
		/// The selected bits of the byte at offset; a set bit takes the new value when the byte is
		/// merged with the device's byte.
		/// </summary>
		public byte GetSelectionForData(int offset)
		{
			return this.selected[offset];
		}

		/// <summary>
		/// True when every bit of the range is selected. partial lists the bytes of the range that
		/// are only partly selected (some bits, not all).
		/// </summary>
		public bool IsDataSelected(int offset, int count, out IList<int> partial)
		{
			bool result = true;
			partial = new List<int>();
			for (int i = offset; i < offset + count; i++)
			{
				if (this.selected[i] != 0xFF)
				{
					result = false;
					if (this.selected[i] != 0)
					{
						partial.Add(i);
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Finds the next run of bytes with any selected bit at or after start. Returns false when
		/// there is none.
		/// </summary>
		public bool GetSelectedRange(int start, out int offset, out int length)
		{
			offset = start;
			while (offset < this.selected.Length && this.selected[offset] == 0)
			{
				offset++;
			}
			length = 0;
			while (offset + length < this.selected.Length && this.selected[offset + length] != 0)
			{
				length++;
			}
			return length > 0;
		}

		private static byte BitMask(int bitShift, int bitCount)
		{
			return (byte)(((1 << bitCount) - 1) << bitShift);
		}

		private static void SetMask(byte[] mask, int offset, int count, byte bits, bool set)
		{
			for (int i = offset; i < offset + count; i++)
			{
				mask[i] = set ? (byte)(mask[i] | bits) : (byte)(mask[i] & ~bits);
			}
		}
	}
}
