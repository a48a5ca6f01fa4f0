// Stand-in for Borland's VCL for .NET: the units Spock uses, its Application object and ShowMessage.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Borland.Delphi
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class TUnitNameAttribute : Attribute
	{
		public TUnitNameAttribute(string UnitName) { }
	}
}

namespace Borland.Delphi.Units
{
	public sealed class System { }
}

namespace Borland.Vcl.Units
{
	public sealed class Types { }
	public sealed class SysUtils { }
	public sealed class Classes { }
	public sealed class Variants { }
	public sealed class Messages { }
	public sealed class Graphics { }
	public sealed class Controls { }
	public sealed class DBXpress { }
	public sealed class FMTBcd { }
	public sealed class DBClient { }
	public sealed class Provider { }
	public sealed class StdCtrls { }
	public sealed class Db { }
	public sealed class SqlExpr { }
	public sealed class Grids { }
	public sealed class DBGrids { }
	public sealed class ComCtrls { }
	public sealed class ToolWin { }

	public sealed class Forms
	{
		public static TApplication Application = new TApplication();
	}

	public sealed class Dialogs
	{
		// the one way a message reaches the screen; a test may replace it
		public static Action<string> ShowMessageHandler = Msg => MessageBox.Show(Msg);

		public static void ShowMessage(string Msg) => ShowMessageHandler(Msg);
	}
}

namespace Borland.Vcl
{
	public class TApplication : Component
	{
		public Form MainForm;
		public bool MainFormOnTaskBar { get; set; }

		public void Initialize() { }

		public void CreateForm(TForm.MetaTForm InstanceClass, ref object Reference)
		{
			Reference = InstanceClass.Create(this);
			if (MainForm == null)
				MainForm = (Form)Reference;
		}

		public void Run() => Application.Run(MainForm);
	}
}
