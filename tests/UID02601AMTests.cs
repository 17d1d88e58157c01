/*
 * Tests the label logic directly. Each test builds a logic object over a fresh database,
 * optionally altered by one SQL statement, then checks the returned entity, its error list or the
 * rows left in ZULABELM. Error flattens an entity's exceptions into "name code" pairs joined by
 * commas, so one assert checks every error and its order. Writes run inside the logic's
 * transaction, so a test commits before Db.Execute, which uses its own connection, can see them.
 */
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

namespace Ixlelin.Tests
{
	// UID02601AM joined as UID02601AUI.Process joins it, on a fresh database.
	public class UID02601AMTests
	{
		/// <summary>
		/// cSQL runs before the logic starts, so a test can change the seed rows; the default
		/// SELECT 1 changes nothing. Each call makes a new database.
		/// </summary>
		private UID02601AM Logic(string cLOGON_ID, string cSQL = "SELECT 1")
		{
			StreamContext Trans = Db.Fresh();
			Db.Execute(cSQL);
			// Opens the one connection and transaction that all of the logic's writes share, and
			// that Commit later ends.
			Trans.Writeable = true;
			UID02601AM objLogic = new UID02601AM();
			objLogic.Trans = Trans;
			objLogic.ZZLiveBlock = "LIVE-" + cLOGON_ID;
			objLogic.ZZLOGON_ID = cLOGON_ID;
			objLogic.Initialize();
			return objLogic;
		}

		/// <summary>
		/// Navigates from the label whose LABEL_ID is the current position, for example NEXT from
		/// UID02601A.
		/// </summary>
		private UID02601AE Retrieve(UID02601AM objLogic, string cCode, string cLABEL_ID)
		{
			XEventArgs objArgs = new XEventArgs();
			objArgs.UDEF_CODE = cCode;
			return objLogic.Retrieves(objArgs, new UID02601AE { LABEL_ID = cLABEL_ID });
		}

		private UID02601AE Label(string cUID_CODE, string cLABEL_ID, string cLANG_NAME)
		{
			return new UID02601AE { UID_CODE = cUID_CODE, LANG_CODE = "EN", LABEL_ID = cLABEL_ID, LANG_NAME = cLANG_NAME };
		}

		/// <summary>
		/// An empty string means the entity carries no exceptions.
		/// </summary>
		private string Error(UID02601AE objEntity)
		{
			return string.Join(",", objEntity.Exceptions.Select(e => e.Name + " " + e.Logistic));
		}

		/// <summary>
		/// The seed labels sort with UID02601A first and lbl_ZZLOOKUP_ANY_COLUMN last. Stepping
		/// past either end gives DataEOF or DataBOF on LABEL_ID, and an emptied table gives
		/// DataBlank.
		/// </summary>
		[Fact]
		public void RetrievesWalkInLabelOrder()
		{
			UID02601AM objLogic = Logic("ADMIN");
			Assert.Equal("UID02601A", Retrieve(objLogic, "FIRST", "").LABEL_ID);
			Assert.Equal("lbl_LABEL_ID", Retrieve(objLogic, "NEXT", "UID02601A").LABEL_ID);
			Assert.Equal("lbl_ZZLOOKUP_ANY_COLUMN", Retrieve(objLogic, "LAST", "").LABEL_ID);
			Assert.Equal("lbl_XUID_CODE", Retrieve(objLogic, "PREV", "lbl_ZZLOOKUP_ANY_COLUMN").LABEL_ID);
			Assert.Equal("LABEL_ID DataEOF", Error(Retrieve(objLogic, "NEXT", "lbl_ZZLOOKUP_ANY_COLUMN")));
			Assert.Equal("LABEL_ID DataBOF", Error(Retrieve(objLogic, "PREV", "UID02601A")));
			Assert.Equal("LABEL_ID DataBlank", Error(Retrieve(Logic("ADMIN", "DELETE FROM ZULABELM"), "FIRST", "")));
		}

		/// <summary>
		/// "Security" searched in LANG_NAME finds lbl_USECURITY_CODE1. A column list that starts
		/// with ";" names several columns, and "STAGE" searched across them finds lbl_USTAGE_CODE.
		/// </summary>
		[Fact]
		public void RetrievesLookupFindsFirstMatch()
		{
			UID02601AM objLogic = Logic("ADMIN");
			XEventArgs objArgs = new XEventArgs();
			objArgs.UDEF_CODE = "LOOKUP";
			objArgs.Data["LOOKUP_DATA"] = "Security";
			objArgs.Data["LOOKUP_COLUMN_NAME"] = "LANG_NAME";
			Assert.Equal("lbl_USECURITY_CODE1", objLogic.Retrieves(objArgs, new UID02601AE()).LABEL_ID);
			objArgs.Data["LOOKUP_DATA"] = "STAGE";
			objArgs.Data["LOOKUP_COLUMN_NAME"] = ";ZULABELM.UID_CODE;ZULABELM.LANG_CODE;ZULABELM.LABEL_ID;ZULABELM.LANG_NAME";
			Assert.Equal("lbl_USTAGE_CODE", objLogic.Retrieves(objArgs, new UID02601AE()).LABEL_ID);
		}

