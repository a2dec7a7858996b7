/*
 * Attribute for fields, enum members included, that stores one integer quantity, set only through
 * its constructor.
 */
using System;

namespace ToolBox.Common.Enums
{
	/// <summary>
	/// 数量属性标签类
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class QuantityAttribute : Attribute
	{
		public int Quantity { get; private set; }

		public QuantityAttribute(int quantity)
		{
			Quantity = quantity;
		}
	}
}
