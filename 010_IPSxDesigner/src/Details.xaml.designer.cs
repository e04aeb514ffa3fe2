namespace IPSxDesigner {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using RenvaVel;
    
    
    /// <summary>
    /// Details
    /// </summary>
    public partial class Details : System.Windows.Markup.IComponentConnector {
        
        internal System.Windows.Controls.Grid Object;
        
        internal System.Windows.Controls.TextBlock Selection;
        
        internal System.Windows.Controls.Border Thumbnail;
        
        internal System.Windows.Controls.Image ctlImage;
        
        internal System.Windows.Media.RotateTransform ImageRotate;
        
        internal System.Windows.Controls.Grid Properties;
        
        internal System.Windows.Controls.TextBlock Name0;
        
        internal System.Windows.Controls.TextBlock Name1;
        
        internal System.Windows.Controls.Button ResetExportFlag;
        
        internal System.Windows.Controls.TextBlock txtStatus;
        
        internal System.Windows.Controls.TextBlock txtActivity;
        
        internal System.Windows.Documents.Run _ctlActivityStatusLine;
        
        internal System.Windows.Controls.TextBlock txtConfidence;
        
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
            System.Uri resourceLocater = new System.Uri("/IPSxDesigner;component/details.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Designer\Details.xaml"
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
            this.Object = ((System.Windows.Controls.Grid)(target));
            return;
            case 2:
            this.Selection = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.Thumbnail = ((System.Windows.Controls.Border)(target));
            return;
            case 4:
            this.ctlImage = ((System.Windows.Controls.Image)(target));
            
            #line 56 "..\..\Designer\Details.xaml"
            this.ctlImage.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(this.OnClickImage);
            
            #line default
            #line hidden
            return;
            case 5:
            this.ImageRotate = ((System.Windows.Media.RotateTransform)(target));
            return;
            case 6:
            this.Properties = ((System.Windows.Controls.Grid)(target));
            return;
            case 7:
            this.Name0 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 8:
            this.Name1 = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 9:
            this.ResetExportFlag = ((System.Windows.Controls.Button)(target));
            return;
            case 10:
            this.txtStatus = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 11:
            this.txtActivity = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 12:
            this._ctlActivityStatusLine = ((System.Windows.Documents.Run)(target));
            return;
            case 13:
            this.txtConfidence = ((System.Windows.Controls.TextBlock)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}
