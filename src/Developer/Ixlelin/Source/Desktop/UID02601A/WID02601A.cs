/*
 * Builds, fills and renders a web maintenance screen for label records keyed by UID code, language
 * code and label ID, each with a language name. OnInit has to run first. It reads request status
 * values, opens the StreamContext, and assembles the window: panels, a quick-search lookup, an
 * edit form with fixed and definition-driven fields, permission-gated audit captions, and a paged
 * grid. setValue copies form input into the entity and getValue copies the entity back into the
 * panels and controls. Render builds the toolbar, applies any lookup filter to the grid, and
 * writes the window out. The shared Trans, oWindow, oXForm, _WebCellsPanel and _STATUS_DATA link
 * these steps.
 */
namespace Ixlelin.UserPanel
{
	
	using System;
	using Dot.StreamObject;
	using Ixlelin.Framework.Business;
	using Ixlelin.Framework.Util;
	using Ixlelin.Framework.DataAccessor;
	using Ixlelin.Framework.DataService;
	using Ixlelin.Framework;
	using Ixlelin.Framework.UI;

	/// <summary>
	/// Call OnInit before setValue, getValue or Render, because those methods depend on the status
	/// store, Trans and the controls that OnInit configures.
	/// </summary>
	public class UID02601AV
	{
		/// <summary>
		/// Edit form created in OnInit; it stays null until then, and it is added to oWindow only
		/// after every control and the dependencies are attached.
		/// </summary>
		private Ixlelin.Framework.UI.XForm oXForm;
		/// <summary>
		/// Transaction context built in OnInit from DbName and handed to the converter, permission
		/// check, tab builder, window, lookup, toolbars and grid, so they all share one connection
		/// context.
		/// </summary>
		private Dot.StreamObject.StreamContext Trans;
	    // private variables -----------------------------------------   
		private const string ZFILE_NAME		 = "UID02601AV";
		/// <summary>
		/// Passed to the grid panel as ZZMUKI_EDITION.
		/// </summary>
		private const string IXLELIN_EDITION					= "MIN";
		/// <summary>
		/// OnInit replaces this initial instance with the panels from dbTab, so getValue and Render
		/// write into the tab-built panels; it is also exposed through ZZPanels.
		/// </summary>
		private Ixlelin.Framework.UI.WebPanels objWebPanels = new Ixlelin.Framework.UI.WebPanels();
		private Ixlelin.Framework.Business.XEventArgs objXEventArgs = new Ixlelin.Framework.Business.XEventArgs();
		/// <summary>
		/// Decides in OnInit whether the security, stage and audit captions are attached to the
		/// form.
		/// </summary>
		private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
		/// <summary>
		/// Keyed status store initialised from the HttpContext in OnInit; setValue reads IsPostBack
		/// from it, and Render writes the view codes back before handing it to the window.
		/// </summary>
		private XStatus _STATUS_DATA	 = new XStatus();
		private WebLookup _WebLookup	 = new WebLookup();
		private WebOption _WebOption	 = new WebOption();
		private Window oWindow		 = new Window();
		private Ixlelin.Framework.UI.WebBTNS objWebBTNS = new Ixlelin.Framework.UI.WebBTNS();
		private Ixlelin.Framework.UI.WebCellsPanel _WebCellsPanel = new Ixlelin.Framework.UI.WebCellsPanel();
		/// <summary>
		/// Read-only captions whose Text getValue fills from the entity; they join the form through
		/// AuthObject only when the SECURITY_CODE access right passes.
		/// </summary>
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_CODE1		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_CODE2		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_CODE3		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_CODE4		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_CODE5		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_CODE6		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_UZADD_DATE		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_UZADD_USER		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_UZCHG_DATE		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_UZCHG_USER		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USECURITY_RIGHT		 = new Ixlelin.Framework.UI.WebCaption();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_USTAGE_CODE		 = new Ixlelin.Framework.UI.WebCaption();
		/// <summary>
		/// Hidden box added to the form regardless of permission, with index 102002.
		/// </summary>
		private Ixlelin.Framework.UI.WebHideBox objDATA_VFS_UXDIR_CODE		 = new Ixlelin.Framework.UI.WebHideBox();
		private Ixlelin.Framework.UI.WebCaption objZULABELM_XUID_CODE		 = new Ixlelin.Framework.UI.WebCaption();
		/// <summary>
		/// Collects every definition-driven control created in OnInit; each one is also added to
		/// the form.
		/// </summary>
		private System.Collections.Generic.List<AComponent> _ZZCDFElect = new System.Collections.Generic.List<AComponent>();
		/// <summary>
		/// Handed to the window in Render so that collected exceptions are rendered with it.
		/// </summary>
		public System.Collections.Generic.List<LogisticException> Exceptions = new System.Collections.Generic.List<LogisticException>();
		private string _ATVT_CODE = "";
		/// <summary>
		/// Reassigned to the same value at the start of OnInit.
		/// </summary>
		private string UID_CODE = "UID02601A";
		private string _DbName = "";
		/// <summary>
		/// Exposed through the DATA_STATUS_CODE property; the toolbars in Render use the entity's
		/// own DATA_STATUS_CODE, not this field.
		/// </summary>
		private string _DATA_STATUS_CODE = "NONE";
		private string _LOGON_LANG = "";
		private string _ZZLiveBlock = "";
		private string _ZZEventOpts = "";
		private string _ZZVIEW_STATUS_CODE = "";
		private string _ZZVIEW_STAGEU_CODE = "";
		private string _ZZEventStatus = "";
		private string _ZZEventStage = "";
		private string _ZZEventArgs = "";
		private string _ZZLOGON_ID = "";
		private Ixlelin.Framework.Util.XConvert _Convert = new XConvert();
		private Ixlelin.Framework.ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// Record that setValue fills from the form and getValue shows back; it can be replaced
		/// through the Entity property.
		/// </summary>
		private UID02601AE _UID02601AEntity = new UID02601AE();
		private Ixlelin.Framework.UI.WebTextBox		objZULABELM_UID_CODE		 = new Ixlelin.Framework.UI.WebTextBox();
		/// <summary>
		/// Browser attached to the UID code box in OnInit, using browse code BXD20019A on column
		/// ZUPRGHDM.UID_CODE.
		/// </summary>
		private Ixlelin.Framework.UI.WebBrowser		objZULABELM_UID_CODEBrw		 = new Ixlelin.Framework.UI.WebBrowser();
		private Ixlelin.Framework.UI.WebTextBox		objZULABELM_LANG_CODE		 = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebTextBox		objZULABELM_LABEL_ID		 = new Ixlelin.Framework.UI.WebTextBox();
		private Ixlelin.Framework.UI.WebTextBox		objZULABELM_LANG_NAME		 = new Ixlelin.Framework.UI.WebTextBox();

