/*
 * Drives the main form TfrmPrincipal as a user would, against a local PostgreSQL database, and
 * checks what it lists, shows, generates and saves. The static constructor rebuilds three test
 * tables and sends every ShowMessage into Messages, so a test reads errors instead of getting a
 * dialog. The helpers build on each other: NewForm makes the form, Connect also fills the login
 * boxes and clicks Button1, Pick also selects a table and raises the list box's click, and
 * Generate also opens the Classes tab and clicks btnGerarClasse. Parallel runs are off because the
 * tests share the static Messages list, the static application object and the same tables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Npgsql;
using untPrincipal;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SpockTests
{
	/// <summary>
	/// Collects every text passed to ShowMessage across all tests, so a test that checks it must
	/// clear it first.
	/// </summary>
	static readonly List<string> Messages = new List<string>();

	static SpockTests()
	{
		Dialogs.ShowMessageHandler = Messages.Add;
		using (var Connection = new NpgsqlConnection("Host=localhost;Database=spock;Username=spock;Password=spock"))
		{
			Connection.Open();
			// Dropping first makes each run start from empty tables. test_cliente has a two-column
			// key and test_feriado a one-column key, which the Generate tests rely on. test_loja
			// and the indexes add other keys and indexes, one on a column name test_cliente
			// shares, that must not show among test_cliente's keys.
			new NpgsqlCommand(@"DROP TABLE IF EXISTS test_cliente, test_feriado, test_loja;
				CREATE TABLE test_cliente (id integer, nome varchar(40), nascimento date, cidade varchar(30), PRIMARY KEY (id, nome));
				CREATE TABLE test_feriado (dia date PRIMARY KEY);
				CREATE TABLE test_loja (codigo integer PRIMARY KEY, cidade varchar(30));
				CREATE INDEX ON test_loja (cidade);
				CREATE INDEX ON test_cliente (nascimento);", Connection).ExecuteNonQuery();
		}
	}

	// the main form, made as Spock's Main makes it
	static TfrmPrincipal NewForm()
	{
		object Form = null;
		// CreateForm sets Forms.Application.MainForm only while none is set, so only the first
		// form of a run becomes the main form.
		Forms.Application.CreateForm(TfrmPrincipal.MetaTfrmPrincipal.Instance, ref Form);
		((Form)Form).Show();
		return (TfrmPrincipal)Form;
	}

	static TfrmPrincipal Connect(string Senha)
	{
		var Form = NewForm();
		Form.edt_banco.Text = "localhost/spock";
		Form.edt_usuario.Text = "spock";
		Form.edt_senha.Text = Senha;
		Form.Button1.PerformClick();
		return Form;
	}

	static TfrmPrincipal Pick(string Table)
	{
		var Form = Connect("spock");
		// TListBox.Items hides ListBox.Items, so the cast is needed to reach IndexOf. A table that
		// is not listed gives -1.
		Form.ListBoxTabelas.ItemIndex = ((ListBox)Form.ListBoxTabelas).Items.IndexOf(Table);
		// Setting the index from code raises no Click, so the protected Control.OnClick is invoked
		// by reflection to run the handler the form file attached.
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form.ListBoxTabelas, new object[] { EventArgs.Empty });
		return Form;
	}

	static TfrmPrincipal Generate(string Table)
	{
		var Form = Pick(Table);
		Form.PageControl1.SelectedTab = Form.Classes;
		Form.btnGerarClasse.PerformClick();
		return Form;
	}

	/// <summary>
	/// TStrings offers Count and an indexer but no enumerator, so the lines are read out by index.
	/// </summary>
	static IEnumerable<string> Lines(TStrings Strings) => Enumerable.Range(0, Strings.Count).Select(i => Strings[i]);

	/// <summary>
	/// Walks the dataset from First until Eof, joining the two fields of each row, for example "ID
	/// INTEGER".
	/// </summary>
	static List<string> Rows(TClientDataSet DataSet, TStringField Name, TStringField Type)
	{
		var Rows = new List<string>();
		for (DataSet.First(); !DataSet.Eof; DataSet.Next())
			Rows.Add(Name.AsString + " " + Type.AsString);
		return Rows;
	}

	/// <summary>
	/// Regex.Escape makes Part match as literal text, and matches do not overlap: Count("a AND b
	/// AND c", " AND ") gives 2.
	/// </summary>
	static int Count(string Text, string Part) => Regex.Matches(Text, Regex.Escape(Part)).Count;

	[Fact]
	public void StartMakesEveryComponentOfTheFormFileInItsParent()
	{
		var Form = NewForm();
		// DeclaredOnly keeps the fields TfrmPrincipal itself declares, so every component the form
		// file names must have been created and stored.
		foreach (var Field in typeof(TfrmPrincipal).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
			Assert.NotNull(Field.GetValue(Form));
		Assert.Same(Form, Form.ListBoxTabelas.Parent);
		Assert.Same(Form.PageControl1, Form.Classes.Parent);
		Assert.Same(Form.DataAccess, Form.MemAcessoDados.Parent);
		Assert.Same(Form.Classes, Form.MemClasse.Parent);
		Assert.Same(Form.CDSCampos, Form.CDSCamposDATA_TYPE.DataSet);
		Assert.Equal("Usuário", Form.Label5.Caption);
		Assert.Equal('*', Form.edt_senha.PasswordChar);
	}

	[Fact]
	public void ConnectListsTheUsersTablesOnly()
	{
		var Tables = Lines(Connect("spock").ListBoxTabelas.Items).ToList();
		Assert.Contains("TEST_CLIENTE", Tables);
		Assert.DoesNotContain(Tables, Table => Table.StartsWith("USER_"));
	}

	[Fact]
	public void ConnectWithAWrongPasswordShowsTheErrorAndListsNothing()
	{
		Messages.Clear();
		var Form = Connect("errada");
		Assert.Contains("password authentication failed", Assert.Single(Messages));
		Assert.Equal(0, Form.ListBoxTabelas.Items.Count);
	}

	[Fact]
	public void PickingATableShowsItsColumnsAndOnlyItsOwnKeys()
	{
		var Form = Pick("TEST_CLIENTE");
		Assert.Equal(new[] { "ID INTEGER", "NOME CHARACTER VARYING", "NASCIMENTO DATE", "CIDADE CHARACTER VARYING" },
			Rows(Form.CDSCampos, Form.CDSCamposCOLUMN_NAME, Form.CDSCamposDATA_TYPE));
		// The keys are sorted before comparing, so the test does not depend on the order they come
		// back in.
		Assert.Equal(new[] { "ID INTEGER", "NOME CHARACTER VARYING" },
			Rows(Form.CDSChaves, Form.CDSChavesCOLUMN_NAME, Form.CDSChavesDATA_TYPE).OrderBy(Row => Row));
		// Row 2 is the third column, NASCIMENTO. Its presence shows the grid was filled through
		// its DataSource.
		Assert.Equal("NASCIMENTO", Form.DBGridCampos.Rows[2].Cells[0].Value);
		Assert.Equal("TEST_CLIENTE", Form.lblnometabela.Caption);
		Assert.Equal("uClassTEST_CLIENTE", Form.EdtArquivo.Text);
	}

	[Fact]
	public void GenerateWritesEveryColumnAndKeyOfSeveral()
	{
		var Unit = Generate("TEST_CLIENTE").MemClasse.Text;
		Assert.StartsWith("unit uClassTEST_CLIENTE; ", Unit);
		foreach (var Column in new[] { "ID", "NOME", "NASCIMENTO", "CIDADE" })
		{
			Assert.Contains($"    F{Column}: String; ", Unit);
			Assert.Contains($"    procedure SetF{Column}(const Value: String); ", Unit);
			Assert.Contains($"    property P{Column}: String read F{Column} write SetF{Column}; ", Unit);
		}
		// the WHERE of Carregar, Editar and Excluir joins the two keys by AND; Editar sets every column
		Assert.Equal(3, Count(Unit, " AND '+ "));
		// ID and NOME each appear four times: in the WHERE of Carregar, Editar and Excluir, plus
		// once in Editar's SET list. CIDADE is not a key, so it appears only in that SET list.
		Assert.Equal(4, Count(Unit, "TEST_CLIENTE.ID = :pID"));
		Assert.Equal(4, Count(Unit, "TEST_CLIENTE.NOME = :pNOME"));
		Assert.Equal(1, Count(Unit, "TEST_CLIENTE.CIDADE = :pCIDADE"));
		Assert.Contains("'  TEST_CLIENTE.NASCIMENTO = TO_DATE(:pNASCIMENTO,''DD/MM/RR''), '+ ", Unit);
		Assert.Contains("'  TO_DATE(:pNASCIMENTO,''DD/MM/RR''), '+ \r\n                  '  :pCIDADE)'; ", Unit);
		// Carregar answers False when no row has the keys
		Assert.Contains("TuClassTEST_CLIENTE.Carregar: Boolean;\r\nvar\r\n  Qry: TADOQuery;\r\nbegin\r\n  Result := False;\r\n", Unit);
	}

	[Fact]
	public void GenerateWritesTheFormsOfOneColumnThatIsTheKey()
	{
		var Unit = Generate("TEST_FERIADO").MemClasse.Text;
		Assert.Contains("'  TEST_FERIADO.DIA '+ \r\n                  'FROM TEST_FERIADO '+Condicao;", Unit);
		// Carregar's WHERE, then Editar's and Excluir's
		Assert.Contains("'  TEST_FERIADO.DIA = :pDIA'; ", Unit);
		Assert.Equal(2, Count(Unit, "'  TEST_FERIADO.DIA = TO_DATE(:pDIA,''DD/MM/RR'') '; "));
		Assert.Contains("') VALUES ('+\r\n                  '  TO_DATE(:pDIA,''DD/MM/RR'')) '; ", Unit);
	}

	/// <summary>
	/// Replaces the save dialog without opening a window. It records the proposed name, moves it
	/// into Folder, and answers Chosen.
	/// </summary>
	class ChosenDialog : TSaveDialog
	{
		public string Folder;
		public bool Chosen;
		public string Proposed;

		public override bool Execute()
		{
			Proposed = FileName;
			FileName = Path.Combine(Folder, FileName);
			return Chosen;
		}
	}

	[Fact]
	public void SaveWritesTheUnitToTheChosenFileAndNothingWhenCancelled()
	{
		var Form = Generate("TEST_FERIADO");
		// A fresh folder named by a new GUID ensures the emptiness check sees only this test's
		// files.
		var Dialog = new ChosenDialog { Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName };
		Form.SaveDialog1 = Dialog;
		Form.btnSalvarClasse.PerformClick();
		// Chosen is still false here, so a cancelled dialog must leave no file.
		Assert.Empty(Directory.GetFiles(Dialog.Folder));
		Dialog.Chosen = true;
		Form.btnSalvarClasse.PerformClick();
		// The form proposes the unit name plus ".pas".
		Assert.Equal("uClassTEST_FERIADO.pas", Dialog.Proposed);
		Assert.Equal(Form.MemClasse.Text, File.ReadAllText(Path.Combine(Dialog.Folder, Dialog.Proposed)));
	}
}
