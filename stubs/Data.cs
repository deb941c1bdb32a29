// Stands in for the GeneXus runtime: the data store provider over SQLite, and the base of procedures.
using System;
using System.Globalization;
using GeneXus.Application;
using Mono.Data.Sqlite;
namespace GeneXus.Data
{
	public interface IFieldGetter
	{
		short getShort(int nId);
		int getInt(int nId);
		long getLong(int nId);
		string getVarchar(int nId);
		DateTime getGXDate(int nId);
		bool wasNull(int nId);
	}
}

namespace GeneXus.Data.NTier
{
	using GeneXus.Data;

	// A cursor: its statement and the names of its parameters; a null name stands for the null flag of the next one.
	public class CursorDef
	{
		public string Stmt;
		public string[] Parms;
		public CursorDef(string sName, string sStmt, string[] parms)
		{
			Stmt = sStmt;
			Parms = parms;
		}
	}

	public abstract class DataStoreHelperBase
	{
		public abstract CursorDef[] getCursors();
		// Update cursors read no rows.
		public virtual void getResults(int cursor, IFieldGetter rslt, object[] buf) { }
		// The statement built from the conditions' values, and which parameters it leaves out (1).
		public virtual object[] getDynamicStatement(int cursor, object[] dynConstraints) { return null; }
	}

	public class DataStoreProvider : IFieldGetter
	{
		GxContext context;
		DataStoreHelperBase helper;
		object[][] buffers, dynConstraints;
		CursorDef[] cursors;
		SqliteDataReader[] readers;
		SqliteDataReader rdr;
		int[] status;
		public DataStoreProvider(GxContext context, DataStoreHelperBase helper, object[][] buffers)
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
			dynConstraints = new object[cursors.Length][];
			readers = new SqliteDataReader[cursors.Length];
			status = new int[cursors.Length];
		}
		// The conditions' values, then their types; each value keeps its own type here.
		public void dynParam(int cursor, object[] parms) { dynConstraints[cursor] = (object[])parms[0]; }
		public void execute(int cursor) { execute(cursor, new object[0]); }
		public void execute(int cursor, object[] parms)
		{
			string stmt = cursors[cursor].Stmt;
			short[] skip = new short[parms.Length];
			if (dynConstraints[cursor] != null)
			{
				object[] dyn = helper.getDynamicStatement(cursor, dynConstraints[cursor]);
				stmt = (string)dyn[0];
				skip = (short[])dyn[1];
			}
			SqliteCommand cmd = new SqliteCommand(stmt, context.Connection());
			bool isNull = false;
			for (int i = 0; i < parms.Length; i++)
			{
				string name = cursors[cursor].Parms[i];
				if (name == null) isNull = (bool)parms[i];
				else
				{
					if (skip[i] == 0) cmd.Parameters.AddWithValue(name, isNull ? DBNull.Value : parms[i] is DateTime ? ((DateTime)parms[i]).ToString("yyyy-MM-dd") : parms[i]);
					isNull = false;
				}
			}
			readers[cursor] = cmd.ExecuteReader();
			readNext(cursor);
		}
		public int getStatus(int cursor) { return status[cursor]; }
		public void readNext(int cursor)
		{
			rdr = readers[cursor];
			status[cursor] = rdr.Read() ? 0 : 101;
			if (status[cursor] == 0) helper.getResults(cursor, this, buffers[cursor]);
		}
		public void close(int cursor) { readers[cursor].Close(); }
		object Value(int nId) { return rdr.IsDBNull(nId - 1) ? null : rdr.GetValue(nId - 1); }
		public short getShort(int nId) { return Convert.ToInt16(Value(nId)); }
		public int getInt(int nId) { return Convert.ToInt32(Value(nId)); }
		public long getLong(int nId) { return Convert.ToInt64(Value(nId)); }
		public string getVarchar(int nId) { return Convert.ToString(Value(nId)); }
		public DateTime getGXDate(int nId) { return Convert.ToDateTime(Value(nId), CultureInfo.InvariantCulture); }
		public bool wasNull(int nId) { return rdr.IsDBNull(nId - 1); }
	}
}

namespace GeneXus.Procedure
{
	public class GXProcedure
	{
		public GxContext context;
	}
}
