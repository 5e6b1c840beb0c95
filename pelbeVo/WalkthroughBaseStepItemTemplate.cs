/*
 * Describes one page of a walkthrough carousel. It offers bindable texts, colours and a background
 * image for a step's XAML to fill, and three data-free events that a step's animations can start
 * on. The events are raised only through the internal On methods, which WalkthroughBasePage calls.
 * ItemInitialized fires when the step is added as a child, ItemAppearing when it becomes the
 * current page, and ItemDisappearing when another page replaces it.
 */
using System;
using Xamarin.Forms;

namespace pelbeVo
{
    /// <summary>
    /// A step of a walkthrough: what it shows, and the events its animations start on.
    /// </summary>
    public class WalkthroughBaseStepItemTemplate : ContentPage
    {
        /// <summary>
        /// The string and image properties have no default and start null. The two colour
        /// properties start at Color.Default.
        /// </summary>
        public static readonly BindableProperty HeaderProperty = BindableProperty.Create(nameof(Header), typeof(string), typeof(WalkthroughBaseStepItemTemplate));
        public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(WalkthroughBaseStepItemTemplate));
        public static readonly BindableProperty IconTextProperty = BindableProperty.Create(nameof(IconText), typeof(string), typeof(WalkthroughBaseStepItemTemplate));
        public static readonly BindableProperty IconColorProperty = BindableProperty.Create(nameof(IconColor), typeof(Color), typeof(WalkthroughBaseStepItemTemplate), Color.Default);
        public static readonly BindableProperty ButtonTextProperty = BindableProperty.Create(nameof(ButtonText), typeof(string), typeof(WalkthroughBaseStepItemTemplate));
        public static readonly BindableProperty ButtonBackgroundColorProperty = BindableProperty.Create(nameof(ButtonBackgroundColor), typeof(Color), typeof(WalkthroughBaseStepItemTemplate), Color.Default);
        public static readonly BindableProperty StepBackgroundImageProperty = BindableProperty.Create(nameof(StepBackgroundImage), typeof(ImageSource), typeof(WalkthroughBaseStepItemTemplate));

        /// <summary>
        /// ItemInitialized is raised from the carousel's OnChildAdded. A handler attached after the
        /// step was added misses it unless the step is added again.
        /// </summary>
        public event EventHandler ItemInitialized;
        public event EventHandler ItemAppearing;
        public event EventHandler ItemDisappearing;

        public string Header { get => (string)GetValue(HeaderProperty); set => SetValue(HeaderProperty, value); }
        public string Text { get => (string)GetValue(TextProperty); set => SetValue(TextProperty, value); }
        public string IconText { get => (string)GetValue(IconTextProperty); set => SetValue(IconTextProperty, value); }
        public Color IconColor { get => (Color)GetValue(IconColorProperty); set => SetValue(IconColorProperty, value); }
        public string ButtonText { get => (string)GetValue(ButtonTextProperty); set => SetValue(ButtonTextProperty, value); }
        public Color ButtonBackgroundColor { get => (Color)GetValue(ButtonBackgroundColorProperty); set => SetValue(ButtonBackgroundColorProperty, value); }
        public ImageSource StepBackgroundImage { get => (ImageSource)GetValue(StepBackgroundImageProperty); set => SetValue(StepBackgroundImageProperty, value); }

        /// <summary>
        /// With no subscriber, the null-conditional Invoke does nothing.
        /// </summary>
        internal void OnItemInitialized() => ItemInitialized?.Invoke(this, EventArgs.Empty);

        /// <summary>
        /// The carousel raises ItemDisappearing on the step that was shown before ItemAppearing on
        /// the new one, so a step can stop its animation before the next starts.
        /// </summary>
        internal void OnItemAppearing() => ItemAppearing?.Invoke(this, EventArgs.Empty);

        internal void OnItemDisappearing() => ItemDisappearing?.Invoke(this, EventArgs.Empty);
    }
}
