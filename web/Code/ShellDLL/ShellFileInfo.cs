/*
 * Mirrors the Windows shell SHFILEINFO structure in sequential Unicode layout, so native shell
 * calls can fill in icon, attribute and name data.
 */
using System;
using System.Runtime.InteropServices;

namespace ShellDLL {
	[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
	public struct ShellFileInfo {
	   public IntPtr hIcon;
	   public int iIcon;
	   public uint dwAttributes;
	   [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
	   public string szDisplayName;
	   [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
	   public string szTypeName;
	};
}
