/*
 * Drives the whole page without a server. Page builds an HttpContext for a query string, runs the
 * handler and returns its HTML. Post scrapes every name/value input from the previous page, adds
 * the event fields and sends them all back, so a test chains pages the way a user clicks buttons.
 * Field and GridRows read results back with regular expressions.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
	// The page through its start, UID02601AUI.ProcessRequest, with the fields that the page posts.
	public class UID02601AUITests
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so every test starts on its own fresh
		/// database.
		/// </summary>
		public UID02601AUITests()
		{
			Db.Fresh();
		}

		private string Page(string cQuery)
		{
			StringWriter objOutput = new StringWriter();
			// The fields travel in the query string rather than a form body; request lookups by
			// name read both.
			HttpContext objHttpContext = new HttpContext(new HttpRequest("UID02601A.aspx", "http://127.0.0.1/UID02601A.aspx", cQuery), new HttpResponse(objOutput));
			// Set so that code reading HttpContext.Current, such as ZZGeneral.XRequest, sees this
			// request instead of getting "".
			HttpContext.Current = objHttpContext;
			new UID02601AUI().ProcessRequest(objHttpContext);
			return objOutput.ToString();
		}

		// Posts the page's fields back with an event, as its buttons do; cFields are name, value pairs typed over them.
		private string Post(string cPage, string cEventArgs, string cEventStatus, params string[] cFields)
		{
			Dictionary<string, string> cValues = new Dictionary<string, string>();
			// Matches only inputs that write name and then value, as AComponent.Input does,
			// including hidden and read-only ones. When a name repeats, the last value wins.
			foreach (Match objField in Regex.Matches(cPage, "name=\"(\\w+)\" value=\"([^\"]*)\""))
			{
				cValues[objField.Groups[1].Value] = HttpUtility.HtmlDecode(objField.Groups[2].Value);
			}
			// Set after scraping so the event always overrides any value taken from the page.
			cValues["ZZEventArgs"] = cEventArgs;
			cValues["ZZEventStatus"] = cEventStatus;
			// cFields come in pairs, for example "Txt_Lookup", "Stage", and they overwrite scraped
			// values.
			for (int i = 0; i < cFields.Length; i += 2)
			{
				cValues[cFields[i]] = cFields[i + 1];
			}
			// Only the values are URL-encoded; the keys match \w, so they need no encoding.
			return Page(string.Join("&", cValues.Select(v => v.Key + "=" + HttpUtility.UrlEncode(v.Value))));
		}

		private string Field(string cPage, string cName)
		{
			// Form fields are named Txt_ZULABELM_ followed by the column name. A field that is not
			// found gives "".
			return HttpUtility.HtmlDecode(Regex.Match(cPage, "name=\"Txt_ZULABELM_" + cName + "\" value=\"([^\"]*)\"").Groups[1].Value);
		}

		private int GridRows(string cPage)
		{
			// Each grid row holds one RETRIEVE;PICKUP call, so counting the calls counts the rows.
			return Regex.Matches(cPage, "RETRIEVE;PICKUP").Count;
		}

		/// <summary>
		/// The first grid page shows 15 of the 20 labels plus Next page. With nothing loaded, the
		/// page offers New but not Save, and the security columns show only for ADMIN.
		/// </summary>
		[Fact]
		public void OpenShowsFormToolbarLookupGridAndSecurityFields()
		{
			string cPage = Page("ZZLiveBlock=LIVE-ADMIN");
			Assert.Contains("<title>Label Maintenance</title>", cPage);
			Assert.Contains("<th>Program *</th>", cPage);
			Assert.Contains(">New</button>", cPage);
			Assert.DoesNotContain(">Save</button>", cPage);
			Assert.Contains("name=\"Txt_Lookup\"", cPage);
			Assert.Equal(15, GridRows(cPage));
			Assert.Contains(">Next page</button>", cPage);
			Assert.Contains("<th>Security Code 1</th>", cPage);
			Assert.DoesNotContain("<th>Security Code 1</th>", Page("ZZLiveBlock=LIVE-CLERK"));
		}

		/// <summary>
		/// An error item shows name, code and reference, so passing the end reads "LABEL_ID DataEOF
		/// DataEOF". A loaded row brings the Edit button.
		/// </summary>
		[Fact]
		public void ButtonsWalkTheLabels()
		{
			string cPage = Post(Page("ZZLiveBlock=LIVE-ADMIN"), "RETRIEVE;FIRST", "VIEW");
			Assert.Equal("UID02601A", Field(cPage, "LABEL_ID"));
			Assert.Contains(">Edit</button>", cPage);
			cPage = Post(cPage, "RETRIEVE;NEXT", "VIEW");
			Assert.Equal("lbl_LABEL_ID", Field(cPage, "LABEL_ID"));
			cPage = Post(cPage, "RETRIEVE;LAST", "VIEW");
			Assert.Equal("lbl_ZZLOOKUP_ANY_COLUMN", Field(cPage, "LABEL_ID"));
			Assert.Contains("<li>LABEL_ID DataEOF DataEOF</li>", Post(cPage, "RETRIEVE;NEXT", "VIEW"));
		}

		/// <summary>
		/// DEFAULT with status ADDNEW leaves LABEL_ID editable and sets EN. A save without
		/// LANG_NAME keeps the typed values and shows DataMiss with an empty reference. The NOPROG
		/// page is not kept, so the last post resends UID02602A; its row then appears in the grid.
		/// </summary>
		[Fact]
		public void NewAndSaveStoresTheLabel()
		{
			string cPage = Post(Page("ZZLiveBlock=LIVE-ADMIN"), "DEFAULT", "ADDNEW");
			Assert.Equal("EN", Field(cPage, "LANG_CODE"));
			Assert.DoesNotContain("readonly", Regex.Match(cPage, "<input name=\"Txt_ZULABELM_LABEL_ID\"[^>]*>").Value);
			cPage = Post(cPage, "ADDNEW", "VIEW", "Txt_ZULABELM_UID_CODE", "UID02602A", "Txt_ZULABELM_LABEL_ID", "lbl_NEW");
			Assert.Contains("<li>LANG_NAME DataMiss </li>", cPage);
			Assert.Equal("lbl_NEW", Field(cPage, "LABEL_ID"));
			Assert.Contains("<li>UID_CODE DataNotFd NOPROG</li>", Post(cPage, "ADDNEW", "VIEW", "Txt_ZULABELM_UID_CODE", "NOPROG", "Txt_ZULABELM_LANG_NAME", "New"));
			cPage = Post(cPage, "ADDNEW", "VIEW", "Txt_ZULABELM_LANG_NAME", "New");
			Assert.Equal("New", Db.Execute("SELECT LANG_NAME FROM ZULABELM WHERE UID_CODE = 'UID02602A' AND LABEL_ID = 'lbl_NEW'"));
			Assert.Matches("<tr class=\"pointer\"[^>]*><td>UID02602A</td><td>EN</td><td>lbl_NEW</td>", cPage);
		}

		/// <summary>
		/// RETRIEVE;ACTIVETAB with status UPDATE opens editing with Save. After DELETE the form
		/// shows lbl_LABEL_ID, which is now the first label, and CANCEL after LAST shows it again.
		/// </summary>
		[Fact]
		public void EditSaveDeleteAndCancel()
		{
			string cPage = Post(Page("ZZLiveBlock=LIVE-ADMIN"), "RETRIEVE;FIRST", "VIEW");
			cPage = Post(cPage, "RETRIEVE;ACTIVETAB", "UPDATE");
			Assert.Contains(">Save</button>", cPage);
			cPage = Post(cPage, "UPDATE", "VIEW", "Txt_ZULABELM_LANG_NAME", "Labels");
			Assert.Equal("Labels", Db.Execute("SELECT LANG_NAME FROM ZULABELM WHERE LABEL_ID = 'UID02601A'"));
			cPage = Post(cPage, "DELETE", "VIEW");
			Assert.Equal(0L, Db.Execute("SELECT COUNT(*) FROM ZULABELM WHERE LABEL_ID = 'UID02601A'"));
			Assert.Equal("lbl_LABEL_ID", Field(cPage, "LABEL_ID"));
			Assert.Equal("lbl_LABEL_ID", Field(Post(Post(cPage, "RETRIEVE;LAST", "VIEW"), "RETRIEVE;CANCEL", "VIEW"), "LABEL_ID"));
		}

		/// <summary>
		/// The lookup "Stage" loads its row and narrows the grid to 1 row. Wxf;NEXT with the lookup
		/// cleared shows the second grid page of 5 rows (20 minus 15) and leaves the form
		/// unchanged.
		/// </summary>
		[Fact]
		public void LookupPickupAndGridPages()
		{
			string cPage = Post(Page("ZZLiveBlock=LIVE-ADMIN"), "RETRIEVE;LOOKUP", "VIEW", "Txt_Lookup", "Stage");
			Assert.Equal("lbl_USTAGE_CODE", Field(cPage, "LABEL_ID"));
			Assert.Equal(1, GridRows(cPage));
			cPage = Post(cPage, "Wxf;NEXT", "VIEW", "Txt_Lookup", "");
			Assert.Equal(5, GridRows(cPage));
			Assert.Equal("lbl_USTAGE_CODE", Field(cPage, "LABEL_ID"));
			// Takes the key string from the PICKUP call on the row for lbl_UZCHG_DATE. Posted as
			// ZZEventOpts, it loads that row.
			string cKeys = Regex.Match(cPage, "PICKUP', 'VIEW', '([^']*)'\\)\"><td>UID02601A</td><td>EN</td><td>lbl_UZCHG_DATE<").Groups[1].Value;
			Assert.Equal("Changed", Field(Post(cPage, "RETRIEVE;PICKUP", "VIEW", "ZZEventOpts", cKeys), "LANG_NAME"));
		}

		/// <summary>
		/// The program field offers a datalist of program codes and an onblur RefreshData call
		/// naming the field, with its quotes HTML-encoded as &amp;#39;.
		/// </summary>
		[Fact]
		public void ProgramFieldOffersThePrograms()
		{
			string cPage = Page("ZZLiveBlock=LIVE-ADMIN");
			Assert.Contains("list=\"BXD20019A\"><datalist id=\"BXD20019A\"><option value=\"BXD20019A\"><option value=\"UID02601A\"><option value=\"UID02602A\">", cPage);
			Assert.Contains("onblur=\"RefreshData(&#39;BXD20019A&#39;,&#39;XREF&#39;,&#39;Txt_ZULABELM_UID_CODE&#39;);\"", cPage);
		}

		/// <summary>
		/// Captions come from ZULABELM when the page is built, so a change made in the table shows
		/// on the next request.
		/// </summary>
		[Fact]
		public void ChangedCaptionShowsOnTheNextPage()
		{
			Db.Execute("UPDATE ZULABELM SET LANG_NAME = 'Label Text' WHERE LABEL_ID = 'lbl_LANG_NAME'");
			Assert.Contains("<th>Label Text *</th>", Page("ZZLiveBlock=LIVE-ADMIN"));
		}

		/// <summary>
		/// CLERK can view but is refused delete and add, and all 20 rows remain. An unknown live
		/// block is refused access altogether.
		/// </summary>
		[Fact]
		public void RightsAreCheckedOnThePage()
		{
			string cPage = Post(Page("ZZLiveBlock=LIVE-CLERK"), "RETRIEVE;FIRST", "VIEW");
			Assert.Contains("<li>UID02601A NotDeleteRight </li>", Post(cPage, "DELETE", "VIEW"));
			cPage = Post(Post(cPage, "DEFAULT", "ADDNEW"), "ADDNEW", "VIEW", "Txt_ZULABELM_LABEL_ID", "lbl_NEW", "Txt_ZULABELM_LANG_NAME", "New");
			Assert.Contains("<li>UID02601A NotAddnewRight </li>", cPage);
			Assert.Equal(20L, Db.Execute("SELECT COUNT(*) FROM ZULABELM"));
			Assert.Contains("<li>UID02601A NotAccessRight </li>", Post(Page("ZZLiveBlock=NOBODY"), "RETRIEVE;NEXT", "VIEW"));
		}
	}
}
