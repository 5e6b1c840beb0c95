/*
 * A Xamarin.Forms resource dictionary that fills itself from its paired XAML markup when
 * constructed.
 */
using System.Resources;
using System.Runtime.CompilerServices;

namespace pelbeVo
{
    using global::System;
    using global::System.Collections.Generic;
    using global::UXDivers.Grial;
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;


    public partial class HazeTheme : global::Xamarin.Forms.ResourceDictionary
    {
        
        public HazeTheme ()
        {
            // Loads the resources declared in the XAML; without this call they are not added.
            InitializeComponent ();
        }
    }
}
