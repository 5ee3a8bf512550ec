/*
 * Wraps a block of unmanaged memory and exposes readers and writers at byte offsets into it.
 * Subclasses describe a native struct through static field positions and a Size override. An
 * instance either allocates dwSize bytes or adopts an existing pointer. In either case, if a
 * subclass supplies posStructSize, the struct's own size field is filled in. Instances convert
 * implicitly to IntPtr, so they can be passed straight to P/Invoke calls. The finalizer and
 * Dispose both hand ptr to CSystem.FreeHLocal.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;

namespace nsoftware.Sys.Internal.Private {
	[EditorBrowsableAttribute(EditorBrowsableState.Never)]
	public class StructBase : IDisposable {
		/// <summary>
		/// A null wrapper converts to IntPtr.Zero.
		/// </summary>
		public static implicit operator IntPtr(StructBase obj) { return (obj != null)?obj.ptr:IntPtr.Zero; }

		////////////////////////////////////////
		// virtuals
		////////////////////////////////////////
		protected virtual int posStructSize {get{ return -1;} }
		/// <summary>
		/// Size is the unpadded byte count of the native struct. The string and byte readers clamp
		/// to it.
		/// </summary>
		protected virtual int Size { get { return 0; } }

		////////////////////////////////////////
		// constructors
		////////////////////////////////////////

		public StructBase() : this(false, true) { }

		public IntPtr ptr = IntPtr.Zero;
		/// <summary>
		/// When set, dwSize rounds the allocation up to a multiple of 4.
		/// </summary>
		bool wordBounded = false;
		/// <summary>
		/// When set, strings are read and written as one byte per character whatever CHAR_WIDTH is.
		/// </summary>
		bool ansi = true;

		public StructBase(Boolean wordBounded, Boolean ansi) {
			this.wordBounded = wordBounded;
			this.ansi        = ansi;

			// ReAlloc must run first, because it sets ptr and the size write below needs that
			// block.
			ReAlloc();

			// A posStructSize of -1 means the struct has no size field. Otherwise the padded
			// dwSize is written at that offset.
			if (posStructSize>-1)
				Marshal.WriteInt32(ptr, posStructSize, dwSize);
		}

		public StructBase(IntPtr ptr) : this(false, true, ptr) {}

		public StructBase(Boolean wordBounded, Boolean ansi, IntPtr ptr) {
			this.wordBounded = wordBounded;
			this.ansi        = ansi;
			this.ptr = ptr;

			// This writes into the adopted block too, so that memory must reach posStructSize plus
			// 4 bytes.
			if (posStructSize>-1)
				Marshal.WriteInt32(ptr, posStructSize, dwSize);
		}

		////////////////////////////////////////
		// destructor and dispose
		////////////////////////////////////////
		~StructBase() {
			// Frees the block on collection by going through Dispose.
			Dispose();
		}

		public void Dispose() {
			CSystem.FreeHLocal(ref ptr);
		}

		////////////////////////////////////////
		// helpers
		////////////////////////////////////////
		public int dwSize {
			get {
				if (!wordBounded)
					return Size;
				else {
					int ret = Size;
					// For example, a Size of 10 gives 10/4*4 = 8, plus 4 for the remainder, so 12.
					// A Size of 8 stays 8.
					return ret/4*4 + ((ret%4==0)?0:4);
				}
			}
		}
		public void ReAlloc() { ReAlloc(dwSize); }
		/// <summary>
		/// The old block is freed first, so its contents are not kept.
		/// </summary>
		public void ReAlloc(int size) {
			CSystem.FreeHLocal(ref ptr);
			ptr = CSystem.AllocHLocal(size);
		}

		///////////////////////////////////////////
		//		strings readers/writers
		///////////////////////////////////////////
		protected static PlatformID os= Environment.OSVersion.Platform;
		/// <summary>
		/// On the Win32Windows platform characters are one byte. Elsewhere the system default
		/// character size is used.
		/// </summary>
		protected static int CHAR_WIDTH = (os == PlatformID.Win32Windows)?1:Marshal.SystemDefaultCharSize;

		protected void WriteCString(Int32 offset, String value, Int32 length) {
			// Clamps the field to the end of the struct. A length of zero writes nothing.
			if (offset+length>Size) length = Size - offset;
			if (length==0) return;

			// length counts bytes; a wide field holds length / CHAR_WIDTH chars.
			length = Math.Min(value.Length, this.ansi ? length : length / StructBase.CHAR_WIDTH);

			IntPtr p = new IntPtr((int) this.ptr +offset);

			// One-byte chars are written as ANSI: Marshal.Copy of a char[] writes two bytes a char.
			if (this.ansi || StructBase.CHAR_WIDTH == 1) {
				for (Int32 i=0;i<length;i++)
					Marshal.WriteByte(p, i, (byte) value[i]);
				Marshal.WriteByte(p, length, (byte) '\0');
			}
			else {
				Marshal.Copy(value.ToCharArray(), 0, p, length);
				// Turns the character count into a byte offset for the terminator. For example, 5
				// chars at width 2 put it at byte 10.
				length *= StructBase.CHAR_WIDTH;
				switch(StructBase.CHAR_WIDTH) {
					case 1:
						Marshal.WriteByte(p, length, (byte) '\0');
						break;
					case 2:
						Marshal.WriteInt16(p, length, (short) '\0');
						break;
					default:
						break;
				}
			}
		}

		protected String ReadCString(Int32 offset, Int32 length) {
			if (offset+length>Size) length = Size - offset;
			if (length==0) return "";

			IntPtr p = new IntPtr((int) this.ptr +offset);

			if (this.ansi || StructBase.CHAR_WIDTH == 1) {
				Int32 i=0;
				for(;i<length;i++)
					if (Marshal.ReadByte(p, i)==0) {
						length = i;
						break;
					}
				byte[] strBase = new byte[length];
				Marshal.Copy(p, strBase, 0, length);

				// Bytes above 127 decode to '?'.
				return System.Text.Encoding.ASCII.GetString(strBase,0,strBase.Length);
			}
			else {
				// Setting length to i also ends the loop, so the first zero character marks the
				// end of the string.
				for(Int32 i=0; i<length; i+= StructBase.CHAR_WIDTH) {
					switch(StructBase.CHAR_WIDTH) {
						case 1:
							if (Marshal.ReadByte(p, i)==0) length = i;
							break;
						case 2:
							if (Marshal.ReadInt16(p, i)==0) length = i;
							break;
						default:
							break;
					}
				}
				// Converts the byte length to a character count. For example, 10 bytes at width 2
				// gives 5 chars.
				char[] strBase = new char[length / StructBase.CHAR_WIDTH];
				Marshal.Copy(p, strBase, 0, strBase.Length);

				return new string(strBase);
			}
		}

		///////////////////////////////////////////
		//		byte arrays readers/writers
		///////////////////////////////////////////
		protected void WriteBString(Int32 offset, byte[] value, Int32 length) {
			if (offset+length>Size) length = Size - offset;
			if (length==0) return;

			// Never copies more bytes than value holds.
			length = Math.Min(value.Length, length);
			IntPtr p = new IntPtr((int) this.ptr +offset);
			Marshal.Copy(value, 0, p, length);
		}

		protected byte[] ReadBString(Int32 offset, Int32 length) {
			if (offset+length>Size) length = Size - offset;
			if (length==0) return new byte[0];

			IntPtr p = new IntPtr((int) this.ptr +offset);
			byte[] strBase = new byte[length];

			Marshal.Copy(p, strBase, 0, length);

			return strBase;

		}

		protected IntPtr ReadStruct(Int32 offset, Int32 length) {
			// Unlike the string readers, this throws instead of clamping. It returns a pointer
			// into this block without copying, so the result is only valid while this block is
			// alive.
			if (offset + length > Size)
				throw new Exception("Cannot read structure: offset plus length is out of bounds.");
			IntPtr p = new IntPtr((int) this.ptr +offset);
			return p;
		}

		/////////////////////////////////////////
		// simple value readers/writers
		////////////////////////////////////////
		protected void WriteIntPtr(Int32 offset, IntPtr ptr) { WriteInt32(offset, ptr.ToInt32()); }
		/// <summary>
		/// Reads a 4-byte value and widens it to IntPtr, which matches the 4-byte pointer slots in
		/// the subclass layouts.
		/// </summary>
		protected IntPtr ReadIntPtr(Int32 offset) { return new IntPtr(ReadInt32(offset)); }

		/// <summary>
		/// These raw accessors do no bounds check against Size.
		/// </summary>
		protected void WriteByte(Int32 offset, Byte value)		{ Marshal.WriteByte(ptr, offset, value); }
		protected Byte ReadByte(Int32 offset) { return Marshal.ReadByte(ptr, offset); }

		protected void WriteInt16(Int32 offset, Int16 value)		{ Marshal.WriteInt16(ptr, offset, value); }
		protected Int16 ReadInt16(Int32 offset) { return Marshal.ReadInt16(ptr, offset); }

		protected void WriteInt32(Int32 offset, Int32 value)		{ Marshal.WriteInt32(ptr, offset, value); }
		protected Int32 ReadInt32(Int32 offset) { return Marshal.ReadInt32(ptr, offset); }


	} // StructBase

} // nsoftware.Sys.Internal.Private