		public UID02601AV()
		{
		}
		/// <summary>
		/// Copies form input into the entity. For each of the three key fields the text box value
		/// is taken first. When the IsPostBack status is empty and the matching lnk_ request value
		/// is non-empty, that request value overrides it. Example: IsPostBack "" and
		/// lnk_ZULABELM_LANG_CODE "EN" give LANG_CODE "EN" whatever the box holds.
		/// </summary>
		public void setValue()
		{	
			_UID02601AEntity.UID_CODE = _Convert.ToString(objZULABELM_UID_CODE.Text);
			if(_STATUS_DATA["IsPostBack"] == "")
			{
			 	if(ZZGeneral.XRequest("lnk_ZULABELM_UID_CODE") != "")
			 	{
					_UID02601AEntity.UID_CODE =  ZZGeneral.XRequest("lnk_ZULABELM_UID_CODE");
				}
			}	
			
			_UID02601AEntity.LANG_CODE = _Convert.ToString(objZULABELM_LANG_CODE.Text);
			if(_STATUS_DATA["IsPostBack"] == "")
			{
			 	if(ZZGeneral.XRequest("lnk_ZULABELM_LANG_CODE") != "")
			 	{
					_UID02601AEntity.LANG_CODE =  ZZGeneral.XRequest("lnk_ZULABELM_LANG_CODE");
				}
			}	
			
			_UID02601AEntity.LABEL_ID = _Convert.ToString(objZULABELM_LABEL_ID.Text);
			if(_STATUS_DATA["IsPostBack"] == "")
			{
			 	if(ZZGeneral.XRequest("lnk_ZULABELM_LABEL_ID") != "")
			 	{
					_UID02601AEntity.LABEL_ID =  ZZGeneral.XRequest("lnk_ZULABELM_LABEL_ID");
				}
			}	
			
			// LANG_NAME has no request fallback, so only the text box supplies it.
			_UID02601AEntity.LANG_NAME = _Convert.ToString(objZULABELM_LANG_NAME.Text);
			
		}
		
