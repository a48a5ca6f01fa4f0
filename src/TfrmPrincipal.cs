/*
 * Supplies the metaclass for the main form type. A single MetaTfrmPrincipal object is linked to
 * TForm's metaclass as its parent. Main hands this object to CreateForm, and its Create and
 * CreateNew build TfrmPrincipal instances.
 */
namespace untPrincipal {
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    [TUnitNameAttribute("untPrincipal")]
    public partial class TfrmPrincipal : TForm {
        
        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class MetaTfrmPrincipal : Borland.Vcl.TForm.MetaTForm {
            
            public static new MetaTfrmPrincipal Instance;
            
            public MetaTfrmPrincipal() {
                FInstanceTypeHandle = typeof(TfrmPrincipal).TypeHandle;
                FClassParent = Borland.Vcl.TForm.MetaTForm.Instance;
            }
            
            static MetaTfrmPrincipal() {
                // Instance is set before TfrmPrincipal's static constructor runs, so code there
                // that reads MetaTfrmPrincipal.Instance gets this object rather than null.
                Instance = new MetaTfrmPrincipal();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmPrincipal).TypeHandle);
            }
            
            public override object Create(System.ComponentModel.Component AOwner) {
                return new TfrmPrincipal(AOwner);
            }
            
            /// <summary>
            /// Dummy and CreateMode are passed through unchanged. When omitted they take 0 and the
            /// default TCreateMode.
            /// </summary>
            public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValueAttribute(0)] int Dummy, [System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.DefaultParameterValueAttribute(default(Borland.Vcl.TCustomForm.TCreateMode))] Borland.Vcl.TCustomForm.TCreateMode CreateMode) {
                return new TfrmPrincipal(AOwner, Dummy, CreateMode);
            }
        }
    }
}
