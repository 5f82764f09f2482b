namespace UAM_WPF {
    /// <summary>
    /// OnBoardingPage
    /// </summary>
    public partial class OnBoardingPage : UAM_WPF.Helpers.NavigationContent, System.Windows.Markup.IComponentConnector {

        internal System.Windows.Controls.Image ClientLogo;

        internal MahApps.Metro.Controls.TransitioningContentControl TransitionControl;

        internal System.Windows.Controls.Button PrevButton;

        internal System.Windows.Controls.Button NextButton;

        internal System.Windows.Controls.Button StartBtn;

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
            System.Uri resourceLocater = new System.Uri("/UAM_WPF;component/onboardingpage.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\OnBoardingPage.xaml"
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
            this.ClientLogo = ((System.Windows.Controls.Image)(target));
            return;
            case 2:
            this.TransitionControl = ((MahApps.Metro.Controls.TransitioningContentControl)(target));
            
            #line 71 "..\..\OnBoardingPage.xaml"
            this.TransitionControl.PreviewMouseWheel += new System.Windows.Input.MouseWheelEventHandler(this.TransitionControl_PreviewMouseWheel);
            
            #line default
            #line hidden
            return;
            case 3:
            this.PrevButton = ((System.Windows.Controls.Button)(target));
            
            #line 145 "..\..\OnBoardingPage.xaml"
            this.PrevButton.Click += new System.Windows.RoutedEventHandler(this.PrevButton_Click);
            
            #line default
            #line hidden
            return;
            case 4:
            this.NextButton = ((System.Windows.Controls.Button)(target));
            
            #line 148 "..\..\OnBoardingPage.xaml"
            this.NextButton.Click += new System.Windows.RoutedEventHandler(this.NextButton_Click);
            
            #line default
            #line hidden
            return;
            case 5:
            this.StartBtn = ((System.Windows.Controls.Button)(target));
            
            #line 217 "..\..\OnBoardingPage.xaml"
            this.StartBtn.Click += new System.Windows.RoutedEventHandler(this.NavigateToSignInButton_Click);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
    }
}
