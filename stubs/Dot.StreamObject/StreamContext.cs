// Stand-in for Dot.StreamObject (outside library): reads and writes entities in the SQLite database that
// connectionStrings[dbName] names. Writeable opens one connection with a transaction; else each call opens its own.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
	public class StreamContext
	{
		private static ConnectionStringSettingsCollection CONNECTIONS = ConfigurationManager.ConnectionStrings;
		private string _ConnectionString;
		private SqliteConnection _Connection;
		private SqliteTransaction _Transaction;

		public StreamContext(string cDbName)
		{
			_ConnectionString = CONNECTIONS[cDbName].ConnectionString;
		}

		public bool Writeable
		{
			get { return _Transaction != null; }
			set
			{
				if (value && _Transaction == null)
				{
					_Connection = Open();
					_Transaction = _Connection.BeginTransaction();
				}
			}
		}

		public void Commit()
		{
			_Transaction.Commit();
			_Transaction = _Connection.BeginTransaction();
		}

		public void RollBack()
		{
			_Transaction.Rollback();
			_Transaction = _Connection.BeginTransaction();
		}

		public void Close()
		{
			if (_Connection != null)
			{
				_Transaction.Dispose();
				_Connection.Close();
				_Transaction = null;
				_Connection = null;
			}
		}

		public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
		{
			List<object> objArgs = new List<object>();
			string cWhere = objCriteria.Make(objArgs);
			return Read(objCriteria.EntityType, cWhere, objArgs);
		}

		public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
		{
			return RetrieveEntitys(objCriteria).Cast<T>().ToList();
		}

		public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
		{
			return RetrieveEntitys(objCriteria).FirstOrDefault();
		}

		public void RetrieveEntity(EntityObject objEntity)
		{
			List<object> objArgs = new List<object>();
			EntityObject objFound = Read(objEntity.GetType(), KeyWhere(objEntity, objArgs), objArgs).FirstOrDefault();
			if (objFound != null)
			{
				foreach (PropertyInfo objColumn in EntityObject.Columns(objEntity.GetType()))
				{
					objColumn.SetValue(objEntity, objColumn.GetValue(objFound));
				}
			}
			objEntity.Verified = objFound != null;
		}

		public void SaveChanges(EntityObject objEntity)
		{
			List<PropertyInfo> objColumns = EntityObject.Columns(objEntity.GetType());
			List<object> objArgs = objColumns.Select(c => c.GetValue(objEntity)).ToList();
			string cTable = EntityObject.TableName(objEntity.GetType());
			if (objEntity.Verified)
			{
				string cSet = string.Join(", ", objColumns.Select((c, i) => EntityObject.Mapping(c).ColumnName + " = @p" + i));
				Execute("UPDATE " + cTable + " SET " + cSet + KeyWhere(objEntity, objArgs), objArgs);
			}
			else
			{
				string cNames = string.Join(", ", objColumns.Select(c => EntityObject.Mapping(c).ColumnName));
				string cValues = string.Join(", ", objColumns.Select((c, i) => "@p" + i));
				Execute("INSERT INTO " + cTable + " (" + cNames + ") VALUES (" + cValues + ")", objArgs);
			}
			objEntity.Verified = true;
		}

		public void DeleteEntity(EntityObject objEntity)
		{
			List<object> objArgs = new List<object>();
			Execute("DELETE FROM " + EntityObject.TableName(objEntity.GetType()) + KeyWhere(objEntity, objArgs), objArgs);
			objEntity.Verified = false;
		}

		internal List<object[]> Query(string cSQL, List<object> objArgs, int iTop)
		{
			List<object[]> objRows = new List<object[]>();
			Run(cSQL, objArgs, delegate(SqliteCommand objCommand)
			{
				using (SqliteDataReader objReader = objCommand.ExecuteReader())
				{
					while ((iTop == 0 || objRows.Count < iTop) && objReader.Read())
					{
						object[] objValues = new object[objReader.FieldCount];
						objReader.GetValues(objValues);
						objRows.Add(objValues);
					}
				}
			});
			return objRows;
		}

		private void Execute(string cSQL, List<object> objArgs)
		{
			Run(cSQL, objArgs, delegate(SqliteCommand objCommand) { objCommand.ExecuteNonQuery(); });
		}

		private void Run(string cSQL, List<object> objArgs, Action<SqliteCommand> objAction)
		{
			SqliteConnection objConnection = _Connection ?? Open();
			try
			{
				using (SqliteCommand objCommand = objConnection.CreateCommand())
				{
					objCommand.CommandText = cSQL;
					objCommand.Transaction = _Transaction;
					for (int i = 0; i < objArgs.Count; i++)
					{
						objCommand.Parameters.AddWithValue("@p" + i, objArgs[i]);
					}
					objAction(objCommand);
				}
			}
			finally
			{
				if (objConnection != _Connection)
				{
					objConnection.Close();
				}
			}
		}

		private SqliteConnection Open()
		{
			SqliteConnection objConnection = new SqliteConnection(_ConnectionString);
			objConnection.Open();
			return objConnection;
		}

		private List<EntityObject> Read(Type objType, string cWhere, List<object> objArgs)
		{
			List<PropertyInfo> objColumns = EntityObject.Columns(objType);
			string cNames = string.Join(", ", objColumns.Select(c => EntityObject.Mapping(c).ColumnName));
			List<EntityObject> objEntitys = new List<EntityObject>();
			foreach (object[] objRow in Query("SELECT " + cNames + " FROM " + EntityObject.TableName(objType) + cWhere, objArgs, 0))
			{
				EntityObject objEntity = (EntityObject)Activator.CreateInstance(objType);
				for (int i = 0; i < objColumns.Count; i++)
				{
					if (!(objRow[i] is DBNull))
					{
						objColumns[i].SetValue(objEntity, Convert.ChangeType(objRow[i], objColumns[i].PropertyType));
					}
				}
				objEntity.Verified = true;
				objEntitys.Add(objEntity);
			}
			return objEntitys;
		}

		// The key is the table's primary key; its values are added to objArgs.
		private string KeyWhere(EntityObject objEntity, List<object> objArgs)
		{
			string cTable = EntityObject.TableName(objEntity.GetType());
			List<string> cKeys = new List<string>();
			foreach (object[] objInfo in Query("PRAGMA table_info(" + cTable + ")", new List<object>(), 0))
			{
				if (Convert.ToInt32(objInfo[5]) > 0)
				{
					PropertyInfo objColumn = EntityObject.Columns(objEntity.GetType()).First(c => EntityObject.Mapping(c).ColumnName == (string)objInfo[1]);
					cKeys.Add(objInfo[1] + " = @p" + objArgs.Count);
					objArgs.Add(objColumn.GetValue(objEntity));
				}
			}
			return " WHERE " + string.Join(" AND ", cKeys);
		}
	}
}
