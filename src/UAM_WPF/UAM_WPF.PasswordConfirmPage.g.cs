namespace UAM_WPF {
    /// <summary>
    /// PasswordConfirmPage
    /// </summary>
    public partial class PasswordConfirmPage : UAM_WPF.Helpers.NavigationContent, System.Windows.Markup.IComponentConnector {

        internal System.Windows.Controls.ScrollViewer PageScroll;

        internal UAM_WPF.Controls.PasswordBoxHeader PasswordBox;

        internal System.Windows.Controls.Button SignInButton;

        internal System.Windows.Documents.Hyperlink NavigateToForgotPassButton;

        internal System.Windows.Controls.TextBlock SupportButton;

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
            System.Uri resourceLocater = new System.Uri("/UAM_WPF;component/passwordconfirmpage.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\PasswordConfirmPage.xaml"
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
            this.PageScroll = ((System.Windows.Controls.ScrollViewer)(target));
            
            #line 87 "..\..\PasswordConfirmPage.xaml"
            this.PageScroll.PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.PageScroll_PreviewMouseWheel);
            
            #line default
            #line hidden
            return;
            case 2:
            
            #line 90 "..\..\PasswordConfirmPage.xaml"
            ((System.Windows.Controls.Grid)(target)).PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.Grid_PreviewKeyDown);
            
            #line default
            #line hidden
            return;
            case 3:
            this.PasswordBox = ((UAM_WPF.Controls.PasswordBoxHeader)(target));
            return;
            case 4:
            this.SignInButton = ((System.Windows.Controls.Button)(target));
            
            #line 202 "..\..\PasswordConfirmPage.xaml"
            this.SignInButton.Click += new System.Windows.RoutedEventHandler(this.SignInButton_Click);
            
            #line default
            #line hidden
            return;
            case 5:
            this.NavigateToForgotPassButton = ((System.Windows.Documents.Hyperlink)(target));
            
            #line 217 "..\..\PasswordConfirmPage.xaml"
            this.NavigateToForgotPassButton.Click += new System.Windows.RoutedEventHandler(this.NavigateToForgotPassButton_Click);
            
            #line default
            #line hidden
            return;
            case 6:
            this.SupportButton = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 7:
            
            #line 445 "..\..\PasswordConfirmPage.xaml"
            ((System.Windows.Documents.Hyperlink)(target)).Click += new System.Windows.RoutedEventHandler(this.Hyperlink_Click);
            
            #line default
            #line hidden
            return;
            case 8:
            
            #line 455 "..\..\PasswordConfirmPage.xaml"
            ((System.Windows.Controls.Button)(target)).Click += new System.Windows.RoutedEventHandler(this.Back_To_Login_Button);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