		/// <summary>
		/// Writes the three key values into the UID02601A panel entries, then fills the edit boxes
		/// and the read-only audit and security captions from the entity.
		/// </summary>
		public void getValue()
		{	
            // Panel keys carry an X prefix (XUID_CODE, XLANG_CODE, XLABEL_ID), unlike the entity
            // properties they come from.
            objWebPanels["UID02601A","XUID_CODE"] = _Convert.ToString(_UID02601AEntity.UID_CODE);
            objWebPanels["UID02601A","XLANG_CODE"] = _Convert.ToString(_UID02601AEntity.LANG_CODE);
            objWebPanels["UID02601A","XLABEL_ID"] = _Convert.ToString(_UID02601AEntity.LABEL_ID);
			objZULABELM_UID_CODE.Text = _Convert.ToString(_UID02601AEntity.UID_CODE);
			objZULABELM_LANG_CODE.Text = _Convert.ToString(_UID02601AEntity.LANG_CODE);
			objZULABELM_LABEL_ID.Text = _Convert.ToString(_UID02601AEntity.LABEL_ID);
			objZULABELM_LANG_NAME.Text = _Convert.ToString(_UID02601AEntity.LANG_NAME);
			objZULABELM_USECURITY_CODE1.Text =  _UID02601AEntity.USECURITY_CODE1;
			objZULABELM_USECURITY_CODE2.Text =  _UID02601AEntity.USECURITY_CODE2;
			objZULABELM_USECURITY_CODE3.Text =  _UID02601AEntity.USECURITY_CODE3;
			objZULABELM_USECURITY_CODE4.Text =  _UID02601AEntity.USECURITY_CODE4;
			objZULABELM_USECURITY_CODE5.Text =  _UID02601AEntity.USECURITY_CODE5;
			objZULABELM_USECURITY_CODE6.Text =  _UID02601AEntity.USECURITY_CODE6;
			// USECURITY_RIGHT is the only caption value converted with ToString; the others are
			// assigned directly.
			objZULABELM_USECURITY_RIGHT.Text =  _UID02601AEntity.USECURITY_RIGHT.ToString();
			objZULABELM_UZADD_DATE.Text =  _UID02601AEntity.UZADD_DATE;
			objZULABELM_UZADD_USER.Text =  _UID02601AEntity.UZADD_USER;
			objZULABELM_UZCHG_DATE.Text =  _UID02601AEntity.UZCHG_DATE;
			objZULABELM_UZCHG_USER.Text =  _UID02601AEntity.UZCHG_USER;
		}

