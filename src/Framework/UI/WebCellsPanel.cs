/*
 * Loads and renders one page of a grid. Process works out the page number from VIEW_STATUS and the
 * posted event, and asks statement USQL_CODE for just enough rows to tell whether a further page
 * exists. It declares the columns in a Wxf and copies in the rows of the current page, packing
 * each row's key values into PK_DATA. Html then writes those rows as a table with previous and
 * next buttons. Process must run before Html so that the rows and HAS_NEXT are filled;
 * Window.OnInit sets VIEW_STATUS from the posted panels.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
	// The grid: page VIEW_STATUS["PAGE"] of statement USQL_CODE, PageSize rows; its page buttons post "Name;PREV" and "Name;NEXT".
	public class WebCellsPanel
	{
		public string ZZMUKI_EDITION { get; set; } = "";
		public string Name { get; set; } = "";
		public string UID_CODE { get; set; } = "";
		public string USQL_CODE { get; set; } = "";
		public string STATUS_CODE { get; set; } = "";
		public string DbName { get; set; } = "";
		public string VIEW_STATUS_CODE { get; set; } = "";
		public string VIEW_STAGEU_CODE { get; set; } = "";
		public string ZZEventArgs { get; set; } = "";
		public string Pointer_Value { get; set; } = "";
		public bool IsRender { get; set; }
		public bool WxfLook_Up { get; set; }
		public int PageSize { get; set; }
		public StreamContext Trans { get; set; }
		public VContexts VIEW_STATUS = new VContexts();
		/// <summary>
		/// Extra filters, kept as mode, columns and value triples and applied to the query in
		/// Process.
		/// </summary>
		private List<string[]> WHERES = new List<string[]>();
		private Wxf WXF = new Wxf();
		/// <summary>
		/// Set when the query returned the first row past the current page; it shows the next-page
		/// button.
		/// </summary>
		private bool HAS_NEXT;

		public void OnInit(HttpContext objHttpContext)
		{
			// A missing ZZEventArgs reads as "", which moves no page.
			ZZEventArgs = objHttpContext.Request["ZZEventArgs"] ?? "";
		}

		public void AddXWhereClause(string cMode, string cColumns, string cValue)
		{
			WHERES.Add(new string[] { cMode, cColumns, cValue });
		}

		public void Process()
		{
			// Page 2 with "Name;NEXT" gives 3, and with "Name;PREV" gives 1. Max keeps the page
			// from going below 0, and a missing PAGE reads as 0.
			int iPage = Math.Max(0, VIEW_STATUS.getInteger("PAGE") + (ZZEventArgs == Name + ";NEXT" ? 1 : 0) - (ZZEventArgs == Name + ";PREV" ? 1 : 0));
			// Stored so that Html can tell whether to show the previous-page button.
			VIEW_STATUS["PAGE"] = iPage.ToString();

			ZZSQLStatement objSQL = new ZZSQLStatement();
			objSQL.Trans = Trans;
			objSQL.UID_CODE = UID_CODE;
			// For page 2 and PageSize 10, Restrict is 31: the 30 rows through this page plus one
			// more that signals a next page.
			objSQL.Restrict = (iPage + 1) * PageSize + 1;
			objSQL.Process(USQL_CODE);
			ZZQLite objZZQLite = objSQL.oZZQLite;
			// The extra filters go on after Process and before Make.
			foreach (string[] cWhere in WHERES)
			{
				objZZQLite.AddXWhereClause(cWhere[0], cWhere[1], cWhere[2]);
			}
			objZZQLite.Make();

			// For each column, ZZCOLUMN.getDefault looks the column up, and PK_COLUMN_BIT records
			// whether it is a key column; booKeys keeps these flags in column order.
			ZZCOLUMN _ZZCOLUMN = new ZZCOLUMN();
			_ZZCOLUMN.Trans = Trans;
			List<bool> booKeys = new List<bool>();
			// XDeclareStart clears any columns and rows left from an earlier Process.
			WXF.XDeclareStart();
			foreach (AttributeMapping objColumn in objZZQLite.AttributeMappings)
			{
				WXF.XDeclare(objColumn);
				_ZZCOLUMN.getDefault(objColumn.TableName, objColumn.ColumnName);
				booKeys.Add(_ZZCOLUMN.PK_COLUMN_BIT);
			}
			WXF.XDeclareFinal();

			QueryRows objQueryRows = new QueryRows(Trans);
			objQueryRows.CommandText = objZZQLite.SQLStatement;
			objQueryRows.Open();
			for (int iRow = 0; !objQueryRows.EOF; iRow++, objQueryRows.MoveNext())
			{
				// Rows before the page are skipped. Row (iPage+1)*PageSize, for example row 30 on
				// page 2 of 10, belongs to the next page, so it sets HAS_NEXT and is not shown.
				HAS_NEXT = iRow == (iPage + 1) * PageSize;
				if (iRow < iPage * PageSize || HAS_NEXT)
				{
					continue;
				}
				List<string> cKeys = new List<string>();
				WXF.AddNew();
				// Column i of the query row lines up with WXF.COLUMNS[i] and booKeys[i], because
				// all three follow AttributeMappings.
				for (int i = 0; i < booKeys.Count; i++)
				{
					WXF[WXF.COLUMNS[i].Name] = objQueryRows[i];
					if (booKeys[i])
					{
						// Each key column becomes Base64 of "COLUMN=value". The items are joined
						// with |, the format Spliter reads with DecodeBase64.
						cKeys.Add(ZZGeneral.Base64Encoder(WXF.COLUMNS[i].ColumnName + "=" + objQueryRows[i]));
					}
				}
				WXF.PK_DATA = string.Join("|", cKeys);
				WXF.Update();
			}
			objQueryRows.Close();
		}

		// The rows, the shown one (Pointer_Value) marked; with WxfLook_Up a click posts RETRIEVE;PICKUP with the row's keys.
		internal string Html()
		{
			// Nothing is written unless IsRender is set.
			if (!IsRender)
			{
				return "";
			}
			string cHtml = "<table class=\"grid\"><tr>" + string.Concat(WXF.COLUMNS.Select(c => "<th>" + c.Name + "</th>")) + "</tr>";
			foreach (VContexts objRow in WXF.ROWS)
			{
				// The row whose PK_DATA equals Pointer_Value gets the pointer class, which the
				// page style highlights; a click passes the row's PK_DATA as the event options.
				cHtml += "<tr" + (objRow["PK_DATA"] == Pointer_Value ? " class=\"pointer\"" : "")
					+ (WxfLook_Up ? " onclick=\"ZZPost('RETRIEVE;PICKUP', 'VIEW', '" + objRow["PK_DATA"] + "')\"" : "") + ">"
					+ string.Concat(WXF.COLUMNS.Select(c => "<td>" + HttpUtility.HtmlEncode(objRow[c.Name]) + "</td>")) + "</tr>";
			}
			// The previous-page button shows from page 1 up, and the next-page button only when
			// HAS_NEXT is set; both post in VIEW_STATUS_CODE.
			return cHtml + "</table>" + (VIEW_STATUS["PAGE"] != "0" ? Window.Button("Previous page", Name + ";PREV", VIEW_STATUS_CODE, "") : "")
				+ (HAS_NEXT ? Window.Button("Next page", Name + ";NEXT", VIEW_STATUS_CODE, "") : "");
		}
	}
}
