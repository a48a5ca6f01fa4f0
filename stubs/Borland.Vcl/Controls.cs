// Stand-in for Borland's VCL for .NET: forms, the form file reader and the controls, on Windows Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Borland.Vcl
{
	public class TComponent : Component
	{
		public TForm Owner;
	}

	public class TCustomForm : Form
	{
		public enum TCreateMode { }

		public string Caption { get => Text; set => Text = value; }
	}

	public class TForm : TCustomForm
	{
		// TForm's metaclass
		public class MetaTForm
		{
			// the metaclass of TForm itself
			public static MetaTForm Instance = new MetaTForm();
			protected RuntimeTypeHandle FInstanceTypeHandle;
			protected MetaTForm FClassParent;

			public virtual object Create(Component AOwner) => new TForm(AOwner);

			public virtual object CreateNew(Component AOwner, int Dummy, TCreateMode CreateMode) => new TForm(AOwner, Dummy, CreateMode);
		}

		public TForm(Component AOwner, int Dummy, TCreateMode CreateMode) { }

		// reads the form file, the resource <form class name>.nfm
		public TForm(Component AOwner)
		{
			var Parents = new Stack<object>();
			var Joins = new List<Action>();
			var Reader = new StreamReader(GetType().Assembly.GetManifestResourceStream(GetType().Name + ".nfm"));
			for (string Line; (Line = Reader.ReadLine()?.Trim()) != null; )
			{
				if (Line.StartsWith("object "))
				{
					var Names = Line.Substring(7).Split(':').Select(s => s.Trim()).ToArray();
					object Item = this;
					if (Parents.Count > 0)
					{
						Item = Activator.CreateInstance(typeof(TForm).Assembly.GetType("Borland.Vcl." + Names[1], true));
						GetType().GetField(Names[0]).SetValue(this, Item);
						if (Item is Control Child)
							((Control)Parents.Peek()).Controls.Add(Child);
						if (Item is TStringField Field)
							Field.DataSet = (TDataSet)Parents.Peek();
						if (Item is TComponent Owned)
							Owned.Owner = this;
					}
					Parents.Push(Item);
				}
				else if (Line == "end")
					Parents.Pop();
				else if (Line.Contains("="))
				{
					var Target = Parents.Peek();
					string Name = Line.Remove(Line.IndexOf('=')).Trim(), Value = Line.Substring(Line.IndexOf('=') + 1).Trim();
					if (Name.StartsWith("On"))
					{
						var Method = GetType().GetMethod(Value);
						Target.GetType().GetEvent(Name.Substring(2)).AddEventHandler(Target, new EventHandler((Sender, e) => Method.Invoke(this, new[] { Sender })));
						continue;
					}
					var Property = Find(Target.GetType(), Name);
					// Unlike the VCL form reader, which also reads identifiers, booleans and sets,
					// this one knows only quoted strings and whole numbers, and it takes any other
					// value as the name of a field of the form.
					if (Value.StartsWith("'"))
						Property.SetValue(Target, Convert.ChangeType(Value.Substring(1, Value.Length - 2).Replace("''", "'"), Property.PropertyType));
					else if (int.TryParse(Value, out int Number))
						Property.SetValue(Target, Number);
					else
						Joins.Add(() => Property.SetValue(Target, FindComponent(Value)));
				}
			}
			// joins to components are made once the whole file is read, in its order
			Joins.ForEach(Join => Join());
		}

		// the property of that name declared nearest to the class, as one may hide another
		static PropertyInfo Find(Type Type, string Name)
		{
			for (; ; Type = Type.BaseType)
				if (Type.GetProperty(Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) is PropertyInfo Property)
					return Property;
		}

		public object FindComponent(string Name) => GetType().GetField(Name)?.GetValue(this);
	}

	public class TLabel : Label
	{
		public TLabel() { AutoSize = true; }

		public string Caption { get => Text; set => Text = value; }
	}

	public class TEdit : TextBox { }

	public class TButton : Button
	{
		public string Caption { get => Text; set => Text = value; }
	}

	public class TMemo : TextBox
	{
		/// <summary>
		/// This stub turns on both scroll bars and turns word wrap off in every memo, whereas a VCL
		/// TMemo starts with no scroll bars and word wrap on.
		/// </summary>
		public TMemo() { Multiline = true; ScrollBars = ScrollBars.Both; WordWrap = false; }
	}

	public class TListBox : ListBox
	{
		public new TStrings Items => new TStrings(base.Items);

		public int ItemIndex { get => SelectedIndex; set => SelectedIndex = value; }
	}

	/// <summary>
	/// This grid copies the rows only when its source is set and when the dataset opens, whereas
	/// the VCL TDBGrid follows its dataset through a data link.
	/// </summary>
	public class TDBGrid : DataGridView
	{
		TDataSource FDataSource;

		public new TDataSource DataSource
		{
			get => FDataSource;
			set
			{
				FDataSource = value;
				// shows the rows again each time its dataset opens, subscribed once however often it is set
				if (value != null)
				{
					value.DataSet.AfterOpen -= Fill;
					value.DataSet.AfterOpen += Fill;
				}
				Fill(this, EventArgs.Empty);
			}
		}

		void Fill(object Sender, EventArgs e)
		{
			Rows.Clear();
			var Table = FDataSource?.DataSet.Table ?? new DataTable();
			ColumnCount = Table.Columns.Count;
			for (int i = 0; i < ColumnCount; i++)
				Columns[i].HeaderText = Table.Columns[i].ColumnName;
			foreach (DataRow Row in Table.Rows)
				Rows.Add(Row.ItemArray);
		}
	}

	public class TPageControl : TabControl { }

	public class TTabSheet : TabPage
	{
		public string Caption { get => Text; set => Text = value; }
	}

	public class TSaveDialog : TComponent
	{
		public string FileName { get; set; }

		public virtual bool Execute()
		{
			using (var Dialog = new SaveFileDialog { FileName = FileName })
			{
				if (Dialog.ShowDialog() != DialogResult.OK)
					return false;
				FileName = Dialog.FileName;
				return true;
			}
		}
	}

	public class TXPManifest : TComponent { }

	public class TStrings
	{
		readonly IList List;

		public TStrings(IList List) { this.List = List; }

		public int Count => List.Count;

		public string this[int Index] => (string)List[Index];

		public void Add(string S) => List.Add(S);

		public void Clear() => List.Clear();

		public string Text
		{
			get => string.Concat(List.Cast<string>().Select(S => S + "\r\n"));
			set
			{
				Clear();
				var Lines = value.Replace("\r\n", "\n");
				if (Lines.EndsWith("\n"))
					Lines = Lines.Remove(Lines.Length - 1);
				if (value != "")
					foreach (var Line in Lines.Split('\n'))
						Add(Line);
			}
		}

		int IndexOfName(string Name)
		{
			for (int i = 0; i < Count; i++)
				if (this[i].StartsWith(Name + "=", StringComparison.OrdinalIgnoreCase))
					return i;
			return -1;
		}

		public string get_Values(string Name)
		{
			int Index = IndexOfName(Name);
			return Index < 0 ? "" : this[Index].Substring(Name.Length + 1);
		}

		public void set_Values(string Name, string Value)
		{
			int Index = IndexOfName(Name);
			if (Index < 0)
				Add(Name + "=" + Value);
			else
				List[Index] = Name + "=" + Value;
		}

		public void Free() { }

		public void SaveToFile(string FileName) => File.WriteAllText(FileName, Text);
	}

	public class TStringList : TStrings
	{
		public TStringList() : base(new List<string>()) { }
	}
}
