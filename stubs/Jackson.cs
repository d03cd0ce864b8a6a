// Stand-in for the part of Jackson 1.x (org.codehaus.jackson.map) that this project calls, which
// no registry here serves. The bean properties are the public getters and setters, found by
// reflection; System.Text.Json reads and writes the JSON.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using org.codehaus.jackson.map.introspect;

namespace org.codehaus.jackson.map
{
	public class MapperConfig
	{
	}

	/// <summary>
	/// Names each property the mapper maps; by default the name that the bean method gives.
	/// </summary>
	public class PropertyNamingStrategy
	{
		public virtual string nameForField(MapperConfig config, AnnotatedField field, string defaultName)
		{
			return defaultName;
		}

		public virtual string nameForGetterMethod(MapperConfig config, AnnotatedMethod method, string defaultName)
		{
			return defaultName;
		}

		public virtual string nameForSetterMethod(MapperConfig config, AnnotatedMethod method, string defaultName)
		{
			return defaultName;
		}
	}

	public class ObjectMapper
	{
		private readonly MapperConfig config = new MapperConfig();
		private PropertyNamingStrategy naming = new PropertyNamingStrategy();

		public ObjectMapper setPropertyNamingStrategy(PropertyNamingStrategy s)
		{
			naming = s;
			return this;
		}

		/// <summary>
		/// Compact JSON of the bean properties: one per public getter, getX, or isX for a bool.
		/// </summary>
		public string writeValueAsString(object value)
		{
			MemoryStream json = new MemoryStream();
			using (Utf8JsonWriter writer = new Utf8JsonWriter(json, new JsonWriterOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }))
			{
				writer.WriteStartObject();
				foreach (MethodInfo getter in value.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
				{
					string name = PropertyName(getter, "get", 0) ?? (getter.ReturnType == typeof(bool) ? PropertyName(getter, "is", 0) : null);
					if (name == null)
						continue;
					writer.WritePropertyName(naming.nameForGetterMethod(config, new AnnotatedMethod(getter), name));
					JsonSerializer.Serialize(writer, getter.Invoke(value, null), getter.ReturnType);
				}
				writer.WriteEndObject();
			}
			return Encoding.UTF8.GetString(json.ToArray());
		}

		/// <summary>
		/// A new valueType filled through its setters, each value converted to the setter's type.
		/// Malformed JSON, or a property with no setter, is an IOException.
		/// </summary>
		public object readValue(string content, java.lang.Class valueType)
		{
			object result = valueType.newInstance(null);
			Dictionary<string, MethodInfo> setters = new Dictionary<string, MethodInfo>();
			foreach (MethodInfo setter in valueType.type.GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				string name = PropertyName(setter, "set", 1);
				if (name != null)
					setters[naming.nameForSetterMethod(config, new AnnotatedMethod(setter), name)] = setter;
			}
			try
			{
				using (JsonDocument json = JsonDocument.Parse(content))
				{
					foreach (JsonProperty property in json.RootElement.EnumerateObject())
					{
						MethodInfo setter;
						if (!setters.TryGetValue(property.Name, out setter))
							throw new java.io.IOException("Unrecognized field \"" + property.Name + "\" in " + valueType.getName());
						setter.Invoke(result, new[] { property.Value.Deserialize(setter.GetParameters()[0].ParameterType) });
					}
				}
			}
			catch (Exception e) when (!(e is java.lang.Throwable))
			{
				throw new java.io.IOException(e.Message);
			}
			return result;
		}

		/// <summary>
		/// The property that a bean method stands for (getAmount gives amount), or null.
		/// </summary>
		private static string PropertyName(MethodInfo method, string prefix, int parameters)
		{
			string name = method.Name;
			if (name.Length <= prefix.Length || !name.StartsWith(prefix, StringComparison.Ordinal)
				|| method.GetParameters().Length != parameters || (parameters == 0 && method.ReturnType == typeof(void)))
				return null;
			return char.ToLowerInvariant(name[prefix.Length]) + name.Substring(prefix.Length + 1);
		}
	}
}

namespace org.codehaus.jackson.map.introspect
{
	public class AnnotatedMethod
	{
		private readonly MethodInfo method;

		internal AnnotatedMethod(MethodInfo method)
		{
			this.method = method;
		}

		public string getName()
		{
			return method.Name;
		}
	}

	/// <summary>
	/// Only has to compile: this mapper maps no fields, so it makes none.
	/// </summary>
	public abstract class AnnotatedField
	{
		public abstract string getName();
	}
}
