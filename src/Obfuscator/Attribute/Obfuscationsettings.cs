using System;

namespace Obfuscator.Attribute
{
	/// <summary>
	/// Marker only; no members. AllowMultiple false means a second application on one class fails
	/// to compile.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public class DoNotObfuscateClassAttribute : System.Attribute
	{
	}

	/// <summary>
	/// Applies to whole classes or single methods.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class|AttributeTargets.Method, AllowMultiple = false)]
	public class DoNotObfuscateMethodBodyAttribute : System.Attribute
	{
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
	public class DoNotRenameAttribute : System.Attribute
	{
	}
}
