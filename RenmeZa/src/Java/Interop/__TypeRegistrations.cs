/*
 * Registers a resolver for Java classes under the com/ixlanex package. TypeManager is given the
 * package prefix and lookup_com_ixlanex_package, which maps a Java class name to a managed Type
 * through a table of "javaName:ManagedName" pairs.
 */
using System;
using Android.Runtime;

namespace Java.Interop {
	internal class __TypeRegistrations {

static string[] package_com_ixlanex_mappings;

		public static void RegisterPackages ()
		{
			TypeManager.RegisterPackages (
					new string[]{
						"com/ixlanex",
					},
					new global::System.Converter<string,Type>[]{
						lookup_com_ixlanex_package,
					}
			);
		}

		static Type Lookup (string[] mappings, string javaType)
		{
			var managedType = TypeManager.LookupTypeMapping (mappings, javaType);
			return managedType is null ? null : Type.GetType (managedType);
		}

		static Type lookup_com_ixlanex_package (string klass)
		{
			// The table is built on the first lookup and then reused. An unknown class name, or a
			// managed name that Type.GetType cannot load, yields null.
			if (package_com_ixlanex_mappings == null) {
				package_com_ixlanex_mappings = new string[] {
					"com/ixlanex/Ixlanex:RenmeZa.Android.Ixlanex",
					"com/ixlanex/IxlanexBackgroundUploader:RenmeZa.Android.IxlanexBackgroundUploader",
					"com/ixlanex/IxlanexScreenDetectedInfo:RenmeZa.Android.IxlanexScreenDetectedInfo",
					"com/ixlanex/IxlanexSessionEndedInfo:RenmeZa.Android.IxlanexSessionEndedInfo",
					"com/ixlanex/IxlanexSessionEndingInfo:RenmeZa.Android.IxlanexSessionEndingInfo",
					"com/ixlanex/IxlanexSessionStartedInfo:RenmeZa.Android.IxlanexSessionStartedInfo",
					"com/ixlanex/IxlanexSessionStartingInfo:RenmeZa.Android.IxlanexSessionStartingInfo",
					"com/ixlanex/Dimension:RenmeZa.Android.Dimension",
				};
			}
			return Lookup (package_com_ixlanex_mappings, klass);
		}
	}
}
