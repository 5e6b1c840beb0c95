/*
 * Builds a movie detail page whose list item templates are created in code, with the movie passed
 * in as the binding context. Tags show each item through a converter looked up by key. The info
 * rows use labels whose font size comes from an orientation-aware value. The translated colon text
 * and the orientation font size are markup extensions called by hand through a small service
 * provider that names the target label and property. Their resulting bindings are then set on that
 * label.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using UXDivers.Grial;

namespace pelbeVo
{
    public partial class MovieDetailPage : ContentPage
    {
        public MovieDetailPage(FlowMovieData movie)
        {
            InitializeComponent();
            tags.ItemTemplate = CreateTagTemplate();
            infoTitles.ItemTemplate = CreateValueLabelTemplate();
            colons.ItemTemplate = CreateColonLabelTemplate();
            infoValues.ItemTemplate = CreateValueLabelTemplate();
            BindingContext = movie;
        }

        private DataTemplate CreateTagTemplate()
        {
            return new DataTemplate(() =>
            {
                var tag = new Tag();
                // If FindConverter returns null, the binding runs with no converter and the tag
                // shows the item text unchanged.
                tag.SetBinding(Tag.TextProperty, new Binding(".", converter: FindConverter("ToUpperConverter")));
                return tag;
            });
        }

        private DataTemplate CreateValueLabelTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center
                };
                label.SetBinding(Label.TextProperty, new Binding("."));
                ApplyOrientationFontSize(label);
                return label;
            });
        }

        private DataTemplate CreateColonLabelTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label
                {
                    VerticalOptions = LayoutOptions.Center,
                    Margin = new Thickness(0, 0, 6, 0)
                };
                // ProvideValue is given the label and its Text property as its target, and the
                // binding it returns supplies the text stored under "StringColon".
                var translate = new TranslateExtension { Key = "StringColon" };
                var textBinding = ((IMarkupExtension<Binding>)translate).ProvideValue(new TargetServiceProvider(label, Label.TextProperty));
                label.SetBinding(Label.TextProperty, textBinding);
                ApplyOrientationFontSize(label);
                return label;
            });
        }

        private static void ApplyOrientationFontSize(Label label)
        {
            // Phones get 14 and tablets 18 in both orientations, and Default 10 covers any other
            // case.
            var fontSize = new OnOrientationDouble
            {
                Default = 10,
                PortraitPhone = 14,
                LandscapePhone = 14,
                PortraitTablet = 18,
                LandscapeTablet = 18
            };
            var binding = ((IMarkupExtension<Binding>)fontSize).ProvideValue(new TargetServiceProvider(label, Label.FontSizeProperty));
            label.SetBinding(Label.FontSizeProperty, binding);
        }

        /// <summary>
        /// Searches the page resources first, then the application resources. A missing key, or a
        /// value that is not an IValueConverter, gives null.
        /// </summary>
        private IValueConverter FindConverter(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value as IValueConverter;
            return null;
        }

        private sealed class TargetServiceProvider : IServiceProvider, IProvideValueTarget
        {
            public TargetServiceProvider(object targetObject, object targetProperty)
            {
                TargetObject = targetObject;
                TargetProperty = targetProperty;
            }

            public object TargetObject { get; }

            public object TargetProperty { get; }

            public object GetService(Type serviceType)
            {
                // Only IProvideValueTarget is offered, so any other service request gets null.
                return serviceType == typeof(IProvideValueTarget) ? this : null;
            }
        }
    }
}
