// Stand-in for the part of Simple XML (org.simpleframework.xml) that this project calls, which no
// registry here serves. Its XML form is its own and plain: a root element named after the class,
// then one child element per [Element] field, base class fields first, holding the field's value;
// a null field is left out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace org.simpleframework.xml
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RootAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class ElementAttribute : Attribute
	{
	}

	public interface Serializer
	{
		object read(java.lang.Class type, string source);
	}
}

namespace org.simpleframework.xml.core
{
	public class Persister : Serializer
	{
		public void write(object source, java.io.StringWriter @out)
		{
			XElement root = new XElement(source.GetType().Name);
			foreach (FieldInfo field in Elements(source.GetType()))
			{
				object value = field.GetValue(source);
				if (value != null)
					root.Add(new XElement(field.Name, value));
			}
			@out.getBuffer().append(root.ToString());
		}

		/// <summary>
		/// A new type with its [Element] fields read back; malformed XML is a java.lang.Exception.
		/// </summary>
		public object read(java.lang.Class type, string source)
		{
			object result = type.newInstance(null);
			try
			{
				XElement root = XElement.Parse(source);
				foreach (FieldInfo field in Elements(type.type))
				{
					XElement element = root.Element(field.Name);
					if (element != null)
						field.SetValue(result, Convert.ChangeType(element.Value, field.FieldType, CultureInfo.InvariantCulture));
				}
			}
			catch (Exception e) when (!(e is java.lang.Throwable))
			{
				throw new java.lang.Exception(e.Message);
			}
			return result;
		}

		private static IEnumerable<FieldInfo> Elements(Type type)
		{
			IEnumerable<FieldInfo> inherited = type.BaseType == null ? Enumerable.Empty<FieldInfo>() : Elements(type.BaseType);
			return inherited.Concat(type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.Where(field => field.IsDefined(typeof(ElementAttribute))));
		}
	}
}
