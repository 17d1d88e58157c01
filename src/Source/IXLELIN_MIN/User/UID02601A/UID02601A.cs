/*
 * Runs one web screen's request cycle for ZULABELM label records keyed by UID_CODE, LANG_CODE and
 * LABEL_ID. OnInit copies the database name, event arguments, view status and logon id from the
 * view object. Process then opens a writable StreamContext, shares it with the model and calls
 * base.Process, and Render finally pulls values back from the view and writes the page. Each On*
 * handler sends the view's entity to the model, and a result replaces the view's entity and status
 * and stage only when it is accepted. Every handler ends by handing the model's exception list to
 * the view.
 */
using System;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;
using System.Web;

namespace Ixlelin.UserPanel
{
    
    public class UID02601AUI : BaseAction
    {
        /// <summary>
        /// Tag passed as the first argument to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02601AC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Kept as a field so the UDEF_CODE, lookup data and event values set by OnRetrieve or
        /// OnUserDef go to the model's Retrieves or UserDefine in the same call.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        private UID02601AM _UID02601AM = new UID02601AM();
        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();
        private UID02601AV _UID02601AV = new UID02601AV();
        

        public UID02601AUI()
        {

        }

        /// <summary>
        /// cDefined_Code picks how the search entity or lookup arguments are built: LOOKUP, PICKUP
        /// and ACTIVETAB each fill them. Any other code, such as "NEXT" from OnDelete, passes the
        /// view's entity through unchanged.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID02601AE objUID02601AE = _UID02601AV.Entity;
            if (cDefined_Code == "LOOKUP")
            {
                // An empty option falls back to searching the LABEL_ID column with the typed
                // lookup text.
                if (_UID02601AV.ZZWebOption != "")
                {
                    if (_UID02601AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02601AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02601AV.ZZWebOption;
                        _UID02601AV.ZZPanels["UID02601A", "lookup"] = _UID02601AV.ZZLookup;
                        _UID02601AV.ZZPanels["UID02601A", "column"] = _UID02601AV.ZZWebOption;
                    }
                    else
                    {
                        // Builds a leading-semicolon list of all four columns:
                        // ";ZULABELM.UID_CODE;ZULABELM.LANG_CODE;ZULABELM.LABEL_ID;ZULABELM.LANG_NAME".
                        string cAny_Column = "";

                        cAny_Column = cAny_Column + ";ZULABELM.UID_CODE";
                        cAny_Column = cAny_Column + ";ZULABELM.LANG_CODE";
                        cAny_Column = cAny_Column + ";ZULABELM.LABEL_ID";
                        cAny_Column = cAny_Column + ";ZULABELM.LANG_NAME";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02601AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cAny_Column;
                        _UID02601AV.ZZPanels["UID02601A", "lookup"] = _UID02601AV.ZZLookup;
                        // The panel keeps the marker rather than the column list, so a restored
                        // ZZWebOption rebuilds the list on the next LOOKUP.
                        _UID02601AV.ZZPanels["UID02601A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02601AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "LABEL_ID";
                    _UID02601AV.ZZPanels["UID02601A", "lookup"] = _UID02601AV.ZZLookup;
                    _UID02601AV.ZZPanels["UID02601A", "column"] = _UID02601AV.ZZLookup;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts uses the same format PK_DATA builds: base64 "KEY=value" segments
                // joined by '|'. The three key values are read from it by name.
                Spliter oSpliter = new Spliter(_UID02601AV.ZZEventOpts);
                oSpliter.Separator = '|';
                oSpliter.Separatorb = '=';
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();
                objUID02601AE.UID_CODE = oSpliter["UID_CODE"];
                objUID02601AE.LANG_CODE = oSpliter["LANG_CODE"];
                objUID02601AE.LABEL_ID = oSpliter["LABEL_ID"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column, stage, view status and key values from the
                // panel context so switching tabs reloads the same record.
                _UID02601AV.ZZLookup = _UID02601AV.ZZPanels["UID02601A", "lookup"];
                _UID02601AV.ZZWebOption = _UID02601AV.ZZPanels["UID02601A", "column"];
                _UID02601AV.ZZEventStage = _UID02601AV.ZZPanels["UID02601A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02601AV.ZZPanels.getVContexts("UID02601A", "view_status");
                objUID02601AE.UID_CODE = _UID02601AV.ZZPanels["UID02601A", "XUID_CODE"];
                objUID02601AE.LANG_CODE = _UID02601AV.ZZPanels["UID02601A", "XLANG_CODE"];
                objUID02601AE.LABEL_ID = _UID02601AV.ZZPanels["UID02601A", "XLABEL_ID"];

            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            // The model returns a separate entity, whose DATA_STATUS_CODE starts as "Unproven" and
            // is compared with "Verified" below.
            UID02601AE objBufferUID02601AE = _UID02601AM.Retrieves(_XEventArgs, objUID02601AE);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objBufferUID02601AE.DATA_STATUS_CODE);

            foreach (LogisticException oE in objBufferUID02601AE.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oE.Name + " - " + oE.Logistic + " - " + oE.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objBufferUID02601AE.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, objBufferUID02601AE.UID_CODE);
            ZZTrace.Debug(ZFILE_NAME, objBufferUID02601AE.LANG_CODE);
            ZZTrace.Debug(ZFILE_NAME, objBufferUID02601AE.LABEL_ID);

            if (cDefined_Code == "LOOKUP")
            {
                if (objBufferUID02601AE.DATA_STATUS_CODE == "Verified")
                {
                    _UID02601AV.Entity = objBufferUID02601AE;
                    _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                    _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
                }
            }
            else
            {
                if (objBufferUID02601AE.DATA_STATUS_CODE == "Verified")
                {
                    _UID02601AV.Entity = objBufferUID02601AE;
                    _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                    _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
                }
            }

            _UID02601AV.Exceptions = objBufferUID02601AE.Exceptions;
        }

        /// <summary>
        /// Like OnUpdate and OnAddNew, it commits the shared transaction and adopts the returned
        /// entity only when the model reports no exceptions.
        /// </summary>
        public override void OnDefault()
        {
            UID02601AE objBufferUID02601AE = _UID02601AM.Default(_UID02601AV.Entity);
            if (objBufferUID02601AE.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02601AV.Entity = objBufferUID02601AE;
                _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
            }
            _UID02601AV.Exceptions = objBufferUID02601AE.Exceptions;
        }

        public override void OnUpdate()
        {
            UID02601AE objBufferUID02601AE = _UID02601AM.Update(_UID02601AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objBufferUID02601AE.DATA_STATUS_CODE);

            foreach (LogisticException oE in objBufferUID02601AE.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oE.Name + " - " + oE.Logistic + " - " + oE.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objBufferUID02601AE.Exceptions.Count);

            if (objBufferUID02601AE.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02601AV.Entity = objBufferUID02601AE;
                _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
            }
            _UID02601AV.Exceptions = objBufferUID02601AE.Exceptions;
        }

        public override void OnAddNew()
        {
            UID02601AE objBufferUID02601AE = _UID02601AM.AddNew(_UID02601AV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objBufferUID02601AE.DATA_STATUS_CODE);

            foreach (LogisticException oE in objBufferUID02601AE.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oE.Name + " - " + oE.Logistic + " - " + oE.Refx);
            }
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objBufferUID02601AE.Exceptions.Count);

            if (objBufferUID02601AE.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02601AV.Entity = objBufferUID02601AE;
                _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
            }
            _UID02601AV.Exceptions = objBufferUID02601AE.Exceptions;

        }

        public override void OnDelete()
        {
            UID02601AE objBufferUID02601AE = _UID02601AM.Delete(_UID02601AV.Entity);
            if (objBufferUID02601AE.Exceptions.Count == 0)
            {
                Trans.Commit();
                OnRetrieve("NEXT");
                _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
            }
            _UID02601AV.Exceptions = objBufferUID02601AE.Exceptions;
        }

        /// <summary>
        /// Passes the action, defined code, current view status and the sender "UID02601A" to the
        /// model. Unlike the other changing handlers, it does not call Trans.Commit.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02601AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02601A";

            UID02601AE objBufferUID02601AE = _UID02601AM.UserDefine(_XEventArgs, _UID02601AV.Entity);
            if (objBufferUID02601AE.Exceptions.Count == 0)
            {
                _UID02601AV.Entity = objBufferUID02601AE;
                _UID02601AV.ZZVIEW_STATUS_CODE = _UID02601AV.ZZEventStatus;
                _UID02601AV.ZZVIEW_STAGEU_CODE = _UID02601AV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02601AV.Exceptions = objBufferUID02601AE.Exceptions;
        }

        /// <summary>
        /// Order matters here: Trans must exist and be handed to the model, with ZZLiveBlock set
        /// and Initialize called, before base.Process runs. DbName comes from OnInit, so OnInit
        /// must run first.
        /// </summary>
        public override void Process()
        {
            try
            {
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                _UID02601AM.Trans = Trans;
                _UID02601AM.ZZLiveBlock = _UID02601AV.ZZLiveBlock;
                _UID02601AM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException oE)
            {
                // Only LogisticException is added to the view's exception list for display. Any
                // other exception is just traced.
                _UID02601AV.Exceptions.Add(oE);
                ZZTrace.Error(ZFILE_NAME, oE);
                try
                {
                    // A failing rollback is traced so that the original error handling still
                    // completes.
                    Trans.RollBack();
                }
                catch (Exception e)
                {
                    ZZTrace.Error(ZFILE_NAME, e);
                }
            }
            catch (Exception e)
            {
                ZZTrace.Error(ZFILE_NAME, e);
                try { Trans.RollBack(); }
                catch (Exception) { }
            }
            finally
            {
                // Closes the context on every path, whether it was committed or rolled back.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // The view must initialise from the HttpContext first, because every value copied
            // below is read from it.
            _UID02601AV.OnInit(objHttpContext);
            DbName = _UID02601AV.DbName;
            ZZEventArgs = _UID02601AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02601AV.ZZVIEW_STATUS_CODE;
            _UID02601AM.ZZLOGON_ID = _UID02601AV.ZZLOGON_ID;
            _UID02601AV.setValue();
        }

        public override void Render(System.Web.UI.HtmlTextWriter objTextWriter)
        {
            // getValue runs before Render so the view draws the state that the handlers left in
            // it.
            _UID02601AV.getValue();
            _UID02601AV.Render(objTextWriter);
        }

    }
}
