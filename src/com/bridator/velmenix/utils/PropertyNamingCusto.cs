/*
 * Supplies a Jackson property naming strategy that leaves field, getter and setter names unchanged
 * by sending each default name through convert, which returns its input. Lookups by field and by
 * getter also log the Java member's name to the anonymous logger, while lookups by setter do not
 * log.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;

namespace com.bridator.velmenix.utils
{
	public class PropertyNamingCusto : org.codehaus.jackson.map.PropertyNamingStrategy
	{
		[SpecialName]
		public static void ia()
		{
		}
		
		[LineNumberTable((ushort)18)]
		public PropertyNamingCusto()
		{
		}
		
		/// <summary>
		/// Subclasses can override this one method to rename properties: for example, a getter
		/// named getUserId keeps Jackson's default name userId here.
		/// </summary>
		public virtual string convert(string defaultName)
		{
			return defaultName;
		}
		
		[LineNumberTable(new byte[] { 159, 167, 112 })]
		public override string nameForField(org.codehaus.jackson.map.MapperConfig config, org.codehaus.jackson.map.introspect.AnnotatedField field, string defaultName)
		{
			java.util.logging.Logger.getAnonymousLogger().info(field.getName());
			return convert(defaultName);
		}
		
		[LineNumberTable(new byte[] { 159, 174, 112 })]
		public override string nameForGetterMethod(org.codehaus.jackson.map.MapperConfig config, org.codehaus.jackson.map.introspect.AnnotatedMethod method, string defaultName)
		{
			java.util.logging.Logger.getAnonymousLogger().info(method.getName());
			return convert(defaultName);
		}
		
		[LineNumberTable(new byte[] { 159, 181, 104 })]
		public override string nameForSetterMethod(org.codehaus.jackson.map.MapperConfig config, org.codehaus.jackson.map.introspect.AnnotatedMethod method, string defaultName)
		{
			return convert(defaultName);
		}
	}
}
