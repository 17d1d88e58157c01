/*
 * Loads the custom field definitions of ZZCDFM for program UID_CODE, in ORDINAL order, into ZZCDFS
 * as one VContexts per field.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.DataService
{
	// The custom fields (ZZCDFM) of a program.
	public class ZZCDF
	{
		public string UID_CODE { get; set; } = "";
		public StreamContext Trans { get; set; }
		public List<VContexts> ZZCDFS = new List<VContexts>();

		public void Process()
		{
			// Each call replaces the list rather than adding to it.
			ZZCDFS = ZZGeneral.Rows(Trans, "CDF_CODE, CDF_TP_CODE, CDF_NAME01, LABEL_ID, CDF_LENGTH, DECIMAL_POINT, STATUS_CODE, COLUMN_NULLABLE, ORDINAL",
				"ZZCDFM WHERE UID_CODE = " + ZZGeneral.SQLString(UID_CODE) + " ORDER BY ORDINAL");
		}
	}
}
