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
	static readonly List<string> Messages = new List<string>();

	static SpockTests()
	{
		Dialogs.ShowMessageHandler = Messages.Add;
		using (var Connection = new NpgsqlConnection("Host=localhost;Database=spock;Username=spock;Password=spock"))
		{
			Connection.Open();
			new NpgsqlCommand(@"DROP TABLE IF EXISTS test_cliente, test_feriado, test_loja;
				CREATE TABLE test_cliente (id integer, nome varchar(40), nascimento date, cidade varchar(30), PRIMARY KEY (id, nome));
				CREATE TABLE test_feriado (dia date PRIMARY KEY);
				CREATE TABLE test_loja (codigo integer PRIMARY KEY, cidade varchar(30));
				CREATE INDEX ON test_loja (cidade);", Connection).ExecuteNonQuery();
		}
	}

	// the main form, made as Spock's Main makes it
	static TfrmPrincipal NewForm()
	{
		object Form = null;
		Forms.Application.CreateForm(TfrmPrincipal.MetaTfrmPrincipal.f, ref Form);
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
		Form.ListBoxTabelas.ItemIndex = ((ListBox)Form.ListBoxTabelas).Items.IndexOf(Table);
		typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form.ListBoxTabelas, new object[] { EventArgs.Empty });
		return Form;
	}

	static string Generate(string Table)
	{
		var Form = Pick(Table);
		Form.PageControl1.SelectedTab = Form.Classes;
		Form.btnGerarClasse.PerformClick();
		return Form.MemClasse.Text;
	}

	static IEnumerable<string> Lines(TStrings Strings) => Enumerable.Range(0, Strings.Count).Select(i => Strings[i]);

	static List<string> Rows(TClientDataSet DataSet, TStringField Name, TStringField Type)
	{
		var Rows = new List<string>();
		for (DataSet.First(); !DataSet.Eof; DataSet.Next())
			Rows.Add(Name.AsString + " " + Type.AsString);
		return Rows;
	}

	static int Count(string Text, string Part) => Regex.Matches(Text, Regex.Escape(Part)).Count;

	[Fact]
	public void StartMakesEveryComponentOfTheFormFileInItsParent()
	{
		var Form = NewForm();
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
		Assert.Equal(new[] { "ID INTEGER", "NOME CHARACTER VARYING" },
			Rows(Form.CDSChaves, Form.CDSChavesCOLUMN_NAME, Form.CDSChavesDATA_TYPE).OrderBy(Row => Row));
		Assert.Equal("NASCIMENTO", Form.DBGridCampos.Rows[2].Cells[0].Value);
		Assert.Equal("TEST_CLIENTE", Form.lblnometabela.Caption);
		Assert.Equal("uClassTEST_CLIENTE", Form.EdtArquivo.Text);
	}
}