		/// <summary>
		/// CANCEL with no position loads the first label as a verified row. An entity carrying all
		/// of its keys and no event code loads its row together with the audit fields and security
		/// code, which the entity exposes under U-prefixed names.
		/// </summary>
		[Fact]
		public void RetrievesCancelAndKeysLoadAVerifiedRow()
		{
			UID02601AM objLogic = Logic("ADMIN");
			UID02601AE objEntity = Retrieve(objLogic, "CANCEL", "");
			Assert.Equal("Verified", objEntity.DATA_STATUS_CODE);
			Assert.Equal("Label Maintenance", objEntity.LANG_NAME);
			objEntity = objLogic.Retrieves(new XEventArgs(), Label("UID02601A", "lbl_LANG_NAME", ""));
			Assert.Equal("Verified", objEntity.DATA_STATUS_CODE);
			Assert.Equal("Text", objEntity.LANG_NAME);
			Assert.Equal("2026/01/01 00:00:00", objEntity.UZADD_DATE);
			Assert.Equal("ADMIN", objEntity.UZADD_USER);
			Assert.Equal("HQ", objEntity.USECURITY_CODE1);
		}

		/// <summary>
		/// The program code is passed with spaces around it and is found stored as UID02602A. The
		/// stored row carries the adding user, the security code and the right that the logic
		/// assigns.
		/// </summary>
		[Fact]
		public void AddNewInsertsWithAuditAndSecurity()
		{
			UID02601AM objLogic = Logic("ADMIN");
			UID02601AE objEntity = objLogic.AddNew(Label(" UID02602A ", "lbl_NEW", "New"));
			Assert.Equal("", Error(objEntity));
			Assert.Equal("Verified", objEntity.DATA_STATUS_CODE);
			objLogic.Trans.Commit();
			Assert.Equal("New|ADMIN|HQ|90", Db.Execute("SELECT LANG_NAME || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT FROM ZULABELM WHERE UID_CODE = 'UID02602A' AND LABEL_ID = 'lbl_NEW'"));
			Assert.NotEqual("", objEntity.UZADD_DATE);
		}

		/// <summary>
		/// Every missing field is reported at once, in field order. An unknown program gives
		/// DataNotFd on UID_CODE, and an existing key gives DataExist on LABEL_ID.
		/// </summary>
		[Fact]
		public void AddNewRejectsMissingUnknownAndExisting()
		{
			UID02601AM objLogic = Logic("ADMIN");
			Assert.Equal("UID_CODE DataMiss,LANG_CODE DataMiss,LABEL_ID DataMiss,LANG_NAME DataMiss", Error(objLogic.AddNew(new UID02601AE())));
			Assert.Equal("UID_CODE DataNotFd", Error(objLogic.AddNew(Label("NOPROG", "lbl_NEW", "New"))));
			Assert.Equal("LABEL_ID DataExist", Error(objLogic.AddNew(Label("UID02601A", "lbl_LANG_NAME", "New"))));
		}

		/// <summary>
		/// The SQL also checks that ZCHG_DATE, compared as text, is later than the seed dates.
		/// Updating a key that does not exist gives DataNotFd.
		/// </summary>
		[Fact]
		public void UpdateChangesTextAndAudit()
		{
			UID02601AM objLogic = Logic("ADMIN");
			UID02601AE objEntity = objLogic.Update(Label("UID02601A", "lbl_LANG_NAME", "Name"));
			Assert.Equal("", Error(objEntity));
			Assert.Equal("ADMIN", objEntity.UZCHG_USER);
			objLogic.Trans.Commit();
			Assert.Equal("Name|ADMIN", Db.Execute("SELECT LANG_NAME || '|' || ZCHG_USER FROM ZULABELM WHERE LABEL_ID = 'lbl_LANG_NAME' AND ZCHG_DATE > '2026'"));
			Assert.Equal("LABEL_ID DataNotFd", Error(objLogic.Update(Label("UID02601A", "lbl_NONE", "Name"))));
		}

		/// <summary>
		/// The seed holds 20 labels, so one deletion leaves 19. Deleting the same key again gives
		/// DataNotFd.
		/// </summary>
		[Fact]
		public void DeleteRemovesTheRow()
		{
			UID02601AM objLogic = Logic("ADMIN");
			Assert.Equal("", Error(objLogic.Delete(Label("UID02601A", "lbl_LANG_NAME", ""))));
			objLogic.Trans.Commit();
			Assert.Equal(19L, Db.Execute("SELECT COUNT(*) FROM ZULABELM"));
			Assert.Equal("LABEL_ID DataNotFd", Error(objLogic.Delete(Label("UID02601A", "lbl_LANG_NAME", ""))));
		}

