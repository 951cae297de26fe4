/*
 * Reflection helpers for an enum type T: listing member values and names, case-insensitive
 * parsing, and display text read from a DisplayAttribute, resolved through a static
 * ResourceManager property when the attribute names a resource type.
 */
using System;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Reflection;

namespace MSXData
{
	public static class EnumHelper<T> where T : struct, System.Enum
	{
		public static IList<T> GetValues(Enum value)
		{
			var enumValues = new List<T>();

			// Public static fields of an enum type are exactly its members.
			foreach (FieldInfo fi in value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public))
			{
				enumValues.Add((T)Enum.Parse(value.GetType(), fi.Name, false));
			}
			return enumValues;
		}

		public static T Parse(string value)
		{
			return (T)Enum.Parse(typeof(T), value, true);
		}

		public static IList<string> GetNames(Enum value)
		{
			return value.GetType().GetFields(BindingFlags.Static | BindingFlags.Public).Select(fi => fi.Name).ToList();
		}

		public static IList<string> GetDisplayValues(Enum value)
		{
			// Names come from the passed value's type but are parsed as T.
			return GetNames(value).Select(obj => GetDisplayValue(Parse(obj))).ToList();
		}

		private static string lookupResource(Type resourceManagerProvider, string resourceKey)
		{
			// Uses the first static property of ResourceManager type it finds; if there is none,
			// the key itself is returned.
			foreach (PropertyInfo staticProperty in resourceManagerProvider.GetProperties(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			{
				if (staticProperty.PropertyType == typeof(System.Resources.ResourceManager))
				{
					System.Resources.ResourceManager resourceManager = (System.Resources.ResourceManager)staticProperty.GetValue(null, null);
					return resourceManager.GetString(resourceKey);
				}
			}

			return resourceKey; // Fallback with the key name
		}

		public static string GetDisplayValue(T value)
		{
			var fieldInfo = value.GetType().GetField(value.ToString());

			var descriptionAttributes = fieldInfo.GetCustomAttributes(
				typeof(DisplayAttribute), false) as DisplayAttribute[];

			if (descriptionAttributes == null) return string.Empty;

			if (descriptionAttributes.Length > 0 && descriptionAttributes[0].ResourceType != null)
				return lookupResource(descriptionAttributes[0].ResourceType, descriptionAttributes[0].Name);

			// Without a DisplayAttribute the member name is returned, so an undecorated member
			// still has text.
			return (descriptionAttributes.Length > 0) ? descriptionAttributes[0].Name : value.ToString();
		}
	}
}