		/// <summary>
		/// Sets up all screen state for one request; the steps are ordered so each object gets
		/// DbName, Trans and captions before it is configured and added to the window.
		/// </summary>
		public void OnInit(System.Web.HttpContext objHttpContext)
		{
            UID_CODE = "UID02601A";
            DbName = ZZGeneral.DbName();
			_STATUS_DATA.OnInit (objHttpContext);
			// Records the screen code and its query code QID02601A in the status store; the grid
			// panel below uses the same query code.
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02601A";
			// Copies the request's status values into the properties that Render and the toolbars
			// read later.
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG	= _STATUS_DATA["LOGON_LANG"];														  
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE =  _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE =  _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			Trans = new StreamContext(DbName);
			ZZTrace.Debug(ZFILE_NAME,"...123456...---" + ZZLiveBlock); 
			Ixlelin.Framework.XLiveManagement objXLiveMana;
			objXLiveMana = XLiveManagement.getInstance();
			objXLiveMana.DbName = DbName;
			// The logon ID comes from the live block named by ZZLiveBlock; the permission check
			// uses it.
			ZZLOGON_ID			= objXLiveMana[ZZLiveBlock].getValue("LOGON_ID");							
			// The language falls back to the live block's LOGON_LANG only when the status store
			// did not supply one.
			if(LOGON_LANG == "")
			{
				LOGON_LANG = objXLiveMana[ZZLiveBlock].getValue("LOGON_LANG");
			}
			// The converter needs the live block and Trans before setValue and getValue use it.
			_Convert.ZZLiveBlock = ZZLiveBlock;
			_Convert.Trans = Trans;
			
			//============== CAPTION ==================
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			// The caption cache is cleared here and reloaded at LoadCaption, so no Caption lookup
			// belongs between these two calls.
			_Captions.Clear();
			_DocsPermission.Trans = Trans;
			
			// The tab builder creates the panel set for this UID code; its Panels replace
			// objWebPanels before the window receives them.
			dbTab objdbTab = new dbTab();
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans	   = Trans;
			objdbTab.Create();
			objWebPanels = objdbTab.Panels ;
			
			oWindow.AddPanels(objWebPanels);
			
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG  = LOGON_LANG;
			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = Trans;
			_Captions.LoadCaption();									//load caption
			
			// Quick-search option list; it starts visible in VIEW status.
			_WebOption.Name			= "Txt_Quick_Field";
			_WebOption.STATUS_CODE  = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// When the ZZLOOKUP_ANY_COLUMN setting is true, an any-column entry is added first and
			// the option list's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN while
			// VIEW_STATUS_CODE stays VIEW.
			bool ZZLOOKUP_ANY_COLUMN_user = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
			if(ZZLOOKUP_ANY_COLUMN_user == true)
			{
				_WebOption.Add("ZZLOOKUP_ANY_COLUMN",_Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
               _WebOption.STATUS_CODE  = "HIDDEN";
               _WebOption.VIEW_STAGEU_CODE  = "HIDDEN";
            }
			// These four column aliases match the Aliase string that Render builds for any-column
			// searches, so the two lists must change together.
			_WebOption.Add("ZULABELM.UID_CODE",_Captions.Caption(UID_CODE,"lbl_UID0_CODE"));
			_WebOption.Add("ZULABELM.LANG_CODE",_Captions.Caption(UID_CODE,"lbl_LANG_CODE"));
			_WebOption.Add("ZULABELM.LABEL_ID",_Captions.Caption(UID_CODE,"lbl_LABEL_ID"));
			_WebOption.Add("ZULABELM.LANG_NAME",_Captions.Caption(UID_CODE,"lbl_LANG_NAME"));
			_WebLookup.UGET_CODE = "QDD02601A";
			_WebLookup.Trans	  = Trans;
			_WebLookup.DbName	  = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);

			XOption objXOption = new XOption();
			objXOption.UID_CODE = UID_CODE;
			objXOption.Trans = Trans;
			
			//Build XForm. eForm content
			XDepend objXDepend = new XDepend();
			objXDepend.UID_CODE = UID_CODE;
			objXDepend.Trans = Trans;
			
			ZZCDF objZZCDF = new ZZCDF();
			objZZCDF.UID_CODE = UID_CODE;
			objZZCDF.Trans = Trans;
			oXForm = new XForm();
			oXForm.UID_CODE  = UID_CODE;
			oXForm.DbName = DbName;
			// The three key boxes list only ADDNEW in STATUS_CODE, while LANG_NAME lists
			// ADDNEW,UPDATE. The fixed fields use indexes 102000, 103000, 104000 and 105000.
			objZULABELM_UID_CODE.Name		= "Txt_ZULABELM_UID_CODE";
			objZULABELM_UID_CODE.OnBlurEvents = "";
			objZULABELM_UID_CODE.Length			= 12;
			objZULABELM_UID_CODE.Height			= 0;
			objZULABELM_UID_CODE.Decimal_Point	= 0;
			objZULABELM_UID_CODE.STATUS_CODE	= "ADDNEW";
			objZULABELM_UID_CODE.Compulsory		= true;
			objZULABELM_UID_CODE.Caption			= _Captions.Caption(UID_CODE,"lbl_UID0_CODE");
			objZULABELM_UID_CODE.COLSPAN		= 1;
			objZULABELM_UID_CODE.ROWSPAN		= 1;
			objZULABELM_UID_CODE.Index		=102000;
			objZULABELM_UID_CODE.NEW_LINE		= true;
			objZULABELM_UID_CODE.NEW_CELL		= true;
			objZULABELM_UID_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objZULABELM_UID_CODE);
			objZULABELM_UID_CODE.Browser = objZULABELM_UID_CODEBrw;
			objZULABELM_UID_CODEBrw.UGET_CODE	= "BXD20019A";
			objZULABELM_UID_CODEBrw.Data_Viewer =  "";
			objZULABELM_UID_CODEBrw.ACTIVE_FIELD = "ZUPRGHDM.UID_CODE";
			// Replaces the empty blur handler set above, so the client calls RefreshData with
			// browse code BXD20019A and this box's name.
			objZULABELM_UID_CODE.OnBlurEvents	= "RefreshData('BXD20019A','XREF','Txt_ZULABELM_UID_CODE');";
			objZULABELM_UID_CODE.UGET_CODE = "BXD20019A";

