/*
 * Sets up process start-up: static constructors make the classes they depend on initialize in a
 * fixed order, and Main starts the application, creates the main form through its metaclass and
 * enters the message loop. Each unit class's static constructor calls RunClassConstructor on the
 * classes it depends on and then its own InitUnit, so touching any one of them initializes its
 * dependencies first.
 */
namespace Borland.Vcl.Units {
    
    
    internal sealed class Windows {
        
        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once, so a class requested
        /// by several others is still initialized only once.
        /// </summary>
        static Windows() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            Borland.Vcl.Units.Windows.InitUnit();
        }
        
        internal static void InitUnit() {
        }
    }

    internal sealed class XPMan {
        
        static XPMan() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            Borland.Vcl.Units.XPMan.InitUnit();
        }
        
        internal static void InitUnit() {
        }
    }
}

namespace Spock.Units {
    
    
    public sealed class Spock {
        
        /// <summary>
        /// Running untPrincipal's class constructor here pulls in the whole chain of classes the
        /// main form needs before Main starts.
        /// </summary>
        static Spock() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(untPrincipal.Units.untPrincipal).TypeHandle);
        }
        
        [System.STAThreadAttribute()]
        public static void Main() {
            Borland.Vcl.Units.Forms.Application.Initialize();
            Borland.Vcl.Units.Forms.Application.MainFormOnTaskBar = true;
            // CreateForm takes the form variable by ref as object, so the field is copied into an
            // object local and whatever CreateForm leaves there is written back; the as cast
            // stores null if that value is not a TfrmPrincipal.
            object Reference = untPrincipal.Units.untPrincipal.frmPrincipal;
            Borland.Vcl.Units.Forms.Application.CreateForm(untPrincipal.TfrmPrincipal.MetaTfrmPrincipal.Instance, ref Reference);
            untPrincipal.Units.untPrincipal.frmPrincipal = Reference as untPrincipal.TfrmPrincipal;
            Borland.Vcl.Units.Forms.Application.Run();
        }
    }
}
