/*
 * Shows a web page in a full-size WebView, with a shaded overlay grid and activity indicator
 * stacked above it in an AbsoluteLayout. The constructor builds the controls, then reads the
 * current culture's layout direction and points the WebView at one of two addresses. SwapDirection
 * repeats that choice so the page can reload after the culture changes.
 */
namespace pelbeVo {
    using System;
    using System.Reflection;
    using System.CodeDom.Compiler;
    using UXDivers.Grial;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    [XamlCompilationAttribute(XamlCompilationOptions.Compile)]
    [XamlFilePathAttribute("Views\\QuickLinks\\LanronoSteelSitePage.xaml")]
    public class LanronoSteelSitePage : global::Xamarin.Forms.ContentPage {

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.WebView WebView;

        /// <summary>
        /// Covers the whole page above the WebView. Its IsVisible is bound to
        /// syncIndicator.IsVisible, so showing the indicator also shows this shim.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.Grid syncIndicatorGrid;

        /// <summary>
        /// Starts hidden and not running, so the overlay is hidden too until code shows the
        /// indicator.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private global::Xamarin.Forms.ActivityIndicator syncIndicator;

        public LanronoSteelSitePage()
        {
            // Must run before WebView is used, because this call is what assigns the field; until
            // then it is null.
            this.InitializeComponent();

            var currentCulture = CultureSettings.CultureService.CurrentCulture;
            var currentLayoutDirection = CultureSettings.LayoutDirectionService.ReadCultureLayoutDirection(currentCulture);

            // Kept for any direction that neither case matches, for example MatchParent.
            var url = "https://www.corporate-site.example/";

            switch (currentLayoutDirection)
            {
                case LayoutDirection.LeftToRight:
                    url = "https://www.corporate-site.example/";
                    break;

                // Only right-to-left cultures get the address with the extra path segment.
                case LayoutDirection.RightToLeft:
                    url = "https://www.corporate-site.example/ar";
                    break;
            }

            WebView.Source = url;

        }

        /// <summary>
        /// Call after changing CultureSettings so the WebView reloads with the address for the new
        /// direction.
        /// </summary>
        public void SwapDirection()
        {
            var currentCulture = CultureSettings.CultureService.CurrentCulture;
            var currentLayoutDirection = CultureSettings.LayoutDirectionService.ReadCultureLayoutDirection(currentCulture);

            var url = "https://www.corporate-site.example/";

            switch (currentLayoutDirection)
            {
                case LayoutDirection.LeftToRight:
                    url = "https://www.corporate-site.example/";
                    break;

                case LayoutDirection.RightToLeft:
                    url = "https://www.corporate-site.example/ar";
                    break;
            }
            WebView.Source = url;

        }
        
        /// <summary>
        /// Loads the XAML at run time when a resource loader or XAML file provider can supply it;
        /// otherwise builds the same control tree directly in code.
        /// </summary>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void InitializeComponent() {
            if (global::Xamarin.Forms.Internals.ResourceLoader.IsEnabled) {
                var resourceLoader = new global::Xamarin.Forms.Internals.ResourceLoader.ResourceLoadingQuery { AssemblyName = typeof(LanronoSteelSitePage).GetTypeInfo().Assembly.GetName(), ResourcePath = "Views/QuickLinks/LanronoSteelSitePage.xaml", Instance = this };

                if (global::Xamarin.Forms.Internals.ResourceLoader.CanProvideContentFor(resourceLoader)) {
                    this.__InitComponentRuntime();
                    return;
                }
            }