			objZULABELM_LANG_CODE.Name		= "Txt_ZULABELM_LANG_CODE";
			objZULABELM_LANG_CODE.OnBlurEvents = "";
			objZULABELM_LANG_CODE.Length			= 10;
			objZULABELM_LANG_CODE.Height			= 0;
			objZULABELM_LANG_CODE.Decimal_Point	= 0;
			objZULABELM_LANG_CODE.STATUS_CODE	= "ADDNEW";
			objZULABELM_LANG_CODE.Compulsory		= true;
			objZULABELM_LANG_CODE.Caption			= _Captions.Caption(UID_CODE,"lbl_LANG_CODE");
			objZULABELM_LANG_CODE.COLSPAN		= 1;
			objZULABELM_LANG_CODE.ROWSPAN		= 1;
			objZULABELM_LANG_CODE.Index		=103000;
			objZULABELM_LANG_CODE.NEW_LINE		= true;
			objZULABELM_LANG_CODE.NEW_CELL		= true;
			objZULABELM_LANG_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objZULABELM_LANG_CODE);

			objZULABELM_LABEL_ID.Name		= "Txt_ZULABELM_LABEL_ID";
			objZULABELM_LABEL_ID.OnBlurEvents = "";
			objZULABELM_LABEL_ID.Length			= 27;
			objZULABELM_LABEL_ID.Height			= 0;
			objZULABELM_LABEL_ID.Decimal_Point	= 0;
			objZULABELM_LABEL_ID.STATUS_CODE	= "ADDNEW";
			objZULABELM_LABEL_ID.Compulsory		= true;
			objZULABELM_LABEL_ID.Caption			= _Captions.Caption(UID_CODE,"lbl_LABEL_ID");
			objZULABELM_LABEL_ID.COLSPAN		= 1;
			objZULABELM_LABEL_ID.ROWSPAN		= 1;
			objZULABELM_LABEL_ID.Index		=104000;
			objZULABELM_LABEL_ID.NEW_LINE		= true;
			objZULABELM_LABEL_ID.NEW_CELL		= true;
			objZULABELM_LABEL_ID.LINE_REVEAL = false;
			oXForm.AddObject(objZULABELM_LABEL_ID);

			objZULABELM_LANG_NAME.Name		= "Txt_ZULABELM_LANG_NAME";
			objZULABELM_LANG_NAME.OnBlurEvents = "";
			objZULABELM_LANG_NAME.Length			= 50;
			objZULABELM_LANG_NAME.Height			= 0;
			objZULABELM_LANG_NAME.Decimal_Point	= 0;
			objZULABELM_LANG_NAME.STATUS_CODE	= "ADDNEW,UPDATE";
			objZULABELM_LANG_NAME.Compulsory		= true;
			objZULABELM_LANG_NAME.Caption			= _Captions.Caption(UID_CODE,"lbl_LANG_NAME");
			objZULABELM_LANG_NAME.COLSPAN		= 1;
			objZULABELM_LANG_NAME.ROWSPAN		= 1;
			objZULABELM_LANG_NAME.Index		=105000;
			objZULABELM_LANG_NAME.NEW_LINE		= true;
			objZULABELM_LANG_NAME.NEW_CELL		= true;
			objZULABELM_LANG_NAME.LINE_REVEAL = false;
			oXForm.AddObject(objZULABELM_LANG_NAME);
			// Loads the definitions that the loop below turns into extra form controls.
			objZZCDF.Process();

