namespace Borland.Vcl.Units {
    
    
    internal sealed class Windows {
        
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
