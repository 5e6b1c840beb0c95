/*
 * Builds, in code, the view trees that several data templates of the product detail page produce:
 * two stacked button layers, a plain colour swatch and a ringed colour swatch. Each
 * LoadDataTemplate shown here creates fresh controls on every call. It gives its root its own
 * NameScope, so names stay local to one template instance. It binds colours to the item's Color
 * property, or button text to translation keys. Button styles are resolved through FindStyle,
 * which searches parentValues before the application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using System.Net.Http;
using Newtonsoft.Json;
using Xamanimation;

namespace pelbeVo
{
    public partial class ProductDetailPage : ContentPage
    {
        private sealed partial class SeeMoreTemplateLoader
        {
            internal object LoadDataTemplate()
            {
                Grid grid2 = new Grid();
                Grid uncheckedGrid = new Grid();
                Grid checkedGrid = new Grid();

                // The scope is set on grid2, so the names Unchecked and Checked can be resolved
                // from the root of this template instance. StyleId is filled only when nothing has
                // set it already.
                INameScope nameScope = new NameScope();
                NameScope.SetNameScope(grid2, nameScope);
                nameScope.RegisterName("Unchecked", uncheckedGrid);
                if (uncheckedGrid.StyleId == null)
                {
                    uncheckedGrid.StyleId = "Unchecked";
                }
                nameScope.RegisterName("Checked", checkedGrid);
                if (checkedGrid.StyleId == null)
                {
                    checkedGrid.StyleId = "Checked";
                }

                uncheckedGrid.BackgroundColor = Color.Transparent;
                // InputTransparent lets taps pass through the button to the elements around it, so
                // the button acts only as a label. Both layers use the same centred, 210-wide
                // outline style.
                Xamarin.Forms.Button seeMoreButton = new Xamarin.Forms.Button
                {
                    InputTransparent = true,
                    Padding = new Thickness(30d, 0d),
                    WidthRequest = 210d,
                    HorizontalOptions = LayoutOptions.Center,
                    Style = FindStyle("OutlineButtonStyle")
                };
                IMarkupExtension<Binding> seeMoreText = new UXDivers.Grial.TranslateExtension
                {
                    Key = "SeeMoreComments"
                };
                // The Binding produced for the key, with no service provider passed, drives the
                // button text.
                seeMoreButton.SetBinding(Xamarin.Forms.Button.TextProperty, seeMoreText.ProvideValue(null));
                uncheckedGrid.Children.Add(seeMoreButton);
                grid2.Children.Add(uncheckedGrid);

                checkedGrid.BackgroundColor = Color.Transparent;
                Xamarin.Forms.Button seeLessButton = new Xamarin.Forms.Button
                {
                    InputTransparent = true,
                    Padding = new Thickness(30d, 0d),
                    WidthRequest = 210d,
                    HorizontalOptions = LayoutOptions.Center,
                    Style = FindStyle("OutlineButtonStyle")
                };
                IMarkupExtension<Binding> seeLessText = new UXDivers.Grial.TranslateExtension
                {
                    Key = "SeeLessComments"
                };
                seeLessButton.SetBinding(Xamarin.Forms.Button.TextProperty, seeLessText.ProvideValue(null));
                checkedGrid.Children.Add(seeLessButton);
                // Neither grid sets a row or column, so both sit in cell 0,0. checkedGrid is added
                // later and is drawn above uncheckedGrid.
                grid2.Children.Add(checkedGrid);

                return grid2;
            }

            /// <summary>
            /// Returns the first style stored under the key in the order of parentValues, checking
            /// only VisualElements that have Resources. If none has the key, it indexes
            /// Application.Current.Resources, which throws KeyNotFoundException if the key is
            /// missing there too. A value that is not a Style fails the cast.
            /// </summary>
            private Style FindStyle(string key)
            {
                if (this.parentValues != null)
                {
                    foreach (object parent in this.parentValues)
                    {
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                        {
                            return (Style)value;
                        }
                    }
                }
                return (Style)Application.Current.Resources[key];
            }
        }

        private sealed class ColorItemTemplateLoader
        {
            internal object[] parentValues;

            internal ProductDetailPage root;

            public ColorItemTemplateLoader()
            {
            }

            internal object LoadDataTemplate()
            {
                // A CornerRadius of 16 is half of the 32 width and height, so the frame renders as
                // a circle.
                Frame frame = new Frame
                {
                    Padding = new Thickness(0d),
                    CornerRadius = 16f,
                    WidthRequest = 32d,
                    HeightRequest = 32d,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    HasShadow = false
                };
                NameScope.SetNameScope(frame, new NameScope());
                // Background and outline both bind to the item's Color, so the swatch is a solid
                // disc in one colour.
                frame.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Color"));
                frame.SetBinding(Frame.OutlineColorProperty, new Binding("Color"));
                return frame;
            }
        }


        private sealed class SelectedColorItemTemplateLoader
        {
            internal object[] parentValues;

            internal ProductDetailPage root;

            public SelectedColorItemTemplateLoader()
            {
            }

            internal object LoadDataTemplate()
            {
                // The padding of 6 around the 20-wide inner disc makes the ring 6 + 20 + 6 = 32,
                // the same size as the plain swatch.
                Frame frame = new Frame
                {
                    Padding = new Thickness(6d),
                    VerticalOptions = LayoutOptions.Center,
                    CornerRadius = 16f,
                    HasShadow = false
                };
                NameScope.SetNameScope(frame, new NameScope());
                frame.SetBinding(Frame.OutlineColorProperty, new Binding("Color"));
                // TranslucidWhite is a dynamic resource, so the ring's fill follows any later
                // replacement of that resource. Its outline takes the item colour.
                frame.SetDynamicResource(VisualElement.BackgroundColorProperty, "TranslucidWhite");
                Frame frame2 = new Frame
                {
                    Padding = new Thickness(0d),
                    WidthRequest = 20d,
                    HeightRequest = 20d,
                    VerticalOptions = LayoutOptions.Center,
                    HorizontalOptions = LayoutOptions.Center,
                    CornerRadius = 10f,
                    HasShadow = false
                };
                frame2.SetBinding(Frame.OutlineColorProperty, new Binding("Color"));
                frame2.SetBinding(VisualElement.BackgroundColorProperty, new Binding("Color"));
                // The inner disc's radius of 10 is half of its 20 size, which makes it a circle
                // centred in the ring.
                frame.Content = frame2;
                return frame;
            }
        }

        private sealed partial class HeartTemplateLoader
        {
            internal object[] parentValues;

            internal ProductDetailPage root;

            public HeartTemplateLoader()
            {
            }
        }
    }
}
