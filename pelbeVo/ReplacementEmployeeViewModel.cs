/*
 * Holds the employee list given to the constructor and exposes a filtered copy for display, which
 * is rebuilt each time FilterName changes. LoadData copies the full list into
 * FilterReplacementEmployee, and FilterNames either restores that full copy for a blank filter or
 * collects the matches on Value and ValueAr.
 */
using System;
using System.Windows.Input;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using pelbeVo;
using Xamarin.Forms;

namespace pelbeVo
{
    public class ReplacementEmployeeViewModel : ObservableObject
    {
        private bool _isBusy;
        private string _filterName;
        /// <summary>
        /// Full list as passed in; it is only read here, never changed.
        /// </summary>
        private List<Values> _replacementEmployee;
        /// <summary>
        /// Bound collection shown to the user; each filter replaces it with a new instance instead
        /// of clearing it.
        /// </summary>
        private ObservableCollection<Values> _filterReplacementEmployee;

        public ICommand OnGetReplacementCommand { get; private set; }

        INavigation _navigation { get; set; }
        public ReplacementEmployeeViewModel(INavigation navigation, List<Values> ReplacmentList) : base(true)
        {
            _navigation = navigation;
            ReplacementEmployee = ReplacmentList;
            LoadData();
        }

        public bool IsBusy { get => _isBusy; set => SetProperty(ref _isBusy, value); }
        /// <summary>
        /// Each change re-filters immediately.
        /// </summary>
        public string FilterName { get => _filterName; set { SetProperty(ref _filterName, value); FilterNames(value); } }
        public List<Values> ReplacementEmployee
        {
            get => _replacementEmployee;
            set => SetProperty(ref _replacementEmployee, value);
        }

        public ObservableCollection<Values> FilterReplacementEmployee
        {
            get => _filterReplacementEmployee;
            set => SetProperty(ref _filterReplacementEmployee, value);
        }



        /// <summary>
        /// A null source list leaves an empty collection.
        /// </summary>
        public void LoadData()
        {
            FilterReplacementEmployee = new ObservableCollection<Values>();
            if (ReplacementEmployee != null)
            {
                foreach (var it in ReplacementEmployee)
                {
                    FilterReplacementEmployee.Add(it);
                }
            }
        }

        public void FilterNames(String filter)
        {

            // Exceptions, for example from a null Value or a null source list, are swallowed,
            // leaving the shown collection as it stood when the throw happened.
            try
            {

                if (string.IsNullOrWhiteSpace(filter) || string.IsNullOrEmpty(filter))
                {
                    LoadData();
                }
                else
                {
                    // Case-insensitive match on Value. The query runs lazily in the loop below,
                    // after the new collection has already been assigned.
                    var names = ReplacementEmployee.Where(x => x.Value.ToLower().Contains(filter.ToLower()));

                    var arNames = new ObservableCollection<Values>();

                    foreach (var it in ReplacementEmployee)
                    {
                        // The ValueAr match is case-sensitive and skips empty values. An item
                        // matching both ways is added twice, with the English matches listed
                        // first.
                        if ((!string.IsNullOrEmpty(it.ValueAr)) && it.ValueAr.Contains(filter))
                        {
                            arNames.Add(it);
                        }
                    }



                    FilterReplacementEmployee = new ObservableCollection<Values>();
                    if (names != null)
                    {
                        foreach (var item in names)
                        {
                            FilterReplacementEmployee.Add(item);
                        }
                    }

                    if (arNames.Count > 0)
                    {
                        foreach (var item in arNames)
                        {
                            FilterReplacementEmployee.Add(item);
                        }
                    }
                }

            }
            catch
            {

            }
        }
    }
}
