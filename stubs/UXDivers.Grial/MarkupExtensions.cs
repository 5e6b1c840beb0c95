// Stand-in for UXDivers.Grial (the UI kit is not served): Translate, OnOrientation* and OnLayoutDirection* markup extensions.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace UXDivers.Grial
{
    public enum LayoutDirection
    {
        LeftToRight,
        RightToLeft
    }

    // The source of every Translate binding: reads the app's strings (the resx class instance
    // kept in Application.Current.Resources["DefaultStringResources"]) for the current UI culture.
    public sealed class Translator : INotifyPropertyChanged
    {
        public static Translator Current { get; } = new Translator();

        public event PropertyChangedEventHandler PropertyChanged;

        public string this[string key]
        {
            get
            {
                object resources = null;
                Application.Current?.Resources.TryGetValue("DefaultStringResources", out resources);
                var manager = resources?.GetType().GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)?.GetValue(null) as ResourceManager;
                return manager?.GetString(key, CultureInfo.CurrentUICulture) ?? key;
            }
        }

        // Call after the culture changes: every Translate binding reads its string again.
        public void Refresh()
        {
            // Forms re-reads every indexer binding on "Item" (it ignores "Item[]").
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Item"));
        }
    }

    public enum TranslateExtensionMode
    {
        Binding
    }

    [ContentProperty(nameof(Key))]
    public class TranslateExtension : IMarkupExtension<Binding>
    {
        public string Key { get; set; }
        // Binding is the only mode: the extension always gives a binding to the Translator.
        public TranslateExtensionMode Mode { get; set; }
        public IValueConverter Converter { get; set; }

        public Binding ProvideValue(IServiceProvider serviceProvider)
        {
            return new Binding($"[{Key}]", BindingMode.OneWay, Converter, source: Translator.Current);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }

    // Landscape when the application's main page is wider than tall; portrait otherwise,
    // including while nothing has been laid out.
    internal sealed class OrientationState : INotifyPropertyChanged
    {
        internal static readonly OrientationState Current = new OrientationState();
        private Application application;
        private Page page;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsLandscape
        {
            get
            {
                if (Application.Current != application)
                {
                    if (application != null)
                        application.PropertyChanged -= OnApplicationChanged;
                    application = Application.Current;
                    if (application != null)
                        application.PropertyChanged += OnApplicationChanged;
                }
                if (application?.MainPage != page)
                {
                    if (page != null)
                        page.SizeChanged -= OnSizeChanged;
                    page = application.MainPage;
                    if (page != null)
                        page.SizeChanged += OnSizeChanged;
                }
                return page != null && page.Width > page.Height;
            }
        }

        private void OnApplicationChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Application.MainPage))
                OnSizeChanged(sender, e);
        }

        private void OnSizeChanged(object sender, EventArgs e)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(IsLandscape)));
        }
    }

    internal sealed class FuncConverter : IValueConverter
    {
        private readonly Func<object, object> convert;

        internal FuncConverter(Func<object, object> convert)
        {
            this.convert = convert;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => convert(value);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    // Gives a binding whose value follows the orientation: the value set for the current
    // orientation and idiom, else for the orientation, else Default, else the target property's default.
    public abstract class OnOrientation<T> : IMarkupExtension<Binding>
    {
        private readonly Dictionary<string, T> values = new Dictionary<string, T>();

        public T Default { set => Set(value); }
        public T Portrait { set => Set(value); }
        public T Landscape { set => Set(value); }
        public T PortraitPhone { set => Set(value); }
        public T LandscapePhone { set => Set(value); }
        public T PortraitTablet { set => Set(value); }
        public T LandscapeTablet { set => Set(value); }
        public T PortraitDesktop { set => Set(value); }
        public T LandscapeDesktop { set => Set(value); }

        private void Set(T value, [CallerMemberName] string name = null) => values[name] = value;

        public Binding ProvideValue(IServiceProvider serviceProvider)
        {
            var target = serviceProvider?.GetService(typeof(IProvideValueTarget)) as IProvideValueTarget;
            object fallback = target?.TargetProperty is BindableProperty property ? property.DefaultValue : default(T);
            return new Binding(nameof(OrientationState.IsLandscape), BindingMode.OneWay, new FuncConverter(landscape => Pick((bool)landscape, fallback)), source: OrientationState.Current);
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);

        private object Pick(bool landscape, object fallback)
        {
            string orientation = landscape ? "Landscape" : "Portrait";
            string idiom = Device.Idiom == TargetIdiom.Tablet ? "Tablet" : Device.Idiom == TargetIdiom.Desktop ? "Desktop" : "Phone";
            return values.TryGetValue(orientation + idiom, out var value) || values.TryGetValue(orientation, out value) || values.TryGetValue(nameof(Default), out value)
                ? value : fallback;
        }
    }

    public class OnOrientationDouble : OnOrientation<double>
    {
    }

    public class OnOrientationInt : OnOrientation<int>
    {
    }

    public class OnOrientationBool : OnOrientation<bool>
    {
    }

    public class OnOrientationString : OnOrientation<string>
    {
    }

    public class OnOrientationThickness : OnOrientation<Thickness>
    {
    }

    public class OnOrientationLayoutOptions : OnOrientation<LayoutOptions>
    {
    }

    public class OnLayoutDirectionDouble : IMarkupExtension<double>
    {
        public double Ltr { get; set; }
        public double Rtl { get; set; }

        public double ProvideValue(IServiceProvider serviceProvider)
        {
            return CultureInfo.CurrentUICulture.TextInfo.IsRightToLeft ? Rtl : Ltr;
        }

        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider) => ProvideValue(serviceProvider);
    }
}
