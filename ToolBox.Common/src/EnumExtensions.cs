using System.ComponentModel;

namespace ToolBox.Common
{
	public static class EnumExtensions
	{
		/// <summary>
		/// The [Description] text of an enum value; its name when it has none, "" when the value is not defined.
		/// </summary>
		public static string GetEnumDescription(Type enumType, object value)
		{
			string name = System.Enum.GetName(enumType, value);
			if (name == null)
				return "";
			var attribute = (DescriptionAttribute)Attribute.GetCustomAttribute(enumType.GetField(name), typeof(DescriptionAttribute));
			return attribute == null ? name : attribute.Description;
		}
	}
}
