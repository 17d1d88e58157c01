/*
 * Maps the UID_CODE column of table ZUPRGHDM onto a string that starts as "".
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class ZUPRGHDMEntity : EntityObject
	{
		[AttributeMapping(TableName = "ZUPRGHDM", ColumnName = "UID_CODE")]
		public string UID_CODE { get; set; } = "";
	}
}
