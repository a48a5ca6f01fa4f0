/*
 * Connects to an Oracle database with the name, user and password typed on the form, lists that
 * user's tables, and, for the table picked, loads its columns and its primary key columns into two
 * client datasets. From those datasets it writes the source of a Delphi unit with a data-access
 * class for the table (fields, setters, properties and Consultar, Carregar, Editar, Excluir and
 * Salvar methods) into MemClasse, which can then be saved as a .pas file. Control runs
 * Button1Click, then ListBoxTabelasClick, then btnGerarClasseClick, then btnSalvarClasseClick.
 * Generation reads only lblnometabela, CDSCampos and CDSChaves, so it reflects whatever table was
 * last clicked.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace untPrincipal
{
	[
	TUnitName("untPrincipal"),
	]
	public partial class TfrmPrincipal : TForm
	{
		/// <summary>
		/// dbExpress connection that Button1Click rebuilds from the three edit boxes each time it
		/// is pressed.
		/// </summary>
		public TSQLConnection SQLConnection1;
		public TSQLDataSet SQLDSChaves;
		public TListBox ListBoxTabelas;
		public TDataSetProvider DSPChaves;
		/// <summary>
		/// Holds one row (COLUMN_NAME, DATA_TYPE) per primary key column of the selected table; the
		/// generator uses it for every WHERE clause and its parameters.
		/// </summary>
		public TClientDataSet CDSChaves;
		public TLabel Label4;
		public TLabel Label5;
		public TLabel Label6;
		public TEdit edt_banco;
		public TEdit edt_usuario;
		public TEdit edt_senha;
		public TButton Button1;
		public TDBGrid DBGridChaves;
		public TStringField CDSChavesCOLUMN_NAME;
		public TStringField CDSChavesDATA_TYPE;
		public TDataSource dschaves;
		public TLabel Label7;
		public TLabel Label1;
		/// <summary>
		/// Upper-cased name of the selected table; the generator reads it as the table name in SQL
		/// and as the suffix of the unit and class names.
		/// </summary>
		public TLabel lblnometabela;
		public TLabel Label2;
		public TDBGrid DBGridCampos;
		public TSaveDialog SaveDialog1;
		public TPageControl PageControl1;
		public TTabSheet DataAccess;
		public TMemo MemAcessoDados;
		public TTabSheet Classes;
		public TLabel Label12;
		/// <summary>
		/// Receives the full generated unit text; btnSalvarClasseClick saves exactly what it holds.
		/// </summary>
		public TMemo MemClasse;
		public TButton btnSalvarClasse;
		public TButton btnGerarClasse;
		public TEdit EdtArquivo;
		public TSQLDataSet SQLDSCampos;
		public TDataSetProvider DSPCampos;
		/// <summary>
		/// Holds one row (COLUMN_NAME, DATA_TYPE) per column of the selected table; most of the
		/// generated code is produced by walking it from First to Eof.
		/// </summary>
		public TClientDataSet CDSCampos;
		public TDataSource dscampos;
		public TStringField CDSCamposCOLUMN_NAME;
		public TStringField CDSCamposDATA_TYPE;
		public TXPManifest XPManifest1;
		public TLabel Label3;
		
		/// <summary>
		/// Passes the owner straight to the form base class; no extra setup is done here.
		/// </summary>
		public TfrmPrincipal(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Passes the owner and creation mode straight to the form base class.
		/// </summary>
		public TfrmPrincipal(System.ComponentModel.Component AOwner, int Dummy, TCustomForm.TCreateMode CreateMode) : base(AOwner, Dummy, CreateMode)
		{
		}
		
		/// <summary>
		/// Rebuilds the connection parameters from the edit boxes, opens it and fills the table
		/// list; any exception from Open is shown as a message instead of propagating.
		/// </summary>
		public void Button1Click(System.Object Sender)
		{
			{
				var with_1 = SQLConnection1;
				// The connection is closed first so the new parameter values apply when it is
				// opened again.
				with_1.Close();
				with_1.ConnectionName = "Conexao";
				with_1.Params.set_Values("DriverName", "Oracle");
				with_1.Params.set_Values("DataBase", edt_banco.Text);
				with_1.Params.set_Values("User_Name", edt_usuario.Text);
				with_1.Params.set_Values("Password", edt_senha.Text);
				try
				{
					with_1.Open();
					if (with_1.Connected)
					{
						// The false argument leaves system tables out of the list; the list items
						// are what ListBoxTabelasClick later reads.
						with_1.GetTableNames(ListBoxTabelas.Items, false);
					}
					else
					{
						// Reached only when Open returns without raising but the connection still
						// reports not connected.
						Borland.Vcl.Units.Dialogs.ShowMessage("Não conectou!!");
					}
				}
				catch (Exception E)
				{
					Borland.Vcl.Units.Dialogs.ShowMessage(E.Message);
				}
			}
		}
		
		/// <summary>
		/// Reloads both metadata datasets for the clicked table and sets the label and file name
		/// from it. It reads Items[ItemIndex], so it expects an item to be selected.
		/// </summary>
		public void ListBoxTabelasClick(System.Object Sender)
		{
			{
				CDSChaves.Close();
				SQLDSChaves.Close();
				// Joins indexed columns to table columns and keeps only those whose index backs a
				// constraint of type 'P', so the result is the primary key columns with their
				// types; DISTINCT removes repeats.
				SQLDSChaves.CommandText = "SELECT DISTINCT USER_IND_COLUMNS.COLUMN_NAME, USER_TAB_COLUMNS.DATA_TYPE FROM USER_IND_COLUMNS INNER JOIN USER_TAB_COLUMNS ON (USER_IND_COLUMNS.COLUMN_NAME=USER_TAB_COLUMNS.COLUMN_NAME AND USER_IND_COLUMNS.TABLE_NAME=USER_TAB_COLUMNS.TABLE_NAME) INNER JOIN USER_CONSTRAINTS ON (USER_CONSTRAINTS.INDEX_NAME=USER_IND_COLUMNS.INDEX_NAME AND USER_CONSTRAINTS.CONSTRAINT_TYPE='P') WHERE UPPER(USER_TAB_COLUMNS.TABLE_NAME) = UPPER(:TABLE)";
				// Set after CommandText so it binds to the :TABLE placeholder of this text; both
				// sides are upper-cased in the SQL, so case of the list item does not matter.
				SQLDSChaves.ParamByName("TABLE").AsString = ListBoxTabelas.Items[ListBoxTabelas.ItemIndex].ToUpper();
				SQLDSChaves.Open();
				CDSChaves.Open();
				CDSCampos.Close();
				SQLDSCampos.Close();
				// Returns every column of the table with its Oracle type name, compared
				// case-insensitively like the key query.
				SQLDSCampos.CommandText = "SELECT COLUMN_NAME, DATA_TYPE FROM USER_TAB_COLUMNS WHERE UPPER(TABLE_NAME)=UPPER(:TABLE) ";
				SQLDSCampos.ParamByName("TABLE").AsString = ListBoxTabelas.Items[ListBoxTabelas.ItemIndex];
				SQLDSCampos.Open();
				CDSCampos.Open();
				lblnometabela.Caption = ListBoxTabelas.Items[ListBoxTabelas.ItemIndex].ToUpper();
				// For a list item "clientes" this gives "uClassCLIENTES", the same base name the
				// generated unit declares.
				EdtArquivo.Text = "uClass" + ListBoxTabelas.Items[ListBoxTabelas.ItemIndex].ToUpper();
			}
		}
		
		/// <summary>
		/// Builds the unit line by line in newz, walking CDSCampos and CDSChaves several times each
		/// with First then Next, and puts the result into MemClasse. Text is only assembled here;
		/// nothing is compiled or executed against the database.
		/// </summary>
		public void btnGerarClasseClick(System.Object Sender)
		{
			TStringList newz;
			// Snapshot of the label; it and lblnometabela.Caption hold the same value for the rest
			// of the method.
			string nomeTabela = lblnometabela.Caption;
			newz = new TStringList();
			// The grids are detached so they do not follow every First/Next made while walking the
			// datasets; they are reattached only when generation finishes without an exception.
			DBGridCampos.DataSource = null;
			DBGridChaves.DataSource = null;
			string aTipoDataRec = String.Empty;
			
			try
			{
				{
					// For table CLIENTES this emits "unit uClassCLIENTES;" and, below, the class
					// TuClassCLIENTES, matching the file name proposed on save.
					newz.Add("unit uClass" + lblnometabela.Caption + "; ");
					newz.Add("");
					newz.Add("interface ");
					newz.Add("");
					newz.Add("Uses ADODB, DB, SysUtils;");
					newz.Add("");
					newz.Add("Type");
					newz.Add("  TuClass" + nomeTabela + " = class ");
					newz.Add("");
					newz.Add("  private ");
					
					{
						var with_1 = CDSCampos;
						with_1.First();
						
						while (!(with_1.Eof))
						{
							// Every field is declared as String whatever its DATA_TYPE, which
							// matches the string setters and the AsString loads in Carregar.
							aTipoDataRec = "String";
							newz.Add("    F" + CDSCamposCOLUMN_NAME.AsString + ": " + aTipoDataRec + "; ");
							with_1.Next();
						}
						
					}
					
					{
						var with_2 = CDSCampos;
						with_2.First();
						
						while (!(with_2.Eof))
						{
							aTipoDataRec = "String";
							// One setter declaration per column, named SetF plus the column name,
							// referenced by the write clause of each property.
							newz.Add("    procedure SetF" + CDSCamposCOLUMN_NAME.AsString + "(const Value: " + aTipoDataRec + "); ");
							with_2.Next();
						}
						
					}
					
					newz.Add("");
					newz.Add("  public ");
					newz.Add("    {Propriedades da classe}");
					
					{
						var with_3 = CDSCampos;
						with_3.First();
						
						while (!(with_3.Eof))
						{
							aTipoDataRec = "String";
							// Each property P<column> reads the field F<column> directly and
							// writes through SetF<column>.
							newz.Add("    property P" + CDSCamposCOLUMN_NAME.AsString + ": " + aTipoDataRec + " read F" + CDSCamposCOLUMN_NAME.AsString + 
							         " write SetF" + CDSCamposCOLUMN_NAME.AsString + "; ");
							with_3.Next();
						}
						
					}
					
					newz.Add("");
					newz.Add("    {Métodos da classe}");
					newz.Add("    function Salvar: Boolean;");
					newz.Add("    function Editar: Boolean;");
					newz.Add("    function Excluir: Boolean;");
					newz.Add("    function Consultar(Condicao: string): TDataSource;");
					newz.Add("    function Carregar: Boolean;");
					newz.Add("");
					newz.Add("end;");
					newz.Add("");
					newz.Add("implementation");
					newz.Add("");
					newz.Add("uses uClassConexao;");
					newz.Add("");
					newz.Add("function TuClass" + nomeTabela + ".Consultar(Condicao: string): TDataSource;");
					newz.Add("var");
					newz.Add("  Qry: TADOQuery;");
					newz.Add("  ds: TDataSource;");
					newz.Add("begin");
					newz.Add("  try");
					newz.Add("    Qry := TADOQuery.Create(nil); ");
					newz.Add("    ds := TDataSource.Create(nil); ");
					newz.Add("    if Condicao <> '' then ");
					newz.Add("      Condicao := ' where ('+Condicao+')'; ");
					newz.Add("    with Qry do");
					newz.Add("    begin");
					newz.Add("      Connection := TuClassConexao.ObtemConexao;");
					newz.Add("      Close;");
					// The generated query text is a chain of Pascal string literals, one per line,
					// each ending with '+ so the next line continues it.
					newz.Add("      SQL.Text := 'SELECT '+");
					
					{
						var with_4 = CDSCampos;
						with_4.First();
						int i;
						
						// With more than one column, all but the last are emitted with a trailing
						// comma and the last without. For columns A, B, C: stop is 1, the loop
						// runs for i = 0 and 1 emitting "A, " and "B, ", leaving the cursor on C.
						if (with_4.RecordCount > 1)
						{
							
							{
								var stop = with_4.RecordCount - 2;
								i = 0;
								
								if (i <= stop) 
								do
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
									         ", '+ ");
									with_4.Next();
								} while (! (i++ == stop));
							}
							
							// The cursor now rests on the last record, written without a comma so
							// the column list ends cleanly before FROM.
							newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
							         " '+ ");
						}
						else 
							if (with_4.RecordCount == 1)
							{
								// With exactly one column there is no separator at all; with zero
								// rows no column line is emitted.
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
								         " '+ ");
							}
						
					}
					
					// Condicao is appended after the table name, so the optional where clause
					// built at the top of the generated Consultar lands after FROM.
					newz.Add("                  'FROM " + lblnometabela.Caption + 
					         " '+Condicao;");
					newz.Add("      Open;");
					newz.Add("    end;");
					newz.Add("    ds.DataSet := Qry;");
					// The generated method returns a data source over the still-open query.
					newz.Add("    Result := ds;");
					newz.Add("  except on E: Exception do");
					newz.Add("    raise Exception.Create('Que feio, você não pode fazer isso! '+e.Message);");
					newz.Add("  end;");
					newz.Add("end;");
					newz.Add("");
					newz.Add("function TuClass" + nomeTabela + ".Carregar: Boolean;");
					newz.Add("var");
					newz.Add("  Qry: TADOQuery;");
					newz.Add("begin");
					newz.Add("  Result := False;");
					newz.Add("  try");
					newz.Add("    Qry := TADOQuery.Create(nil);");
					newz.Add("    try");
					newz.Add("      with Qry do");
					newz.Add("      begin");
					newz.Add("        Connection := TuClassConexao.ObtemConexao;");
					newz.Add("        Close;");
					newz.Add("        SQL.Text := 'SELECT '+");
					
					{
						var with_5 = CDSCampos;
						with_5.First();
						int i_1;
						
						if (with_5.RecordCount > 1)
						{
							
							{
								var stop_1 = with_5.RecordCount - 2;
								i_1 = 0;
								
								if (i_1 <= stop_1) 
								do
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
									         ", '+ ");
									with_5.Next();
								} while (! (i_1++ == stop_1));
							}
							
							newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
							         " '+ ");
						}
						else 
							if (with_5.RecordCount == 1)
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
								         " '+ ");
							}
						
					}
					
					newz.Add("                  'FROM " + lblnometabela.Caption + 
					         " '+");
					// The key conditions that follow are joined with AND; for keys ID and SEQ this
					// emits "T.ID = :pID AND " then "T.SEQ = :pSEQ'" followed by a semicolon that
					// closes the statement. A table with no primary key rows gets no condition
					// after WHERE.
					newz.Add("                  'WHERE '+");
					
					{
						var with_6 = CDSChaves;
						with_6.First();
						int i_2;
						
						if (with_6.RecordCount > 1)
						{
							
							{
								var stop_2 = with_6.RecordCount - 2;
								i_2 = 0;
								
								if (i_2 <= stop_2) 
								do
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
									         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
									         " AND '+ ");
									with_6.Next();
								} while (! (i_2++ == stop_2));
							}
							
							newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
							         " = :p" + CDSChavesCOLUMN_NAME.AsString + "'; ");
						}
						else 
							if (with_6.RecordCount == 1)
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
								         " = :p" + CDSChavesCOLUMN_NAME.AsString + "'; ");
							}
						
					}
					
					{
						var with_7 = CDSChaves;
						with_7.First();
						
						while (!(with_7.Eof))
						{
							// Each key placeholder :p<column> is bound from the matching private
							// field F<column>, so Carregar expects the key fields to be filled
							// first.
							newz.Add("        Parameters.ParamByName('p" + CDSChavesCOLUMN_NAME.AsString + "').Value := F" + 
							         CDSChavesCOLUMN_NAME.AsString + ";");
							with_7.Next();
						}
						
					}
					
					newz.Add("        Open;");
					newz.Add("        if not IsEmpty then");
					newz.Add("        begin");
					
					{
						var with_8 = CDSCampos;
						with_8.First();
						
						while (!(with_8.Eof))
						{
							// Each column is copied into its property by field name as a string,
							// which goes through the setter into the F field.
							newz.Add("          P" + CDSCamposCOLUMN_NAME.AsString + ":= FieldByName('" + 
							         CDSCamposCOLUMN_NAME.AsString + "').AsString; ");
							with_8.Next();
						}
						
					}
					
					newz.Add("          Result := True;");
					newz.Add("        end;");
					newz.Add("      end;");
					newz.Add("    finally");
					newz.Add("      Qry.Free;");
					newz.Add("    end;");
					newz.Add("  except on E: Exception do");
					newz.Add("    begin");
					newz.Add("      Result := False;");
					newz.Add("      raise Exception.Create('Que feio, você não pode fazer isso! '+e.Message);");
					newz.Add("    end;");
					newz.Add("  end;");
					newz.Add("end;");
					newz.Add("");
					newz.Add("function TuClass" + nomeTabela + ".Editar: Boolean;");
					newz.Add("var");
					newz.Add("  Qry: TADOQuery;    //Variável que executará o comando SQL (Ojeto da classe TADOQuery, utilizada para conexão)");
					newz.Add("begin");
					newz.Add("  try");
					newz.Add("    Qry := TADOQuery.Create(nil);");
					newz.Add("    try");
					newz.Add("      with Qry do");
					newz.Add("      begin");
					newz.Add("        Connection := TuClassConexao.ObtemConexao; ");
					newz.Add("        Close;");
					// The UPDATE sets every column of the table, key columns included, and
					// restricts the rows by the primary key below.
					newz.Add("        SQL.Text := 'UPDATE " + lblnometabela.Caption + 
					         " SET '+");
					
					{
						var with_9 = CDSCampos;
						with_9.First();
						int i_3;
						
						if (with_9.RecordCount > 1)
						{
							
							{
								var stop_3 = with_9.RecordCount - 2;
								i_3 = 0;
								
								if (i_3 <= stop_3) 
								do
								{
									// Only an exact "DATE" type name maps to TDate; such columns
									// get the placeholder wrapped in TO_DATE with a fixed format.
									// Doubled quotes are escaped quotes inside the generated
									// Pascal literal.
									aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSCamposDATA_TYPE.AsString);
									// converte o tipo oracle para o tipo ADO
									
									if ((aTipoDataRec) == "TDate")
									{
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
										         " = TO_DATE(:p" + CDSCamposCOLUMN_NAME.AsString + 
										         ",''DD/MM/RR''), '+ ");
									}
									else
									{
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
										         " = :p" + CDSCamposCOLUMN_NAME.AsString + 
										         ", '+ ");
									}
									
									with_9.Next();
								} while (! (i_3++ == stop_3));
							}
							
							// The last SET column repeats the same type choice but ends the
							// literal without a comma before the WHERE line.
							aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSCamposDATA_TYPE.AsString);
							// converte o tipo oracle para o tipo ADO
							
							if ((aTipoDataRec) == "TDate")
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
								         " = TO_DATE(:p" + CDSCamposCOLUMN_NAME.AsString + 
								         ",''DD/MM/RR'') '+ ");
							}
							else
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
								         " = :p" + CDSCamposCOLUMN_NAME.AsString + 
								         " '+ ");
							}
						}
						else 
							if (with_9.RecordCount == 1)
							{
								aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSCamposDATA_TYPE.AsString);
								// converte o tipo oracle para o tipo ADO
								
								if ((aTipoDataRec) == "TDate")
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
									         " = TO_DATE(:p" + CDSCamposCOLUMN_NAME.AsString + 
									         ",''DD/MM/RR'') '+ ");
								}
								else
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
									         " = :p" + CDSCamposCOLUMN_NAME.AsString + 
									         " '+ ");
								}
							}
						
					}
					
					// Key conditions for the UPDATE follow the same AND-joining and date wrapping
					// as the SET list, with the last one closing the statement.
					newz.Add("                    'WHERE '+");
					
					{
						var with_10 = CDSChaves;
						with_10.First();
						int i_4;
						
						if (with_10.RecordCount > 1)
						{
							
							{
								var stop_4 = with_10.RecordCount - 2;
								i_4 = 0;
								
								if (i_4 <= stop_4) 
								do
								{
									aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSChavesDATA_TYPE.AsString);
									// converte o tipo oracle para o tipo ADO
									
									if ((aTipoDataRec) == "TDate")
									{
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
										         " = TO_DATE(:p" + CDSChavesCOLUMN_NAME.AsString + 
										         ",''DD/MM/RR'') AND '+ ");
									}
									else
									{
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
										         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
										         " AND '+ ");
									}
									
									with_10.Next();
								} while (! (i_4++ == stop_4));
							}
							
							// Last key condition: no trailing AND, and the literal ends with a
							// semicolon in the generated code.
							aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSChavesDATA_TYPE.AsString);
							// converte o tipo oracle para o tipo ADO
							
							if ((aTipoDataRec) == "TDate")
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
								         " = TO_DATE(:p" + CDSChavesCOLUMN_NAME.AsString + 
								         ",''DD/MM/RR'') '; ");
							}
							else
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
								         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
								         " '; ");
							}
						}
						else 
							if (with_10.RecordCount == 1)
							{
								aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSChavesDATA_TYPE.AsString);
								// converte o tipo oracle para o tipo ADO
								
								if ((aTipoDataRec) == "TDate")
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
									         " = TO_DATE(:p" + CDSChavesCOLUMN_NAME.AsString + 
									         ",''DD/MM/RR'') '; ");
								}
								else
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
									         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
									         " '; ");
								}
							}
						
					}
					
					{
						var with_11 = CDSCampos;
						with_11.First();
						
						while (!(with_11.Eof))
						{
							// A parameter is bound for every column; because key columns are also
							// table columns, this covers the placeholders in both SET and WHERE.
							newz.Add("        Parameters.ParamByName('p" + CDSCamposCOLUMN_NAME.AsString + "').Value := F" + 
							         CDSCamposCOLUMN_NAME.AsString + ";");
							with_11.Next();
						}
						
					}
					
					newz.Add("        ExecSQL;");
					newz.Add("        Result := True;");
					newz.Add("      end;");
					newz.Add("    finally");
					newz.Add("      Qry.Free;  //Liberando da memória");
					newz.Add("    end;");
					newz.Add("  except on E: Exception do");
					newz.Add("    begin");
					newz.Add("      Result := False;");
					newz.Add("      raise exception.Create('Ops! Ocorreu um erro: '+e.Message);  //Cria uma excessão caso haja algum erro.");
					newz.Add("    end;");
					newz.Add("  end;");
					newz.Add("end;");
					newz.Add("");
					newz.Add("function TuClass" + nomeTabela + ".Excluir: Boolean;");
					newz.Add("var");
					newz.Add("  Qry: TADOQuery;    //Variável que executará o comando SQL (Ojeto da classe TADOQuery, utilizada para conexão)");
					newz.Add("begin");
					newz.Add("  try");
					newz.Add("    Qry := TADOQuery.Create(nil);");
					newz.Add("    try");
					newz.Add("      with Qry do");
					newz.Add("      begin");
					newz.Add("        Connection := TuClassConexao.ObtemConexao; ");
					newz.Add("        Close;");
					// DELETE restricts rows only by the primary key conditions emitted below.
					newz.Add("        SQL.Text := 'DELETE from " + lblnometabela.Caption + " '+");
					newz.Add("                    'WHERE '+");
					
					{
						var with_12 = CDSChaves;
						with_12.First();
						int i_5;
						
						if (with_12.RecordCount > 1)
						{
							
							{
								var stop_5 = with_12.RecordCount - 2;
								i_5 = 0;
								
								if (i_5 <= stop_5) 
								do
								{
									aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSChavesDATA_TYPE.AsString);
									// converte o tipo oracle para o tipo ADO
									
									if ((aTipoDataRec) == "TDate")
									{
										newz.Add("                    '" + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
										         " = TO_DATE(:p" + CDSChavesCOLUMN_NAME.AsString + 
										         ",''DD/MM/RR'') AND '+ ");
									}
									else
									{
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
										         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
										         " AND '+ ");
									}
									
									with_12.Next();
								} while (! (i_5++ == stop_5));
							}
							
							aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSChavesDATA_TYPE.AsString);
							// converte o tipo oracle para o tipo ADO
							
							if ((aTipoDataRec) == "TDate")
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
								         " = TO_DATE(:p" + CDSChavesCOLUMN_NAME.AsString + 
								         ",''DD/MM/RR'') '; ");
							}
							else
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
								         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
								         " '; ");
							}
						}
						else 
							if (with_12.RecordCount == 1)
							{
								aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSChavesDATA_TYPE.AsString);
								// converte o tipo oracle para o tipo ADO
								
								if ((aTipoDataRec) == "TDate")
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
									         " = TO_DATE(:p" + CDSChavesCOLUMN_NAME.AsString + 
									         ",''DD/MM/RR'') '; ");
								}
								else
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSChavesCOLUMN_NAME.AsString + 
									         " = :p" + CDSChavesCOLUMN_NAME.AsString + 
									         " '; ");
								}
							}
						
					}
					
					{
						var with_13 = CDSChaves;
						with_13.First();
						
						while (!(with_13.Eof))
						{
							// Only key parameters are bound for DELETE, since no other
							// placeholders appear in its statement.
							newz.Add("        Parameters.ParamByName('p" + CDSChavesCOLUMN_NAME.AsString + "').Value := F" + 
							         CDSChavesCOLUMN_NAME.AsString + ";");
							with_13.Next();
						}
						
					}
					
					newz.Add("        ExecSQL;");
					newz.Add("        Result := True;");
					newz.Add("      end;");
					newz.Add("    finally");
					newz.Add("      Qry.Free;  //Liberando da memória");
					newz.Add("    end;");
					newz.Add("  except on E: Exception do");
					newz.Add("    begin");
					newz.Add("      Result := False;");
					newz.Add("      raise exception.Create('Ops! Ocorreu um erro: '+e.Message);  //Cria uma excessão caso haja algum erro.");
					newz.Add("    end;");
					newz.Add("  end;");
					newz.Add("end;");
					newz.Add("");
					newz.Add("function TuClass" + nomeTabela + ".Salvar: Boolean;");
					newz.Add("var");
					newz.Add("  Qry: TADOQuery;    //Variável que executará o comando SQL (Ojeto da classe TADOQuery, utilizada para conexão)");
					newz.Add("begin");
					newz.Add("  try");
					newz.Add("    Qry := TADOQuery.Create(nil);");
					newz.Add("    try");
					newz.Add("      with Qry do");
					newz.Add("      begin");
					newz.Add("        Connection := TuClassConexao.ObtemConexao; ");
					newz.Add("        Close;");
					// INSERT lists every column, then a matching VALUES list in the same order, so
					// placeholder i lines up with column i.
					newz.Add("        SQL.Text := 'INSERT INTO " + lblnometabela.Caption + 
					         " ('+");
					
					{
						var with_14 = CDSCampos;
						with_14.First();
						int i_6;
						
						if (with_14.RecordCount > 1)
						{
							
							{
								var stop_6 = with_14.RecordCount - 2;
								i_6 = 0;
								
								if (i_6 <= stop_6) 
								do
								{
									// diferenciar se a variavel deve ser convertida para data
									if ((aTipoDataRec) == "TDate")
									{
										// Both branches emit the same qualified column name; the
										// date handling applies only to the VALUES placeholders
										// further down.
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
										         ", '+ ");
									}
									else
									{
										newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
										         ", '+ ");
									}
									
									with_14.Next();
								} while (! (i_6++ == stop_6));
							}
							
							if ((aTipoDataRec) == "TDate")
							{
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
								         "'+ ");
							}
							else
							{
								// diferenciar se a variavel deve ser convertida para data
								newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
								         "'+ ");
							}
							
						}
						else 
							if (with_14.RecordCount == 1)
							{
								// diferenciar se a variavel deve ser convertida para data
								if ((aTipoDataRec) == "TDate")
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
									         "'+ ");
								}
								else
								{
									newz.Add("                  '  " + lblnometabela.Caption + "." + CDSCamposCOLUMN_NAME.AsString + 
									         "'+ ");
								}
							}
						
					}
					
					// Closes the column list and opens the VALUES list within the same string
					// chain.
					newz.Add("                  ') VALUES ('+");
					
					{
						var with_15 = CDSCampos;
						with_15.First();
						int i_7;
						
						if (with_15.RecordCount > 1)
						{
							
							{
								var stop_7 = with_15.RecordCount - 2;
								i_7 = 0;
								
								if (i_7 <= stop_7) 
								do
								{
									aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSCamposDATA_TYPE.AsString);
									// converte o tipo oracle para o tipo ADO
									
									if ((aTipoDataRec) == "TDate")
									{
										// Each value placeholder picks its own type from the row
										// being visited, so DATE columns get TO_DATE and others a
										// plain :p<column>.
										newz.Add("                  '  TO_DATE(:p" + CDSCamposCOLUMN_NAME.AsString + 
										         ",''DD/MM/RR''), '+ ");
									}
									else
									{
										newz.Add("                  '  :p" + CDSCamposCOLUMN_NAME.AsString + 
										         ", '+ ");
									}
									
									with_15.Next();
								} while (! (i_7++ == stop_7));
							}
							
							aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSCamposDATA_TYPE.AsString);
							// converte o tipo oracle para o tipo ADO
							
							if ((aTipoDataRec) == "TDate")
							{
								// The last placeholder also carries the closing parenthesis of
								// VALUES and ends the statement.
								newz.Add("                  '  TO_DATE(:p" + CDSCamposCOLUMN_NAME.AsString + 
								         ",''DD/MM/RR'')) '; ");
							}
							else
							{
								newz.Add("                  '  :p" + CDSCamposCOLUMN_NAME.AsString + 
								         ")'; ");
							}
						}
						else 
							if (with_15.RecordCount == 1)
							{
								// diferenciar se a variavel deve ser convertida para data
								aTipoDataRec = ConvertTipoBancoParaTipoDelphi(CDSCamposDATA_TYPE.AsString);
								// converte o tipo oracle para o tipo ADO
								
								if ((aTipoDataRec) == "TDate")
								{
									newz.Add("                  '  TO_DATE(:p" + CDSCamposCOLUMN_NAME.AsString + 
									         ",''DD/MM/RR'')) '; ");
								}
								else
								{
									newz.Add("                  '  :p" + CDSCamposCOLUMN_NAME.AsString + 
									         ")';   ");
								}
							}
						
					}
					
					{
						var with_16 = CDSCampos;
						with_16.First();
						newz.Add("        // passa parametros");
						
						while (!(with_16.Eof))
						{
							// A parameter is bound for every column, one per placeholder in the
							// VALUES list.
							newz.Add("        Parameters.ParamByName('p" + CDSCamposCOLUMN_NAME.AsString + "').Value := F" + 
							         CDSCamposCOLUMN_NAME.AsString + ";");
							with_16.Next();
						}
						
					}
					
					newz.Add("        ExecSQL;  // Executa SQL ");
					newz.Add("        Result := True; // Se não houve erros retorna true");
					newz.Add("      end;");
					newz.Add("    finally");
					newz.Add("      Qry.Free;  //Liberando da memória");
					newz.Add("    end;");
					newz.Add("  except on E: Exception do");
					newz.Add("    begin");
					newz.Add("      Result := False;");
					newz.Add("      raise exception.Create('Ops! Ocorreu um erro: '+e.Message);  //Cria uma excessão caso haja algum erro.");
					newz.Add("    end;");
					newz.Add("  end;");
					newz.Add("end;");
					newz.Add("");
					
					{
						var with_17 = CDSCampos;
						with_17.First();
						
						while (!(with_17.Eof))
						{
							// One setter body per column; each only assigns Value to its F field.
							newz.Add("procedure TuClass" + nomeTabela + ".SetF" + CDSCamposCOLUMN_NAME.AsString + "(const Value: string);");
							newz.Add("begin");
							newz.Add("  F" + CDSCamposCOLUMN_NAME.AsString + " := Value;");
							newz.Add("end; ");
							with_17.Next();
						}
						
					}
					
					newz.Add("");
					newz.Add("end;");
					// The finished text replaces MemClasse's contents; the grids are then pointed
					// back at their data sources.
					MemClasse.Text = newz.Text;
					DBGridCampos.DataSource = dscampos;
					DBGridChaves.DataSource = dschaves;
			    }
			}
			finally
			{
				// newz is freed in finally, so it is released even when generation raises.
				newz.Free();
			}
		}
		
		/// <summary>
		/// Suggests uClass&lt;table&gt;.pas as the file name and writes MemClasse's text to the
		/// chosen path only when the dialog is confirmed.
		/// </summary>
		public void btnSalvarClasseClick(System.Object Sender)
		{
			TStringList arquivo;
			arquivo = new TStringList();
			
			try
			{
				SaveDialog1.FileName = "uClass" + lblnometabela.Caption + ".pas";
				arquivo.Text = MemClasse.Text;
				if (SaveDialog1.Execute())
					arquivo.SaveToFile(SaveDialog1.FileName);
			}
			finally
			{
				// The string list is freed whether or not the dialog was confirmed or the save
				// raised.
				arquivo.Free();
			}
		}
		
		/// <summary>
		/// Maps an Oracle type name to the type tag the generator checks: an exact, case-sensitive
		/// "DATE" gives "TDate" and anything else, including an empty string, gives "String". Only
		/// the "TDate" result changes the generated SQL.
		/// </summary>
		internal string ConvertTipoBancoParaTipoDelphi(string TipoBanco)
		{
			// retorno
			string ConvertTipoBancoParaTipoDelphi = default;
			
			if ((TipoBanco) == "DATE")
			{
				ConvertTipoBancoParaTipoDelphi = "TDate";
			}
			else
			{
				ConvertTipoBancoParaTipoDelphi = "String";
			}
			return ConvertTipoBancoParaTipoDelphi;
		}
		
	}
	
}
