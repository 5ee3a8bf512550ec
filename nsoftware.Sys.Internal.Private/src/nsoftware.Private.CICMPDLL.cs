/*
 * Declares P/Invoke entry points into the native "icmp" library for opening an ICMP handle,
 * sending an echo request and closing the handle. It also declares the options struct that is
 * passed by reference to the send call. Callers get a handle from IcmpCreateFile, use it with
 * IcmpSendEcho, then release it with IcmpCloseHandle.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace nsoftware.Sys.Internal.Private {
	[EditorBrowsable(EditorBrowsableState.Never)]
	public sealed class CICMPDLL {
		/// <summary>
		/// DllImport adds the ".dll" extension to this name when it loads the library.
		/// </summary>
		const string ICMPDLL = "icmp";

		#region DLL exports (Runtime)
		[DllImport(ICMPDLL, EntryPoint = "IcmpCreateFile")]
		public static extern IntPtr IcmpCreateFile();
		[DllImport(ICMPDLL, EntryPoint = "IcmpCloseHandle")]
		public static extern bool IcmpCloseHandle(IntPtr handle);
		[DllImport(ICMPDLL, EntryPoint = "IcmpSendEcho")]
		public static extern int IcmpSendEcho(IntPtr handle,
											  int destAddress, byte[] requestData, int requestSize,
											  ref ip_option_information options, byte[] replyBuffer,
											  int replySize, int timeout);
		#endregion

	} // CICMPDLL

	/// <summary>
	/// IP header options for IcmpSendEcho; OptionsData points to OptionsSize bytes of options.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	[StructLayout(LayoutKind.Sequential)]
	public struct ip_option_information {
		/// <summary>
		/// Sequential layout keeps these fields in native order, so do not reorder them.
		/// </summary>
		public byte Ttl;
		public byte Tos;
		public byte Flags;
		public byte OptionsSize;
		public IntPtr OptionsData;
	} // ip_option_information
} // nsoftware.Sys.Internal.Private
