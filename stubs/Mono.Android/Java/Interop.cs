// Stand-in for Java.Interop.ExportAttribute: marks methods that Java (here: android:onClick) calls by name.
using System;

namespace Java.Interop
{
	[AttributeUsage (AttributeTargets.Method, AllowMultiple = false)]
	public sealed class ExportAttribute : Attribute
	{
	}
}
