namespace untPrincipal {
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    [TUnitNameAttribute("untPrincipal")]
    public partial class TfrmPrincipal : TForm {
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTfrmPrincipal : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3 {
            
            public static MetaTfrmPrincipal f;
            
            public MetaTfrmPrincipal() {
                FInstanceTypeHandle = typeof(TfrmPrincipal).TypeHandle;
                FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
            }
            
            static MetaTfrmPrincipal() {
                f = new MetaTfrmPrincipal();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmPrincipal).TypeHandle);
            }
            
            public override object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner) {
                TfrmPrincipal ret = new TfrmPrincipal(AOwner);
                return ret;
            }
            
            public override object __n031d950c2947446590b0e203(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(default(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 CreateMode) {
                TfrmPrincipal ret = new TfrmPrincipal(AOwner, Dummy, CreateMode);
                return ret;
            }
        }
    }
}
