/*
 * Pairs a native pipe handle with its connection state and declares the Win32 security attributes
 * and descriptor structures in their native field order.
 */
using System;



using ELNEMEX.DotNetSupport.InterProcessComm;

namespace ELNEMEX.DotNetSupport.NamedPipes
{
	public sealed class PipeHandle
	{
		public IntPtr Handle;
		public InterProcessConnectionState State;
	}

	public struct SECURITY_ATTRIBUTES
	{
		public int nLength; 
		public IntPtr lpSecurityDescriptor; 
		public bool bInheritHandle;
	}

	public struct SECURITY_DESCRIPTOR
	{
		byte Revision;
		byte Sbz1;
		ushort Control;
		IntPtr Owner;
		IntPtr Group;
		IntPtr Sacl;
		IntPtr Dacl;
	}

}
