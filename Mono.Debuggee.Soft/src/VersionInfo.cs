/*
 * Holds a VM version string and protocol major and minor numbers; AtLeast compares major first, so
 * 3.0 passes AtLeast(2, 45).
 */
using System;

namespace Mono.Debuggee.Soft
{
	public class VersionInfo
	{
		public string VMVersion { get; set; }
		public int MajorVersion { get; set; }
		public int MinorVersion { get; set; }
		
		public bool AtLeast (int major, int minor)
		{
			if (MajorVersion > major || (MajorVersion == major && MinorVersion >= minor))
				return true;
			return false;
		}
	}

	public class VMDisconnectedException: Exception
	{
	}
}
