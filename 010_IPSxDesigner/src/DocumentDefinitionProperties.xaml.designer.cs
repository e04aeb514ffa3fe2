namespace IPSxDesigner {
    using RenvaVel;
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    
    
    /// <summary>
    /// DocumentDefinitionProperties
    /// </summary>
    public partial class DocumentDefinitionProperties : System.Windows.Markup.IComponentConnector {
        
        internal RenvaVel.NameControl txtName;
        
        internal System.Windows.Controls.Button btnVariables;
        
        internal System.Windows.Controls.Primitives.Popup popVariables;
        
        internal System.Windows.Controls.TextBox txtDescription;
        
        internal RenvaVel.ExpressionControl Naming;
        
        internal RenvaVel.ExpressionControl Condition;
        
        internal RenvaVel.NumericUpDown ctlCounter;
        
        internal System.Windows.Controls.CheckBox ctlResetCounter;
        
        internal System.Windows.Controls.CheckBox ctlDeleteFirstPage;
        
        internal System.Windows.Controls.CheckBox ctlDefaultDocumentType;
        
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
            System.Uri resourceLocater = new System.Uri("/IPSxDesigner;component/documentdefinitionproperties.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Designer\DocumentDefinitionProperties.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.txtName = ((RenvaVel.NameControl)(target));
            return;
            case 2:
            this.btnVariables = ((System.Windows.Controls.Button)(target));
            
            #line 6 "..\..\Designer\DocumentDefinitionProperties.xaml"
            this.btnVariables.PreviewMouseUp += new System.Windows.Input.MouseButtonEventHandler(this.OnHideVariables);
            
            #line default
            #line hidden
            
            #line 6 "..\..\Designer\DocumentDefinitionProperties.xaml"
            this.btnVariables.PreviewMouseDown += new System.Windows.Input.MouseButtonEventHandler(this.OnShowVariables);
            
            #line default
            #line hidden
            return;
            case 3:
            this.popVariables = ((System.Windows.Controls.Primitives.Popup)(target));
            return;
            case 4:
            this.txtDescription = ((System.Windows.Controls.TextBox)(target));
            return;
            case 5:
            this.Naming = ((RenvaVel.ExpressionControl)(target));
            return;
            case 6:
            this.Condition = ((RenvaVel.ExpressionControl)(target));
            return;
            case 7:
            this.ctlCounter = ((RenvaVel.NumericUpDown)(target));
            return;
            case 8:
            this.ctlResetCounter = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 9:
            this.ctlDeleteFirstPage = ((System.Windows.Controls.CheckBox)(target));
            return;
            case 10:
            this.ctlDefaultDocumentType = ((System.Windows.Controls.CheckBox)(target));
            
            #line 92 "..\..\Designer\DocumentDefinitionProperties.xaml"
            this.ctlDefaultDocumentType.Click += new System.Windows.RoutedEventHandler(this.chxIsDefault_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