		/// <summary>
		/// Default fills LANG_CODE with EN and keeps the other fields as given, including an empty
		/// UID_CODE.
		/// </summary>
		[Fact]
		public void DefaultFillsTheDefaultedColumnOnly()
		{
			UID02601AE objEntity = Logic("ADMIN").Default(Label("UID02601A", "lbl_X", "X"));
			Assert.Equal("EN", objEntity.LANG_CODE);
			objEntity = Logic("ADMIN").Default(new UID02601AE { LABEL_ID = "lbl_X" });
			Assert.Equal("EN|lbl_X|", objEntity.LANG_CODE + "|" + objEntity.LABEL_ID + "|" + objEntity.UID_CODE);
		}

		/// <summary>
		/// A T1 and V1 pair names a column and the value to match in it. "Changed" matches 2 rows,
		/// lbl_UZCHG_DATE first, and each grid row carries the same PK_DATA that an entity with
		/// that key gives. With an empty value the test expects Top plus one rows: 13 for Top 12.
		/// </summary>
		[Fact]
		public void SearchReturnsTheMatchingRowsWithKeys()
		{
			XEventArgs objArgs = new XEventArgs();
			objArgs.Top = 10;
			objArgs.Data["T1"] = "ZULABELM.LANG_NAME";
			objArgs.Data["V1"] = "Changed";
			UID02601AE objEntity = Logic("ADMIN").Search(objArgs, new UID02601AE());
			Assert.Equal(2, objEntity.Wxf.ROWS.Count);
			Assert.Equal("lbl_UZCHG_DATE", objEntity.Wxf.ROWS[0]["LABEL_ID"]);
			Assert.Equal(new UID02601AE { UID_CODE = "UID02601A", LANG_CODE = "EN", LABEL_ID = "lbl_UZCHG_DATE" }.PK_DATA, objEntity.Wxf.ROWS[0]["PK_DATA"]);
			objArgs.Top = 12;
			objArgs.Data["V1"] = "";
			Assert.Equal(13, Logic("ADMIN").Search(objArgs, new UID02601AE()).Wxf.ROWS.Count);
		}

		/// <summary>
		/// CLERK is refused add, update and delete, and each refusal names the program. After the
		/// commit, all 20 rows still have no ZCHG_USER, so nothing was written. An empty logon
		/// lacks even access, so retrieve and search fail.
		/// </summary>
		[Fact]
		public void RightsAreChecked()
		{
			UID02601AM objLogic = Logic("CLERK");
			Assert.Equal("UID02601A NotAddnewRight", Error(objLogic.AddNew(Label("UID02601A", "lbl_NEW", "New"))));
			Assert.Equal("UID02601A NotUpdateRight", Error(objLogic.Update(Label("UID02601A", "lbl_LANG_NAME", "Name"))));
			Assert.Equal("UID02601A NotDeleteRight", Error(objLogic.Delete(Label("UID02601A", "lbl_LANG_NAME", ""))));
			objLogic.Trans.Commit();
			Assert.Equal(20L, Db.Execute("SELECT COUNT(*) FROM ZULABELM WHERE ZCHG_USER IS NULL"));
			objLogic = Logic("");
			Assert.Equal("UID02601A NotAccessRight", Error(Retrieve(objLogic, "FIRST", "")));
			Assert.Equal("UID02601A NotAccessRight", Error(objLogic.Search(new XEventArgs(), new UID02601AE())));
		}

		/// <summary>
		/// A label with a changed security code is skipped when reading, so FIRST lands on the
		/// second label. A row with a changed ZSECURITY_RIGHT is reported as not found to update
		/// and delete.
		/// </summary>
		[Fact]
		public void RowSecurityLimitsReadsAndChanges()
		{
			UID02601AM objLogic = Logic("ADMIN", "UPDATE ZULABELM SET ZSECURITY_CODE1 = 'BRANCH' WHERE LABEL_ID = 'UID02601A'; UPDATE ZULABELM SET ZSECURITY_RIGHT = 99 WHERE LABEL_ID = 'lbl_LANG_NAME'");
			Assert.Equal("lbl_LABEL_ID", Retrieve(objLogic, "FIRST", "").LABEL_ID);
			Assert.Equal("LABEL_ID DataNotFd", Error(objLogic.Update(Label("UID02601A", "lbl_LANG_NAME", "Name"))));
			Assert.Equal("LABEL_ID DataNotFd", Error(objLogic.Delete(Label("UID02601A", "lbl_LANG_NAME", ""))));
		}
	}
}