			// The control type follows CDF_TP_CODE: D gives a date box, L a check box, N a float
			// box, and any other value a text box. The name is "Txt_CDF_" plus CDF_CODE, so code
			// A1 gives Txt_CDF_A1.
			foreach(VContexts objContxt in objZZCDF.ZZCDFS)
			{
				Ixlelin.Framework.Business.AComponent objWebControl ;
				if (objContxt.getValue("CDF_TP_CODE") == "D")
				{
					objWebControl = new WebDateBox();
				}
				else if (objContxt.getValue("CDF_TP_CODE") == "L")
				{
					objWebControl = new WebCheckBox();
				}
				else if (objContxt.getValue("CDF_TP_CODE") == "N")
				{
					objWebControl = new WebFloatBox();
				}
				else
				{
					objWebControl = new WebTextBox();
				}
				objWebControl.Name = "Txt_CDF_" + objContxt.getValue("CDF_CODE");
				objWebControl.Length =  objContxt.getInteger("CDF_LENGTH");
				objWebControl.Height	= 1;
				objWebControl.Decimal_Point	= objContxt.getInteger("DECIMAL_POINT");
				objWebControl.STATUS_CODE	= objContxt.getValue("STATUS_CODE");
				// A nullable column gives a non-compulsory control and a non-nullable one a
				// compulsory control.
				objWebControl.Compulsory		= !objContxt.getBoolean("COLUMN_NULLABLE");
				// A definition with a LABEL_ID takes its caption from the caption table; one
				// without it uses CDF_NAME01 as the caption.
				if(objContxt.getValue("LABEL_ID") != "")
				{
					objWebControl.Caption		= _Captions.Caption(UID_CODE,objContxt.getValue("LABEL_ID"));
				}
				else
				{
					objWebControl.Caption		= objContxt.getValue("CDF_NAME01");
				}
				objWebControl.COLSPAN		= 1;
				objWebControl.ROWSPAN		= 1;
				// Placement comes from each definition's ORDINAL, not from the fixed 1000-step
				// indexes used above.
				objWebControl.Index		= objContxt.getInteger("ORDINAL");
				objWebControl.NEW_LINE		= true;
				objWebControl.NEW_CELL		= true;
				objWebControl.LINE_REVEAL = false;
				_ZZCDFElect.Add(objWebControl);
				oXForm.AddObject(objWebControl);
			}
			
			// Only users passing the SECURITY_CODE access right get these captions on the form;
			// getValue still sets their Text either way.
			if(_DocsPermission.AccessRight(UID_CODE,ZZLOGON_ID,"SECURITY_CODE"))
			{
			objZULABELM_USECURITY_CODE1.NEW_LINE		= true;
			objZULABELM_USECURITY_CODE1.Name			= "Txt_ZULABELM_USECURITY_CODE1";
			objZULABELM_USECURITY_CODE1.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
			oXForm.AuthObject(objZULABELM_USECURITY_CODE1);
			objZULABELM_USECURITY_CODE2.Name			= "Txt_ZULABELM_USECURITY_CODE2";
			objZULABELM_USECURITY_CODE2.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
			oXForm.AuthObject(objZULABELM_USECURITY_CODE2);
			objZULABELM_USECURITY_CODE3.NEW_LINE		= true;
			objZULABELM_USECURITY_CODE3.Name			= "Txt_ZULABELM_USECURITY_CODE3";
			objZULABELM_USECURITY_CODE3.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
			oXForm.AuthObject(objZULABELM_USECURITY_CODE3);
			objZULABELM_USECURITY_CODE4.Name			= "Txt_ZULABELM_USECURITY_CODE4";
			objZULABELM_USECURITY_CODE4.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
			oXForm.AuthObject(objZULABELM_USECURITY_CODE4);
			objZULABELM_USECURITY_CODE5.NEW_LINE		= true;
			objZULABELM_USECURITY_CODE5.Name			= "Txt_ZULABELM_USECURITY_CODE5";
			objZULABELM_USECURITY_CODE5.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
			oXForm.AuthObject(objZULABELM_USECURITY_CODE5);
			objZULABELM_USECURITY_CODE6.Name			= "Txt_ZULABELM_USECURITY_CODE6";
			objZULABELM_USECURITY_CODE6.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
			oXForm.AuthObject(objZULABELM_USECURITY_CODE6);
			objZULABELM_USECURITY_RIGHT.NEW_LINE		= true;
			objZULABELM_USECURITY_RIGHT.Name			= "Txt_ZULABELM_USECURITY_RIGHT";
			objZULABELM_USECURITY_RIGHT.Caption		= _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
			oXForm.AuthObject(objZULABELM_USECURITY_RIGHT);
			// The stage caption's text is set in Render from ZZVIEW_STAGEU_CODE, not from the
			// entity.
			objZULABELM_USTAGE_CODE.NEW_LINE		= false;
			objZULABELM_USTAGE_CODE.Name			= "Txt_ZULABELM_USTAGE_CODE";
			objZULABELM_USTAGE_CODE.Caption		= _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
			oXForm.AuthObject(objZULABELM_USTAGE_CODE);
			objZULABELM_UZADD_DATE.NEW_LINE		= true;
			objZULABELM_UZADD_DATE.Name			= "Txt_ZULABELM_UZADD_DATE";
			objZULABELM_UZADD_DATE.Caption		= _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
			oXForm.AuthObject(objZULABELM_UZADD_DATE);
			objZULABELM_UZADD_USER.Name			= "Txt_ZULABELM_UZADD_USER";
			objZULABELM_UZADD_USER.Caption		= _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
			oXForm.AuthObject(objZULABELM_UZADD_USER);
			objZULABELM_UZCHG_DATE.NEW_LINE		= true;
			objZULABELM_UZCHG_DATE.Name			= "Txt_ZULABELM_UZCHG_DATE";
			objZULABELM_UZCHG_DATE.Caption		= _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
			oXForm.AuthObject(objZULABELM_UZCHG_DATE);
			objZULABELM_UZCHG_USER.Name			= "Txt_ZULABELM_UZCHG_USER";
			objZULABELM_UZCHG_USER.Caption		= _Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
			oXForm.AuthObject(objZULABELM_UZCHG_USER);
			}
			objDATA_VFS_UXDIR_CODE.Name =  "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption =  _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL		= true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE		= true;
			objDATA_VFS_UXDIR_CODE.Index			= 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE	= "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

