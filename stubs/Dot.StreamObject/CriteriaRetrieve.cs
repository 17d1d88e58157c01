// Stand-in for Dot.StreamObject (outside library): which rows of an entity's table to read, in which order.
using System;
using System.Collections.Generic;

namespace Dot.StreamObject
{
	public class CriteriaRetrieve
	{
		internal Type EntityType;
		private List<Condition> CONDITIONS = new List<Condition>();
		private List<string> ORDERS = new List<string>();

		public int Top { get; set; }

		public CriteriaRetrieve(Type objType)
		{
			EntityType = objType;
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			CONDITIONS.Add(objCondition);
			return objCondition;
		}

		public void OrderBy(string cColumn, bool booAsc)
		{
			ORDERS.Add(cColumn + (booAsc ? " ASC" : " DESC"));
		}

		internal string Make(List<object> objArgs)
		{
			List<string> cParts = new List<string>();
			foreach (Condition objCondition in CONDITIONS)
			{
				string cPart = objCondition.Make(objArgs);
				if (cPart != "")
				{
					cParts.Add(cPart);
				}
			}
			return (cParts.Count > 0 ? " WHERE " + string.Join(" AND ", cParts) : "")
				+ (ORDERS.Count > 0 ? " ORDER BY " + string.Join(", ", ORDERS) : "")
				+ (Top > 0 ? " LIMIT " + Top : "");
		}
	}
}