            if (global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider != null && global::Xamarin.Forms.Xaml.Internals.XamlLoader.XamlFileProvider (GetType ()) != null) {
                this.__InitComponentRuntime ();
                return;
            }
            var translateExtension1 = new global::UXDivers.Grial.TranslateExtension(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (translateExtension1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 6, 14);
            var dynamicResourceExtension1 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (dynamicResourceExtension1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 7, 14);
            var webView = new global::Xamarin.Forms.WebView(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (webView, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 15, 18);
            var stackLayout1 = new global::Xamarin.Forms.StackLayout(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (stackLayout1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 10, 10);
            var referenceExtension1 = new global::Xamarin.Forms.Xaml.ReferenceExtension(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (referenceExtension1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 21, 15);
            var bindingExtension1 = new global::Xamarin.Forms.Xaml.BindingExtension(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (bindingExtension1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 21, 15);
            var dynamicResourceExtension2 = new global::Xamarin.Forms.Xaml.DynamicResourceExtension(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (dynamicResourceExtension2, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 22, 15);
            var activityIndicator1 = new global::Xamarin.Forms.ActivityIndicator(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (activityIndicator1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 27, 14);
            var syncIndicatorGrid1 = new global::Xamarin.Forms.Grid(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (syncIndicatorGrid1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 20, 10);
            var absoluteLayout1 = new global::Xamarin.Forms.AbsoluteLayout(); global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (absoluteLayout1, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 9, 6);
            var __parentPage = this; global::Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo (__parentPage, new global::System.Uri("Views\\QuickLinks\\LanronoSteelSitePage.xaml"+";assembly=pelbeVo", global::System.UriKind.RelativeOrAbsolute), 2, 2);
            global::Xamarin.Forms.Internals.INameScope __ns = global::Xamarin.Forms.Internals.NameScope.GetNameScope (this) ?? new global::Xamarin.Forms.Internals.NameScope ();
            global::Xamarin.Forms.Internals.NameScope.SetNameScope (this, __ns);
            __ns.RegisterName ("WebView", webView);
            if (webView.StyleId == null)
                webView.StyleId = "WebView";
            __ns.RegisterName ("syncIndicatorGrid", syncIndicatorGrid1);
            if (syncIndicatorGrid1.StyleId == null)
                syncIndicatorGrid1.StyleId = "syncIndicatorGrid";
            __ns.RegisterName ("syncIndicator", activityIndicator1);
            if (activityIndicator1.StyleId == null)
                activityIndicator1.StyleId = "syncIndicator";
            this.WebView = webView;
            this.syncIndicatorGrid = syncIndicatorGrid1;
            this.syncIndicator = activityIndicator1;
            translateExtension1.Key = "PageTitleLanronoSteelSite";
            var _translateExtension1_ValueTarget = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object[] {
                this
            }, global::Xamarin.Forms.Page.TitleProperty, __ns);
            var _translateExtension1_Namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
            _translateExtension1_Namespaces.Add ("", "http://xamarin.com/schemas/2014/forms");
            _translateExtension1_Namespaces.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            _translateExtension1_Namespaces.Add ("local", "clr-namespace:pelbeVo");
            _translateExtension1_Namespaces.Add ("grial", "clr-namespace:UXDivers.Grial;assembly=UXDivers.Grial");
            var _translateExtension1_ServiceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
            _translateExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IProvideValueTarget), _translateExtension1_ValueTarget);
            _translateExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IReferenceProvider), _translateExtension1_ValueTarget);
            _translateExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (_translateExtension1_Namespaces, typeof (global::pelbeVo.LanronoSteelSitePage).GetTypeInfo().Assembly));
            _translateExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo(6,14)));
            var _translateExtension1_BindingContext = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Binding>)translateExtension1).ProvideValue (_translateExtension1_ServiceProvider);
            this.SetBinding (global::Xamarin.Forms.Page.TitleProperty, _translateExtension1_BindingContext);
            dynamicResourceExtension1.Key = "MainWrapperBackgroundColor";
            var _dynamicResourceExtension1_ValueTarget = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object[] {
                this
            }, global::Xamarin.Forms.VisualElement.BackgroundColorProperty, __ns);
            var _dynamicResourceExtension1_Namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
            _dynamicResourceExtension1_Namespaces.Add ("", "http://xamarin.com/schemas/2014/forms");
            _dynamicResourceExtension1_Namespaces.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            _dynamicResourceExtension1_Namespaces.Add ("local", "clr-namespace:pelbeVo");
            _dynamicResourceExtension1_Namespaces.Add ("grial", "clr-namespace:UXDivers.Grial;assembly=UXDivers.Grial");
            var _dynamicResourceExtension1_ServiceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
            _dynamicResourceExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IProvideValueTarget), _dynamicResourceExtension1_ValueTarget);
            _dynamicResourceExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IReferenceProvider), _dynamicResourceExtension1_ValueTarget);
            _dynamicResourceExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (_dynamicResourceExtension1_Namespaces, typeof (global::pelbeVo.LanronoSteelSitePage).GetTypeInfo().Assembly));
            _dynamicResourceExtension1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo(7,14)));
            var _dynamicResourceExtension1_DynamicResource = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)dynamicResourceExtension1).ProvideValue (_dynamicResourceExtension1_ServiceProvider);
            ((global::Xamarin.Forms.Internals.IDynamicResourceHandler)this).SetDynamicResource (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, _dynamicResourceExtension1_DynamicResource.Key);
            stackLayout1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            stackLayout1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            stackLayout1.SetValue (global::Xamarin.Forms.AbsoluteLayout.LayoutBoundsProperty, new global::Xamarin.Forms.Rectangle (0.0, 0.0, 1.0, 1.0));
            stackLayout1.SetValue (global::Xamarin.Forms.AbsoluteLayout.LayoutFlagsProperty, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
            stackLayout1.SetValue (global::Xamarin.Forms.Layout.PaddingProperty, new global::Xamarin.Forms.Thickness (0.0));
            webView.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            webView.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            stackLayout1.Children.Add (webView);
            absoluteLayout1.Children.Add (stackLayout1);
            referenceExtension1.Name = "syncIndicator";
            var _reference1_ValueTarget = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object[] { bindingExtension1, syncIndicatorGrid1, absoluteLayout1, this }, typeof(global::Xamarin.Forms.Xaml.BindingExtension).GetRuntimeProperty("Source"), __ns);
            var _reference1_Namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
            _reference1_Namespaces.Add ("", "http://xamarin.com/schemas/2014/forms");
            _reference1_Namespaces.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            _reference1_Namespaces.Add ("local", "clr-namespace:pelbeVo");
            _reference1_Namespaces.Add ("grial", "clr-namespace:UXDivers.Grial;assembly=UXDivers.Grial");
            var _reference1_ServiceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
            _reference1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IProvideValueTarget), _reference1_ValueTarget);
            _reference1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IReferenceProvider), _reference1_ValueTarget);
            _reference1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (_reference1_Namespaces, typeof (global::pelbeVo.LanronoSteelSitePage).GetTypeInfo().Assembly));
            _reference1_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo(21,15)));
            var _reference1_Source = ((global::Xamarin.Forms.Xaml.IMarkupExtension)referenceExtension1).ProvideValue (_reference1_ServiceProvider);
            bindingExtension1.Source = _reference1_Source;
            bindingExtension1.Path = "IsVisible";
            var _bindingExtension1_BindingBase = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension1).ProvideValue (null);
            syncIndicatorGrid1.SetBinding (global::Xamarin.Forms.VisualElement.IsVisibleProperty, _bindingExtension1_BindingBase);
            dynamicResourceExtension2.Key = "DialogsShimBackgroundColor";
            var _dynamicResourceExtension2_ValueTarget = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider (new object[] {
                syncIndicatorGrid1,
                absoluteLayout1,
                this
            }, global::Xamarin.Forms.VisualElement.BackgroundColorProperty, __ns);
            var _dynamicResourceExtension2_Namespaces = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver ();
            _dynamicResourceExtension2_Namespaces.Add ("", "http://xamarin.com/schemas/2014/forms");
            _dynamicResourceExtension2_Namespaces.Add ("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            _dynamicResourceExtension2_Namespaces.Add ("local", "clr-namespace:pelbeVo");
            _dynamicResourceExtension2_Namespaces.Add ("grial", "clr-namespace:UXDivers.Grial;assembly=UXDivers.Grial");
            var _dynamicResourceExtension2_ServiceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider ();
            _dynamicResourceExtension2_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IProvideValueTarget), _dynamicResourceExtension2_ValueTarget);
            _dynamicResourceExtension2_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IReferenceProvider), _dynamicResourceExtension2_ValueTarget);
            _dynamicResourceExtension2_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver (_dynamicResourceExtension2_Namespaces, typeof (global::pelbeVo.LanronoSteelSitePage).GetTypeInfo().Assembly));
            _dynamicResourceExtension2_ServiceProvider.Add (typeof (global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider (new global::Xamarin.Forms.Xaml.XmlLineInfo(22,15)));
            var _dynamicResourceExtension2_DynamicResource = ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.Internals.DynamicResource>)dynamicResourceExtension2).ProvideValue (_dynamicResourceExtension2_ServiceProvider);
            ((global::Xamarin.Forms.Internals.IDynamicResourceHandler)syncIndicatorGrid1).SetDynamicResource (global::Xamarin.Forms.VisualElement.BackgroundColorProperty, _dynamicResourceExtension2_DynamicResource.Key);
            syncIndicatorGrid1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            syncIndicatorGrid1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.FillAndExpand);
            syncIndicatorGrid1.SetValue (global::Xamarin.Forms.AbsoluteLayout.LayoutBoundsProperty, new global::Xamarin.Forms.Rectangle (0.0, 0.0, 1.0, 1.0));
            syncIndicatorGrid1.SetValue (global::Xamarin.Forms.AbsoluteLayout.LayoutFlagsProperty, global::Xamarin.Forms.AbsoluteLayoutFlags.All);
            activityIndicator1.SetValue (global::Xamarin.Forms.View.HorizontalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            activityIndicator1.SetValue (global::Xamarin.Forms.View.VerticalOptionsProperty, global::Xamarin.Forms.LayoutOptions.Center);
            activityIndicator1.SetValue (global::Xamarin.Forms.ActivityIndicator.IsRunningProperty, false);
            activityIndicator1.SetValue (global::Xamarin.Forms.VisualElement.IsVisibleProperty, new global::Xamarin.Forms.VisualElement.VisibilityConverter().ConvertFromInvariantString ("False"));
            syncIndicatorGrid1.Children.Add (activityIndicator1);
            absoluteLayout1.Children.Add (syncIndicatorGrid1);
            __parentPage.SetValue (global::Xamarin.Forms.ContentPage.ContentProperty, absoluteLayout1);
        }
        
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Xamarin.Forms.Build.Tasks.XamlG", "2.0.0.0")]
        private void __InitComponentRuntime() {
            // The field lookups below depend on the x:Name values in the XAML; a missing name
            // leaves its field null.
            global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(LanronoSteelSitePage));
            this.WebView = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.WebView>(this, "WebView");
            this.syncIndicatorGrid = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.Grid>(this, "syncIndicatorGrid");
            this.syncIndicator = global::Xamarin.Forms.NameScopeExtensions.FindByName<global::Xamarin.Forms.ActivityIndicator>(this, "syncIndicator");
        }
    }
}
