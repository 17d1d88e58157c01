/*
 * Business logic for label rows in the ZULABELM table, keyed by UID_CODE, LANG_CODE and LABEL_ID
 * and carrying a LANG_NAME. The rows can be defaulted, verified, searched into a Wxf grid,
 * navigated one at a time, added, updated and deleted. Initialize must run first, because it hands
 * the inherited Trans, ZZLiveBlock and ZZLOGON_ID to the helper objects that every other method
 * uses. Each public operation first checks the document right for "UID02601A", then builds
 * criteria, narrows them through the shared data-permission helper and queries through Trans.
 * Results and failures go back on the same entity instance, through its Exceptions list and
 * DATA_STATUS_CODE, not through thrown errors.
 */
using System;
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// ZZLiveBlock, Trans and ZZLOGON_ID are used but not declared in this class, so they come from
    /// BLogic and must be set on the instance before Initialize is called.
    /// </summary>
    public class UID02601AM : BLogic
    {
        /// <summary>
        /// Source tag passed to ZZTrace.Debug in Retrieves so its trace lines can be told apart
        /// from other programs.
        /// </summary>
        private const String ZFILE_NAME = "UID02601AM";
        private const String IXLELIN_EDITION = "MIN";
       
        /// <summary>
        /// Query scratch fields shared by Verify, Update and Delete; each call replaces them, so
        /// they carry no meaning from one call to the next.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;

        /// <summary>
        /// Looks up default field values for the program code set in the constructor; used only by
        /// Default.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Shared data-permission helper whose TABLE_NAME decides which table's rules apply; Verify
        /// changes it to ZUPRGHDM and AddNew and Update set it back to ZULABELM, so its value
        /// depends on which calls ran before.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        private ZZSetting _Setting = new ZZSetting();
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// 建構式
        /// </summary>
        public UID02601AM()
        {
            // Program code under which ZZDefault finds this screen's default values; the same code
            // is used for the access checks and the SQL definition below.
            objDefault.UID_CODE = "UID02601A";
        }

        /// <summary>
        /// Copies the current references into the helpers, so a Trans or logon ID assigned after
        /// this call is not seen by them; must be called once before Verify, Search, Retrieves or
        /// the write methods.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = ZZLiveBlock;
            objDefault.Trans = Trans;
            objDefault.ZZLOGON_ID = ZZLOGON_ID;
            
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            
            _DataPermission.ZZLiveBlock = ZZLiveBlock;
            _DataPermission.Trans = Trans;
            _DataPermission.TABLE_NAME = "ZULABELM";
            _DataPermission.ZZLOGON_ID = ZZLOGON_ID;
            // Loads the data access rights for ZULABELM up front; AddNew calls DataAccessRight
            // again after Verify has moved TABLE_NAME elsewhere.
            _DataPermission.DataAccessRight();

            _DocsPermission.ZZLiveBlock = ZZLiveBlock;
            _DocsPermission.Trans = Trans;
            
            _Setting.ZZLOGON_ID = ZZLOGON_ID;
            _Setting.Trans = Trans;
        }

        /****************************************
         * Verify
         ****************************************/
        public UID02601AE Verify(UID02601AE _Entity)
        {
            // Trimming comes before the empty checks, so a key made only of spaces is reported as
            // missing; a null key throws here, because Trim is called on it directly.
            _Entity.UID_CODE = _Entity.UID_CODE.Trim();
            _Entity.LANG_CODE = _Entity.LANG_CODE.Trim();
            _Entity.LABEL_ID = _Entity.LABEL_ID.Trim();
            
            //Key值欄位Empty檢查 
            if (Util.IsNullOrEmpty(_Entity.UID_CODE))
            {
                // None of the checks returns early, so the caller gets every missing or invalid
                // field in one pass, and the trimmed values stay on the entity even when errors
                // are added.
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.LANG_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("LANG_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.LABEL_ID))
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataMiss", ""));
            }
            
            //非空欄位檢查
            if (Util.IsNullOrEmpty(_Entity.LANG_NAME))
            {
                // LANG_NAME is not trimmed above, so a name made only of spaces passes this check.
                _Entity.Exceptions.Add(new LogisticException("LANG_NAME", "DataMiss", ""));
            }
            
            //外部Key檢查
            if (!Util.IsNullOrEmpty(_Entity.UID_CODE))
            {
                // UID_CODE must name a program header row in ZUPRGHDM that the user is allowed to
                // see; Top 1 is enough because only existence and the Verified flag matter.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUPRGHDMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("UID_CODE", _Entity.UID_CODE);
                // This TABLE_NAME stays on the shared helper after Verify returns, which is why
                // the write methods reset it before their own permission calls.
                _DataPermission.TABLE_NAME = "ZUPRGHDM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", _Entity.UID_CODE));
                }
                else
                {
                    ZUPRGHDMEntity objData = (ZUPRGHDMEntity)objEntityContainer[0];
                    // A row can come back without Verified set; that case is reported the same way
                    // as no row at all.
                    if (objData.Verified)
                    {
                        // Replaces the caller's code with the stored one, so later saves use the
                        // value exactly as the header table holds it.
                        _Entity.UID_CODE = objData.UID_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataNotFd", _Entity.UID_CODE));
                    }
                }
            }
            // Returns the same instance it received, now changed, so callers may ignore the return
            // value or chain on it.
            return _Entity;
        }

        /// <summary>
        /// Verify - List
        /// </summary>
        /// <param name="_Entitys"></param>
        /// <returns></returns>
        public List<UID02601AE> Verify(List<UID02601AE> _Entitys)
        {
            // Result has the same length and order as the input and holds the same instances; an
            // empty list gives an empty list, and a null entry throws inside Verify.
            List<UID02601AE> _results = new List<UID02601AE>();
            foreach (UID02601AE _Entity in _Entitys)
            {
                _results.Add(Verify(_Entity));
            }
            return _results;
        }

        /****************************************
         * Default
         ****************************************/
        /// <summary>
        /// 初始值
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02601AE Default(UID02601AE _Entity)
        {
            // Each field is passed through getDefault with its current value, so what comes back
            // for a filled-in field is decided by ZZDefault's rules for the program code.
            _Entity.UID_CODE    = objDefault.getDefault("UID_CODE", _Entity.UID_CODE);
            _Entity.LANG_CODE   = objDefault.getDefault("LANG_CODE", _Entity.LANG_CODE);
            _Entity.LABEL_ID    = objDefault.getDefault("LABEL_ID", _Entity.LABEL_ID);
            _Entity.LANG_NAME   = objDefault.getDefault("LANG_NAME", _Entity.LANG_NAME);
            return _Entity;
        }

        /// <summary>
        /// List form of Default; keeps order and instances, like the list form of Verify.
        /// </summary>
        public List<UID02601AE> Default(List<UID02601AE> _Entitys)
        {
            List<UID02601AE> _results = new List<UID02601AE>();
            foreach (UID02601AE _Entity in _Entitys)
            {
                _results.Add(Default(_Entity));
            }
            return _results;
        }

        /****************************************
         * Search
         ****************************************/
        public UID02601AE Search(XEventArgs objEventArgs, UID02601AE _Entity)
        {
            // Without ACCESS right the entity comes back with only the NotAccessRight error and no
            // Wxf assigned.
            if (!_DocsPermission.AccessRight("UID02601A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02601A", "NotAccessRight", ""));
                return _Entity;
            }

            //執行QID
            ZZSQLStatement objSQL = new ZZSQLStatement();
            objSQL.Trans = Trans;
            objSQL.UID_CODE = "UID02601A";
            objSQL.ZZLiveBlock = ZZLiveBlock;
            // For Top 50 the limit is 51, one row more than the requested page size; the same
            // limit is passed to QueryRows below.
            objSQL.Restrict = (objEventArgs.Top + 1); // Return Data With Pageing.
            // Loads the stored query definition QID02601A, whose parsed form is read next through
            // oZZQLite.
            objSQL.Process("QID02601A");

            //Where條件
            ZZQLite objZZQLite = objSQL.oZZQLite;
            // Three filter slots, each a T key and a V key from the request data, are handed to
            // AddXWhereClause as they are, with an empty first argument.
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // Must run after every AddXWhereClause call, because SQLStatement is read right after
            // it to build the query.
            objZZQLite.Make();
            
            //查詢
            QueryRows objQueryRows = new QueryRows(Trans);
			objQueryRows.CommandText = objZZQLite.SQLStatement;
            objQueryRows.Top = objSQL.Restrict;
            objQueryRows.Open();

            //定義wxf表頭檔
            Wxf objWxf = new Wxf();
            // Grid columns are declared in AttributeMappings order, between XDeclareStart and
            // XDeclareFinal, before any rows are added.
            objWxf.XDeclareStart();
            foreach (AttributeMapping objColumn in objZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objColumn);
            }
            objWxf.XDeclareFinal();

            //表身資料
            ZZCOLUMN _ZZCOLUMN = new ZZCOLUMN();
            _ZZCOLUMN.Trans = Trans;
            // Each result row becomes one grid row, and values are read by position, so the
            // query's column order must match the AttributeMappings order.
            while (!objQueryRows.EOF)
            {
                // Per-row key string, reset for each row so key parts never carry over between
                // rows.
                String PK_DATA = "";
                objWxf.AddNew();

                int i = 0;
                foreach (AttributeMapping objColumn in objZZQLite.AttributeMappings)
                {
                    Object _value = objQueryRows[i];

                    objWxf[objColumn.Name] = _value;

                    //Get Primary Key Data
                    _ZZCOLUMN.getDefault(objColumn.TableName, objColumn.ColumnName);
                    if (_ZZCOLUMN.PK_COLUMN_BIT)
                    {
                        if (PK_DATA != "")
                        {
                            PK_DATA += "|";
                        }
                        // Each key part is the encoded text "Column=value", and parts are joined
                        // with "|", so two key columns give "enc(LABEL_ID=A1)|enc(LANG_CODE=EN)";
                        // a null value becomes "Column=" through string concatenation.
                        PK_DATA += (Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(objColumn.ColumnName + "=" + _value));
                    }
                    i++;
                }
                objWxf.PK_DATA = PK_DATA;
                // Commits the filled row, with its PK_DATA, to the grid before the cursor moves
                // on.
                objWxf.Update();
                objQueryRows.MoveNext();
            }
            objQueryRows.Close();

            _Entity.Wxf = objWxf;
            return _Entity;
        }

        /// <summary>
        /// Loads at most one label row, picked by the navigation mode in UDEF_CODE, and copies it
        /// onto the entity; the no-row outcome differs by mode.
        /// </summary>
        public UID02601AE Retrieves(XEventArgs objEventArgs, UID02601AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02601A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02601A", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02601AE> out_UID02601AEs = new List<UID02601AE>();

            CriteriaRetrieve objRetrieveEntity = new CriteriaRetrieve(typeof(ZULABELMEntity));
            objRetrieveEntity.Top = objEventArgs.Top;
            objCondition = objRetrieveEntity.NewCondition();

            // The ZZOrderByAsc setting, read with "YES" as its second argument, flips every
            // comparison and sort direction below, so "next" always means the following row in the
            // configured order.
            bool booZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE)
            {
                // FIRST sorts in the configured direction with no filter, so the first row
                // returned is the start of the list.
                case "FIRST":
                    objRetrieveEntity.OrderBy("LABEL_ID", booZZOrderByAsc);
                    break;
                // LAST sorts the opposite way, so the last row in configured order comes back
                // first.
                case "LAST":
                    objRetrieveEntity.OrderBy("LABEL_ID", !booZZOrderByAsc);
                    break;
                case "NEXT":
                    // NEXT uses P_DATA as its anchor when it is set and the entity's LABEL_ID when
                    // it is not; for ascending order and anchor "B", rows with LABEL_ID > "B" are
                    // sorted ascending, so the first one is the next label.
                    if (_Entity.P_DATA == "")
                    {
                        if (booZZOrderByAsc)
                        {
                            objCondition.GreaterThan("LABEL_ID", _Entity.LABEL_ID);
                        }
                        else
                        {
                            objCondition.LessThan("LABEL_ID", _Entity.LABEL_ID);
                        }
                    }
                    else
                    {
                        if (booZZOrderByAsc)
                        {
                            objCondition.GreaterThan("LABEL_ID", _Entity.P_DATA);
                        }
                        else
                        {
                            objCondition.LessThan("LABEL_ID", _Entity.P_DATA);
                        }
                    }
                    objRetrieveEntity.OrderBy("LABEL_ID", booZZOrderByAsc);
                    break;
                case "PREV":
                    // PREV filters to labels before the current one and sorts the reverse way, so
                    // the nearest previous label comes first; only LABEL_ID is compared, not
                    // UID_CODE or LANG_CODE.
                    if (booZZOrderByAsc)
                    {
                        objCondition.LessThan("LABEL_ID", _Entity.LABEL_ID);
                    }
                    else
                    {
                        objCondition.GreaterThan("LABEL_ID", _Entity.LABEL_ID);
                    }
                    objRetrieveEntity.OrderBy("LABEL_ID", !booZZOrderByAsc);
                    break;
                case "CANCEL":
                    objRetrieveEntity.OrderBy("LABEL_ID", booZZOrderByAsc);
                    break;
                case "LOOKUP":
                    // LOOKUP takes a ";"-separated column list and one data value from the request
                    // and applies the value to each listed column.
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);

                    String ZZLOOKUP_COLUMN_NAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    String ZZLOOKUP_DATA        = objEventArgs.Data["LOOKUP_DATA"];

                    //指定欄位lookup
                    ZZLOOKUP_COLUMN_NAME += ";";
                    // A ";" is appended before splitting, so "A;B" becomes "A;B;" and splits into
                    // "A", "B" and an empty last item, all of which go through the loop.
                    String[] ZZLOOKUP_COLUMN_NAMES = ZZLOOKUP_COLUMN_NAME.Split(';');
                    for (int i=0; i<ZZLOOKUP_COLUMN_NAMES.Length; i++)
                    {
                        String ZZLOOKUP_ONE_COLUMN_NAME = ZZLOOKUP_COLUMN_NAMES[i];
                        // When the request data holds more than one entry, each column's
                        // expression goes into a nested condition made by NewCondition; otherwise
                        // it is added straight to the main condition.
                        if (objEventArgs.Data.Count > 1)
                        {
                            Condition localObjCondition = objCondition.NewCondition();
                            localObjCondition.Expression(ZZLOOKUP_ONE_COLUMN_NAME, ZZLOOKUP_DATA);
                        }
                        else
                        {
                            objCondition.Expression(ZZLOOKUP_ONE_COLUMN_NAME, ZZLOOKUP_DATA);
                        }
                    }

                    objRetrieveEntity.OrderBy("LABEL_ID", booZZOrderByAsc);
                    break;
                case "ACTIVETAB":
                    // ACTIVETAB matches exactly on each key that is filled in; an empty key adds
                    // no filter, so with all keys empty the first row in sort order is returned.
                    if (_Entity.UID_CODE != "")
                    {
                        objCondition.Equals("UID_CODE", _Entity.UID_CODE);
                    }
                    if (_Entity.LANG_CODE != "")
                    {
                        objCondition.Equals("LANG_CODE", _Entity.LANG_CODE);
                    }
                    if (_Entity.LABEL_ID != "")
                    {
                        objCondition.Equals("LABEL_ID", _Entity.LABEL_ID);
                    }
                    objRetrieveEntity.OrderBy("LABEL_ID", booZZOrderByAsc);
                    break;
                // Any other mode, including none at all, uses the same exact-match rules as
                // ACTIVETAB.
                default:
                    if (_Entity.UID_CODE != "")
                    {
                        objCondition.Equals("UID_CODE", _Entity.UID_CODE);
                    }
                    if (_Entity.LANG_CODE != "")
                    {
                        objCondition.Equals("LANG_CODE", _Entity.LANG_CODE);
                    }
                    if (_Entity.LABEL_ID != "")
                    {
                        objCondition.Equals("LABEL_ID", _Entity.LABEL_ID);
                    }
                    objRetrieveEntity.OrderBy("LABEL_ID", booZZOrderByAsc);
                    break;
            }
            // Added after the switch so that the data-permission filter applies in every mode; it
            // uses whatever TABLE_NAME the shared helper holds at this point.
            _DataPermission.AccessCondition(objCondition);
            // objEventArgs.Top limits how many rows are fetched, but only the first row is used
            // below.
            List<ZULABELMEntity> _Entities = Trans.RetrieveEntitys<ZULABELMEntity>(objRetrieveEntity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + _Entities.Count);

            //DataEOF,DataBOF
            if (_Entities.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (_Entities.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (_Entities.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (_Entities.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else if (_Entities.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {
            }
            else if (_Entities.Count == 0)
            {
                // With no rows, CANCEL still marks the entity Verified, and any other mode returns
                // it untouched.
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // Only the first row is copied; the OrderBy chosen above decides which row that
                // is.
                ZULABELMEntity data = _Entities[0];
                
                //TEST DEBUG
                ZZTrace.IXLELIN_DEBUG_LOG = true;
                
                _Entity.UID_CODE = data.UID_CODE;
                _Entity.LANG_CODE = data.LANG_CODE;
                _Entity.LABEL_ID = data.LABEL_ID;
                _Entity.LANG_NAME = data.LANG_NAME;

                // Audit data is copied into the U-prefixed display fields, with dates formatted as
                // text by _Convert.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(data.ZADD_DATE);
                _Entity.UZADD_USER = data.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(data.ZCHG_DATE);
                _Entity.UZCHG_USER = data.ZCHG_USER;
                _Entity.USECURITY_CODE1 = data.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = data.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = data.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = data.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = data.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = data.ZSECURITY_CODE6;
                // Marks the entity as loaded from a stored row.
                _Entity.DATA_STATUS_CODE = "Verified";
            }

            return _Entity;
        }

        /****************************************
         * AddNew
         ****************************************/
        public UID02601AE AddNew(UID02601AE _Entity)
        {
            // AddNew needs the ADDNEW right, passes Verify and must not find an existing row
            // before it writes anything.
            if (!_DocsPermission.AccessRight("UID02601A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02601A", "NotAddnewRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "ADDNEW";
            // Verify trims and checks the keys; any exception, including ones already on the
            // entity, stops the add before the database is touched.
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            ZULABELMEntity data = new ZULABELMEntity();
            ZZHDKeyLib hdklib = new ZZHDKeyLib();
            hdklib.Trans = Trans;

            data.UID_CODE = _Entity.UID_CODE;
            data.LANG_CODE = _Entity.LANG_CODE;
            data.LABEL_ID = _Entity.LABEL_ID;
            // Loads by the three key fields; Verified set afterwards means a row with this key
            // already exists, so the add is refused with DataExist.
            Trans.RetrieveEntity(data);
            if (data.Verified)
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataExist", _Entity.LABEL_ID));
                return _Entity;
            }

            // The creation stamp uses local server time and the logon ID.
            data.ZADD_DATE = System.DateTime.Now;
            data.ZADD_USER = ZZLOGON_ID;
            // TABLE_NAME is set back because Verify left it at ZUPRGHDM, and DataAccessRight
            // reloads ACCESS_AUTH for ZULABELM before the security codes are read from it.
            _DataPermission.TABLE_NAME = "ZULABELM";
            _DataPermission.DataAccessRight();
            data.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            data.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            data.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            data.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            data.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            data.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            data.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            // ZCHG_DATE and ZCHG_USER are not set on a new row, so the entity gets whatever values
            // the new object holds.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(data.ZADD_DATE);
            _Entity.UZADD_USER = data.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(data.ZCHG_DATE);
            _Entity.UZCHG_USER = data.ZCHG_USER;
            _Entity.USECURITY_CODE1 = data.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = data.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = data.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = data.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = data.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = data.ZSECURITY_CODE6;

            data.UID_CODE = _Entity.UID_CODE;
            data.LANG_CODE = _Entity.LANG_CODE;
            data.LABEL_ID = _Entity.LABEL_ID;
            data.LANG_NAME = _Entity.LANG_NAME;
            // Writes the row; DATA_STATUS_CODE becomes Verified only after this call returns.
            Trans.SaveChanges(data);
            _Entity.DATA_STATUS_CODE = "Verified";

            return _Entity;
        }

        /****************************************
         * Update
         ****************************************/
        public UID02601AE Update(UID02601AE _Entity)
        {
            // Update needs the UPDATE right; keys are checked here against "" and then again by
            // Verify before the stored row is looked up.
            if (!_DocsPermission.AccessRight("UID02601A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02601A", "NotUpdateRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "UPDATE";
            if (_Entity.UID_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataMiss", ""));
            }
            if (_Entity.LANG_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("LANG_CODE", "DataMiss", ""));
            }
            if (_Entity.LABEL_ID == "")
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataMiss", ""));
            }
            _Entity = Verify(_Entity);
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            objRetrieveEntity = new CriteriaRetrieve(typeof(ZULABELMEntity));
            objCondition = objRetrieveEntity.NewCondition();

            objCondition.Equals("UID_CODE", _Entity.UID_CODE);
            objCondition.Equals("LANG_CODE", _Entity.LANG_CODE);
            objCondition.Equals("LABEL_ID", _Entity.LABEL_ID);
            _DataPermission.TABLE_NAME = "ZULABELM";
            // UpdateCondition narrows the lookup to rows the user may change, so a row outside
            // those rights is reported as DataNotFd, like a missing row.
            _DataPermission.UpdateCondition(objCondition);

            EntityObject o = Trans.RetrieveEntity(objRetrieveEntity);
            if (o != null)
            {
                ZULABELMEntity data = (ZULABELMEntity)o;
                if (data.Verified)
                {
                    // Only the change stamp is set; the creation stamp and security codes of the
                    // stored row are left as they were.
                    data.ZCHG_DATE = System.DateTime.Now;
                    data.ZCHG_USER = ZZLOGON_ID;

                    // The keys written back equal the ones used in the lookup, so in effect only
                    // LANG_NAME and the change stamp change.
                    data.UID_CODE = _Entity.UID_CODE;
                    data.LANG_CODE = _Entity.LANG_CODE;
                    data.LABEL_ID = _Entity.LABEL_ID;
                    data.LANG_NAME = _Entity.LANG_NAME;

                    Trans.SaveChanges(data);

                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(data.ZADD_DATE);
                    _Entity.UZADD_USER = data.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(data.ZCHG_DATE);
                    _Entity.UZCHG_USER = data.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = data.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = data.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = data.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = data.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = data.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = data.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataNotFd", ""));
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataNotFd", ""));
            }

            return _Entity;
        }
        
        /****************************************
         * Delete
         ****************************************/
        public UID02601AE Delete(UID02601AE _Entity)
        {
            // Delete needs the DELETE right; it does not call Verify, so keys are neither trimmed
            // nor checked against program headers.
            if (!_DocsPermission.AccessRight("UID02601A", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02601A", "NotDeleteRight", ""));
                return _Entity;
            }

            _Entity.ATVT_CODE = "DELETE";
            // Unlike Update, each missing key returns at once, so only the first missing key is
            // reported.
            if (_Entity.UID_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("UID_CODE", "DataMiss", ""));
                return _Entity;
            }
            if (_Entity.LANG_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("LANG_CODE", "DataMiss", ""));
                return _Entity;
            }
            if (_Entity.LABEL_ID == "")
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataMiss", ""));
                return _Entity;
            }
            

            objRetrieveEntity = new CriteriaRetrieve(typeof(ZULABELMEntity));
            objCondition = objRetrieveEntity.NewCondition();

            objCondition.Equals("UID_CODE", _Entity.UID_CODE);
            objCondition.Equals("LANG_CODE", _Entity.LANG_CODE);
            objCondition.Equals("LABEL_ID", _Entity.LABEL_ID);
         
            // DeleteCondition narrows the lookup to rows the user may delete; TABLE_NAME is not
            // set here, so the helper's current value applies.
            _DataPermission.DeleteCondition(objCondition);
            EntityObject o = Trans.RetrieveEntity(objRetrieveEntity);
            if (o != null)
            {
                if (o.Verified)
                {
                    // On success no exception is added and DATA_STATUS_CODE is left as it was, so
                    // an empty Exceptions list is the only sign the row was deleted.
                    Trans.DeleteEntity(o);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("LABEL_ID", "DataNotFd", ""));
            }
            
            return _Entity;
        }

        /// <summary>
        /// Returns the entity as received; no custom actions are handled for this program.
        /// </summary>
        public UID02601AE UserDefine(XEventArgs objEventArgs, UID02601AE _Entity)
        {
            return _Entity;
        }
    }
}
