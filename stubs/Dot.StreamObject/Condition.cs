// Stand-in for Dot.StreamObject (outside library): a condition's own terms are ANDed,
// its child groups ORed together and ANDed to them.
using System.Collections.Generic;

namespace Dot.StreamObject
{
	public class Condition
	{
		private List<object[]> TERMS = new List<object[]>();
		private List<Condition> CHILDREN = new List<Condition>();

		public void Equals(string cColumn, object objValue) { TERMS.Add(new object[] { cColumn, " = ", objValue }); }
		public void GreaterThan(string cColumn, object objValue) { TERMS.Add(new object[] { cColumn, " > ", objValue }); }
		public void LessThan(string cColumn, object objValue) { TERMS.Add(new object[] { cColumn, " < ", objValue }); }

		public void Expression(string cColumn, object objValue)
		{
			if (cColumn != "")
			{
				TERMS.Add(new object[] { cColumn, " LIKE ", "%" + objValue + "%" });
			}
		}

		public Condition NewCondition()
		{
			Condition objCondition = new Condition();
			CHILDREN.Add(objCondition);
			return objCondition;
		}

		internal string Make(List<object> objArgs)
		{
			List<string> cParts = new List<string>();
			foreach (object[] objTerm in TERMS)
			{
				cParts.Add(objTerm[0] + (string)objTerm[1] + "@p" + objArgs.Count);
				objArgs.Add(objTerm[2]);
			}
			List<string> cGroups = new List<string>();
			foreach (Condition objChild in CHILDREN)
			{
				string cGroup = objChild.Make(objArgs);
				if (cGroup != "")
				{
					cGroups.Add(cGroup);
				}
			}
			if (cGroups.Count > 0)
			{
				cParts.Add("(" + string.Join(" OR ", cGroups) + ")");
			}
			return cParts.Count == 0 ? "" : "(" + string.Join(" AND ", cParts) + ")";
		}
	}
}
