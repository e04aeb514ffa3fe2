namespace IPSxDesigner {
    using RenvaVel;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    
    
    /// <summary>
    /// DocumentFields
    /// </summary>
    public partial class DocumentFields : System.Windows.Markup.IComponentConnector {
        
        internal RenvaVel.ExpressionControl Naming;
        
        internal RenvaVel.ExpressionControl Condition;
        
        internal System.Windows.Controls.CheckBox ctlDeleteFirstPage;
        
        internal IPSxDesigner.FieldDescriptorCollectionControl Fields;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/IPSxDesigner;component/documentfields.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Designer\DocumentFields.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        internal System.Delegate _CreateDelegate(System.Type delegateType, string handler) {
            return System.Delegate.CreateDelegate(delegateType, this, handler);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Naming = ((RenvaVel.ExpressionControl)(target));
            return;
            case 2:
            this.Condition = ((RenvaVel.ExpressionControl)(target));
            return;
            case 3:
            this.ctlDeleteFirstPage = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 4:
            this.Fields = ((IPSxDesigner.FieldDescriptorCollectionControl)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
