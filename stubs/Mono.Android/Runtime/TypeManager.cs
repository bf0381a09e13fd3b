// Stand-in for Java.Interop.TypeManager: the Java-name to managed-type registry the binding's __TypeRegistrations fills.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
	public static class TypeManager
	{
		static readonly List<KeyValuePair<string[], Converter<string, Type>[]>> packages = new List<KeyValuePair<string[], Converter<string, Type>[]>> ();

		public static void RegisterPackages (string[] packages, Converter<string, Type>[] lookups)
		{
			// Only stored here; nothing in this stub consults the lookups when it maps Java types.
			TypeManager.packages.Add (new KeyValuePair<string[], Converter<string, Type>[]> (packages, lookups));
		}

		public static string LookupTypeMapping (string[] mappings, string javaType)
		{
			foreach (string mapping in mappings)
				if (mapping.StartsWith (javaType + ":", StringComparison.Ordinal))
					return mapping.Substring (javaType.Length + 1);
			return null;
		}
	}
}
