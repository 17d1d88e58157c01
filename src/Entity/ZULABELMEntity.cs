/*
 * Maps one row of table ZULABELM onto typed properties through AttributeMapping. These are the
 * caption rows that ZZCaptions reads, and each string property starts as "" rather than null.
 */
using System;
using Dot.StreamObject;

namespace Ixlelin.Entity
{
	public class ZULABELMEntity : EntityObject
	{
		/// <summary>
		/// ZZCaptions keys each caption by UID_CODE and LABEL_ID joined with a dot, and shows
		/// LANG_NAME as its text.
		/// </summary>
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "UID_CODE")]
		public string UID_CODE { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "LANG_CODE")]
		public string LANG_CODE { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "LABEL_ID")]
		public string LABEL_ID { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "LANG_NAME")]
		public string LANG_NAME { get; set; } = "";
		/// <summary>
		/// Left unset, the dates stay DateTime.MinValue, which XConvert.ToDateTimeString writes as
		/// an empty string.
		/// </summary>
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZADD_DATE")]
		public DateTime ZADD_DATE { get; set; }
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZADD_USER")]
		public string ZADD_USER { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZCHG_DATE")]
		public DateTime ZCHG_DATE { get; set; }
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZCHG_USER")]
		public string ZCHG_USER { get; set; } = "";
		/// <summary>
		/// ZZDataPermission.AccessCondition compares ZSECURITY_CODE1 to 6 with the user's
		/// SECURITY_CODE1 to 6, but only for the codes the user has set.
		/// </summary>
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_CODE1")]
		public string ZSECURITY_CODE1 { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_CODE2")]
		public string ZSECURITY_CODE2 { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_CODE3")]
		public string ZSECURITY_CODE3 { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_CODE4")]
		public string ZSECURITY_CODE4 { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_CODE5")]
		public string ZSECURITY_CODE5 { get; set; } = "";
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_CODE6")]
		public string ZSECURITY_CODE6 { get; set; } = "";
		/// <summary>
		/// Update and delete conditions keep rows whose right is below the user's SECURITY_RIGHT
		/// plus one, so a user with right 3 may change rows of right 3 or less.
		/// </summary>
		[AttributeMapping(TableName = "ZULABELM", ColumnName = "ZSECURITY_RIGHT")]
		public int ZSECURITY_RIGHT { get; set; }
	}
}
