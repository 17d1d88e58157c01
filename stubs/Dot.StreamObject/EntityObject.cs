// Stand-in for Dot.StreamObject (outside library): an entity maps its [AttributeMapping] properties to table columns.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Dot.StreamObject
{
	public class EntityObject
	{
		public bool Verified { get; set; }

		internal static List<PropertyInfo> Columns(Type objType)
		{
			List<PropertyInfo> objColumns = new List<PropertyInfo>();
			foreach (PropertyInfo objProperty in objType.GetProperties())
			{
				if (objProperty.IsDefined(typeof(AttributeMapping), true))
				{
					objColumns.Add(objProperty);
				}
			}
			return objColumns;
		}

		internal static AttributeMapping Mapping(PropertyInfo objProperty)
		{
			return (AttributeMapping)objProperty.GetCustomAttributes(typeof(AttributeMapping), true)[0];
		}

		internal static string TableName(Type objType)
		{
			return Mapping(Columns(objType)[0]).TableName;
		}
	}
}
