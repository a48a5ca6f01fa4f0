// Stand-in for Borland's VCL for .NET: dbExpress and MIDAS over ADO.NET, Oracle's driver opened with Npgsql.
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace Borland.Vcl
{
	public class TSQLConnection : TComponent
	{
		public NpgsqlConnection Connection;
		public string ConnectionName { get; set; }
		public TStrings Params = new TStringList();
		public bool Connected => Connection?.State == ConnectionState.Open;

		// Oracle's DataBase is [host[:port]/]name
		public void Open()
		{
			string DataBase = Params.get_Values("DataBase");
			var Host = (DataBase.Contains("/") ? DataBase.Remove(DataBase.IndexOf('/')) : "localhost").Split(':');
			var Builder = new NpgsqlConnectionStringBuilder
			{
				Host = Host[0],
				Database = DataBase.Substring(DataBase.IndexOf('/') + 1),
				Username = Params.get_Values("User_Name"),
				Password = Params.get_Values("Password"),
			};
			if (Host.Length > 1)
				Builder.Port = int.Parse(Host[1]);
			Close();
			Connection = new NpgsqlConnection(Builder.ConnectionString);
			Connection.Open();
		}

		public void Close()
		{
			Connection?.Dispose();
			Connection = null;
		}

		public void GetTableNames(TStrings List, bool SystemTables)
		{
			List.Clear();
			using (var Command = new NpgsqlCommand("SELECT TABLE_NAME FROM USER_TABLES ORDER BY TABLE_NAME", Connection))
			using (var Reader = Command.ExecuteReader())
				while (Reader.Read())
					List.Add(Reader.GetString(0));
		}
	}

	public class TDataSet : TComponent
	{
		public DataTable Table = new DataTable();
		public int RecNo;
		public int RecordCount => Table.Rows.Count;
		public bool Eof => RecNo >= RecordCount;
		public event EventHandler AfterOpen;

		public void Close() => Table.Clear();

		public void First() => RecNo = 0;

		/// <summary>
		/// Unlike VCL, where Next on the last record sets Eof but leaves the cursor there, this
		/// stub moves RecNo past the end, so fields read at Eof give an empty string.
		/// </summary>
		public void Next() => RecNo++;

		protected void Opened()
		{
			First();
			AfterOpen?.Invoke(this, EventArgs.Empty);
		}
	}

	public class TParam
	{
		public string AsString;
	}

	public class TSQLDataSet : TDataSet
	{
		readonly Dictionary<string, TParam> Params = new Dictionary<string, TParam>();
		public TSQLConnection SQLConnection { get; set; }
		public string CommandText { get; set; }

		public TParam ParamByName(string Value)
		{
			// An unknown name creates a new parameter here, unlike VCL, whose ParamByName raises
			// an exception for a name it does not have.
			if (!Params.ContainsKey(Value))
				Params[Value] = new TParam();
			return Params[Value];
		}

		public void Open()
		{
			using (var Command = new NpgsqlCommand(CommandText, SQLConnection.Connection))
			{
				foreach (var Param in Params)
					Command.Parameters.AddWithValue(Param.Key, Param.Value.AsString);
				using (var Reader = Command.ExecuteReader())
					Table.Load(Reader);
			}
			Opened();
		}
	}

	public class TDataSetProvider : TComponent
	{
		public TDataSet DataSet { get; set; }
	}

	public class TClientDataSet : TDataSet
	{
		public string ProviderName { get; set; }

		// copies the rows of its provider's dataset
		public void Open()
		{
			Table.Load(((TDataSetProvider)Owner.FindComponent(ProviderName)).DataSet.Table.CreateDataReader());
			Opened();
		}
	}

	public class TStringField : TComponent
	{
		public TDataSet DataSet;
		string FFieldName;

		public string FieldName
		{
			get => FFieldName;
			set { FFieldName = value; DataSet.Table.Columns.Add(value); }
		}
		public string AsString => DataSet.Eof ? "" : DataSet.Table.Rows[DataSet.RecNo][FieldName].ToString();
	}

	public class TDataSource : TComponent
	{
		public TDataSet DataSet { get; set; }
	}
}