			// The XUID caption sits outside the permission check and carries a fixed text.
			objZULABELM_XUID_CODE.NEW_LINE		= true;
			objZULABELM_XUID_CODE.Name			= "Txt_ZULABELM_XUID_CODE";
			objZULABELM_XUID_CODE.Caption		= _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
			objZULABELM_XUID_CODE.Text		= "UID02601A";//XUID CONSTANT.
			oXForm.AuthObject(objZULABELM_XUID_CODE);
			_Captions.Caption(UID_CODE,"lbl_XUID_CODE");

			// Processed after all controls and before the form joins the window.
			objXDepend.Process();
			oXForm.AddXDepend(objXDepend.Depends);					//Add XDepend
			oWindow.AddWebForm(oXForm);

			// Grid panel with 15 rows per page. It runs its own OnInit before WxfLook_Up is set,
			// and it is added to the window only when its query code is non-empty.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name			= "Wxf";
			_WebCellsPanel.UID_CODE		= UID_CODE;
			_WebCellsPanel.USQL_CODE	= "QID02601A";
			_WebCellsPanel.STATUS_CODE	= "VIEW";
			_WebCellsPanel.IsRender		= true;
			_WebCellsPanel.DbName		= DbName;
			_WebCellsPanel.PageSize		= 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			if(_WebCellsPanel.USQL_CODE != "")
			{
				oWindow.AddWxfPanel(_WebCellsPanel);
			}
			
