/*
 * Holds one ZULABELM row (UID_CODE, LANG_CODE, LABEL_ID and LANG_NAME), which the UI class
 * exchanges with the model. It also carries an exception list and status fields. DATA_STATUS_CODE
 * starts as "Unproven", and the UI accepts a retrieved entity only when it reads "Verified".
 * PK_DATA encodes the three key columns in the '|'-separated, base64 form that the UI's PICKUP
 * branch splits back into keys.
 */
using System.Collections.Generic;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02601AE : EntityObject
    {
        #region InstanceVariables

		/// <summary>
		/// Only these four properties carry a table/column mapping; the status, security and audit
		/// properties below have none.
		/// </summary>
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "UID_CODE")]
		public string UID_CODE { get { return _UID_CODE; } set { _UID_CODE = value; } }
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "LANG_CODE")]
		public string LANG_CODE { get { return _LANG_CODE; } set { _LANG_CODE = value; } }
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "LABEL_ID")]
		public string LABEL_ID { get { return _LABEL_ID; } set { _LABEL_ID = value; } }
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "LANG_NAME")]
		public string LANG_NAME { get { return _LANG_NAME; } set { _LANG_NAME = value; } }
		/// <summary>
		/// Starts as an empty list, so the UI's Exceptions.Count checks work on a fresh entity that
		/// no model call has filled.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }
        public string DATA_ATVT_CODE { get { return _DATA_ATVT_CODE; } set { _DATA_ATVT_CODE = value; } }
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }
        public string P_DATA { get { return _P_DATA; } set { _P_DATA = value; } }

        public Wxf Wxf { get { return _Wxf; } set { _Wxf = value; } }

        /// <summary>
        /// Each "KEY=value" pair is base64-encoded before joining, so a '|' inside a value cannot
        /// split it. For example, UID_CODE "U1", LANG_CODE "EN" and LABEL_ID "L9" give
        /// Base64("UID_CODE=U1")|Base64("LANG_CODE=EN")|Base64("LABEL_ID=L9").
        /// </summary>
        public string PK_DATA
        {
            get
            {
                return ZZGeneral.Base64Encoder("UID_CODE=" + UID_CODE) + "|" + ZZGeneral.Base64Encoder("LANG_CODE=" + LANG_CODE) + "|" + ZZGeneral.Base64Encoder("LABEL_ID=" + LABEL_ID);
            }
        }

		public string USECURITY_CODE1 { get { return _USECURITY_CODE1; } set { _USECURITY_CODE1 = value; } }
		public string USECURITY_CODE2 { get { return _USECURITY_CODE2; } set { _USECURITY_CODE2 = value; } }
		public string USECURITY_CODE3 { get { return _USECURITY_CODE3; } set { _USECURITY_CODE3 = value; } }
		public string USECURITY_CODE4 { get { return _USECURITY_CODE4; } set { _USECURITY_CODE4 = value; } }
		public string USECURITY_CODE5 { get { return _USECURITY_CODE5; } set { _USECURITY_CODE5 = value; } }
		public string USECURITY_CODE6 { get { return _USECURITY_CODE6; } set { _USECURITY_CODE6 = value; } }
		public int USECURITY_RIGHT { get { return _USECURITY_RIGHT; } set { _USECURITY_RIGHT = value; } }
		public string UZADD_DATE { get { return _UZADD_DATE; } set { _UZADD_DATE = value; } }
		public string UZADD_USER { get { return _UZADD_USER; } set { _UZADD_USER = value; } }
		public string UZCHG_DATE { get { return _UZCHG_DATE; } set { _UZCHG_DATE = value; } }
		public string UZCHG_USER { get { return _UZCHG_USER; } set { _UZCHG_USER = value; } }

		#endregion

        #region InstanceFields

		/// <summary>
		/// String fields start as "" rather than null, so PK_DATA and the UI's trace concatenations
		/// never see null on a new entity.
		/// </summary>
		private string _UID_CODE = "";
		private string _LANG_CODE = "";
		private string _LABEL_ID = "";
		private string _LANG_NAME = "";
 
        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// The UI treats anything other than "Verified" as a failed retrieval, so a new entity
        /// counts as unretrieved until the model changes this.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";
        private string _P_DATA = "";

        private Wxf _Wxf = new Wxf();

		private string _USECURITY_CODE1 = "";
		private string _USECURITY_CODE2 = "";
		private string _USECURITY_CODE3 = "";
		private string _USECURITY_CODE4 = "";
		private string _USECURITY_CODE5 = "";
		private string _USECURITY_CODE6 = "";
		private int _USECURITY_RIGHT = 50;
		private string _UZADD_DATE = "";
		private string _UZADD_USER = "";
		private string _UZCHG_DATE = "";
		private string _UZCHG_USER = "";
		#endregion

    }
}
