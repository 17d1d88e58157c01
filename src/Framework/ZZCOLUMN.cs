using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
	public class ZZCOLUMN
	{
		public StreamContext Trans { get; set; }
		public bool PK_COLUMN_BIT;

		// Whether the column is in its table's primary key.
		public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
		{
			PK_COLUMN_BIT = ZZGeneral.Rows(Trans, "pk", "pragma_table_info(" + ZZGeneral.SQLString(cTABLE_NAME)
				+ ") WHERE name = " + ZZGeneral.SQLString(cCOLUMN_NAME) + " AND pk > 0").Count > 0;
		}
	}
}