			oWindow.DbName = DbName;
			// The window is initialised last, after it has received the panels, lookup, form and
			// grid.
			oWindow.OnInit(objHttpContext);//Please declare this at the end
		}
		/// <summary>
		/// Builds the toolbar, pushes the view codes into the status store, window and grid,
		/// applies the quick-search filter, processes the grid, and renders the window.
		/// </summary>
		public void Render(System.Web.UI.HtmlTextWriter objTextWriter)
		{
			// Publishes the grid's view status and the current stage into the UID02601A panel
			// before rendering.
			objWebPanels.setValue("UID02601A","view_status",_WebCellsPanel.VIEW_STATUS);
			objWebPanels["UID02601A","stage"] = ZZVIEW_STAGEU_CODE;
			dbToolbar objWxfToolbar = new dbToolbar();
			objWxfToolbar.BTNS_CODE		= "UPDATE;";
			objWxfToolbar.UID_CODE		= UID_CODE;
			objWxfToolbar.Trans				= Trans;
			objWxfToolbar.DATA_STATUS_CODE = _UID02601AEntity.DATA_STATUS_CODE;
			objWxfToolbar.Process();
			// The UPDATE toolbar buttons replace objWebBTNS, and only these buttons are added to
			// the window toolbar below.
			objWebBTNS = objWxfToolbar.XWebBTNS;
			//Add function button
			ZZBTNS objZZFunctionLInks = new ZZBTNS();
			objZZFunctionLInks.BTNS_CODE		= "UID02601A_FUNS;Basic_VFS";
			objZZFunctionLInks.UID_CODE	= UID_CODE;
			objZZFunctionLInks.BTN_CLASS_CODE = "FUNS";
			objZZFunctionLInks.Trans		  = Trans;
			objZZFunctionLInks.DATA_STATUS_CODE = _UID02601AEntity.DATA_STATUS_CODE;
			objZZFunctionLInks.Process();
			if(objZZFunctionLInks.BTNS != null)
			{
			}
			//end function Link
			ZZBTNS objZZPrinters = new ZZBTNS();
			objZZPrinters.BTNS_CODE		= "ADVANCE;UID02601A";
			objZZPrinters.UID_CODE		= UID_CODE;
			objZZPrinters.BTN_CLASS_CODE = "PRINT";
			objZZPrinters.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objZZPrinters.Trans				= Trans;
			objZZPrinters.DATA_STATUS_CODE = _UID02601AEntity.DATA_STATUS_CODE;
			objZZPrinters.Process();
			if(objZZPrinters.BTNS != null)
			{
			}
			oWindow.AddToolBar(objWebBTNS);//Add To Tools Bar
			objZULABELM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			// Writes the view codes back into the status store that the window receives as
			// WindowsStatus.
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// Points the grid at the entity's primary key data.
			_WebCellsPanel.Pointer_Value = _UID02601AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
				// A filter is added only when both the option and the lookup text are non-empty.
				// An option containing ";" is passed as is under ZZLOOKUP_ANY_COLUMN. The exact
				// value ZZLOOKUP_ANY_COLUMN is replaced by the four aliases. Any other value
				// filters one column, so option ZULABELM.LANG_CODE with lookup EN calls
				// AddXWhereClause("", "ZULABELM.LANG_CODE", "EN").
				if(_WebOption.Text != "" && _WebLookup.Text != "")
				{
					String Aliase = "";
					// Aliase starts with ";" and grows to
					// ";ZULABELM.UID_CODE;ZULABELM.LANG_CODE;ZULABELM.LABEL_ID;ZULABELM.LANG_NAME".
					Aliase += ";" + "ZULABELM.UID_CODE";
					Aliase += ";" + "ZULABELM.LANG_CODE";
					Aliase += ";" + "ZULABELM.LABEL_ID";
					Aliase += ";" + "ZULABELM.LANG_NAME";
					// Logs the selected option text at error level.
					ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx"+ _WebOption.Text);
					if(_WebOption.Text.IndexOf(";") >= 0)
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",_WebOption.Text,_WebLookup.Text);
					}
					else if(_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
					{
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",Aliase,_WebLookup.Text);
					}
					else
					{
						_WebCellsPanel.AddXWhereClause("",_WebOption.Text,_WebLookup.Text);
					}
				}
			}
			// Runs after the filter and pointer value are set, so both apply to the loaded rows.
			_WebCellsPanel.Process();
			// The window gets its status, UID code, empty template, Trans and exceptions just
			// before rendering.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE	= "UID02601A";
			oWindow.Template = "";
			oWindow.Trans = Trans;
			oWindow.Exceptions = Exceptions;
			oWindow.Render(objTextWriter);
		}

		/// <summary>
		/// Replacing the entity changes which record setValue fills and getValue displays.
		/// </summary>
		public UID02601AE Entity { get { return(_UID02601AEntity); } set { _UID02601AEntity = value; } }
		/// <summary>
		/// Lookup text that Render uses as the search value.
		/// </summary>
		public string ZZLookup{ get { return _WebLookup.Text; } set { _WebLookup.Text = value; } }
		/// <summary>
		/// Option text that Render uses to choose the filter column or columns.
		/// </summary>
		public string ZZWebOption { get { return(_WebOption.Text); } set { _WebOption.Text = value; } }
		public Ixlelin.Framework.UI.WebPanels ZZPanels { get { return objWebPanels; } set { objWebPanels = value; } }
		
		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName(), so a value set before OnInit does not
		/// survive.
		/// </summary>
		public string DbName { get { return(_DbName); } set { _DbName = value; } }
		public string ZZLiveBlock { get { return _ZZLiveBlock; } set { _ZZLiveBlock = value; } }
		public string ZZLOGON_ID { get { return _ZZLOGON_ID; } set { _ZZLOGON_ID = value; } }
		public string ZZEventOpts { get { return _ZZEventOpts; } set { _ZZEventOpts = value; } }
		public string ZZVIEW_STATUS_CODE { get { return _ZZVIEW_STATUS_CODE; } set { _ZZVIEW_STATUS_CODE = value; } }
		public string ZZVIEW_STAGEU_CODE { get { return _ZZVIEW_STAGEU_CODE; } set { _ZZVIEW_STAGEU_CODE = value; } }
		public string ZZEventStatus { get { return _ZZEventStatus; } set { _ZZEventStatus = value; } }
		public string ZZEventStage { get { return _ZZEventStage; } set { _ZZEventStage = value; } }
		public string ZZEventArgs { get { return _ZZEventArgs; } set { _ZZEventArgs = value; } }
		public string LOGON_LANG { get { return _LOGON_LANG; } set { _LOGON_LANG = value; } }
		public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
		public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
  }
}
