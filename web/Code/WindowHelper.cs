using System;


/// <summary>
/// Enum to set the size of the icon required to use with the filename
/// </summary>
public enum ShellIconSize : uint
{
	/// <summary>
	/// Large Icon Size ~ 32x32 pixels
	/// </summary>
	LargeIcon = 0x0000100,  // get large icon
	/// <summary>
	/// Small Icon Size ~ 16x16 pixels
	/// </summary>
	SmallIcon = 0x0000101   // get small icon
}

/// <summary>
/// Explicit values keep stored or passed integers mapping to the same part when members are added.
/// </summary>
public enum ApplicationPartType : int
{
	Login = 0,
	ApplicationPools = 1,
	Websites = 2,
	FtpSites = 3,
	WebsiteApplication = 4
}
