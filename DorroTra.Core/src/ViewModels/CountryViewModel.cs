/*
 * Runs a country picker. The constructor reads the countries from an embedded JSON resource,
 * CountryResults builds a filtered list on each read, and the command closes the view model with
 * the chosen country's id and name. The filtered list is kept in a field, so a row index from the
 * view refers to the list last built.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Commands;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using MvvmCrossLib.Helper.Logs;
using Newtonsoft.Json;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;

namespace DorroTra.Core.ViewModels
{
    public class CountryViewModel : CommandsViewModel
    {
        public string ViewTitle => Strings.CountryTitle;

        #region List
        private MvxObservableCollection<Country> _countryResults;
        private string _filter;

        public string Filter
        {
            get => _filter;
            set
            {
                // Raising CountryResults makes the view read it again, which rebuilds the filtered
                // list.
                SetProperty(ref _filter, value);
                RaisePropertyChanged(() => CountryResults);
            }
        }

        private List<Country> _countryList;

        public List<Country> CountryList
        {
            get => _countryList;
            set => SetProperty(ref _countryList, value);
        }

        #endregion

        public CountryViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
            InitCountry();
        }

        /// <summary>
        /// Runs synchronously from the constructor. The list is cleared first, so a failed read or
        /// parse logs the error and leaves the list null, and CountryResults is then empty.
        /// </summary>
        private void InitCountry()
        {
            if (IsLoading) return;
            SetLoadingDelayed();
            CountryList = null;

            try
            {
                string txt = FileHelper.ReadTextFromResource("country.json");
                CountryList = JsonConvert.DeserializeObject<List<Country>>(txt);
            }
            catch (Exception e)
            {
                Logs.LogError(e.Message, false);
            }

            SetLoadingDelayed(false);
        }

        public MvxObservableCollection<Country> CountryResults
        {
            get
            {
                // A new collection is built and stored on every read, replacing the one that
                // CloseAndReturn indexes into.
                _countryResults = new MvxObservableCollection<Country>();

                if (_countryList == null)
                {
                    return _countryResults;
                }

                foreach (var country in _countryList)
                {
                    if (country == null)
                    {
                        continue;
                    }

                    // A null filter keeps every country. Otherwise the filter must match, ignoring
                    // case, at the start of the name or right after a space or an opening
                    // parenthesis, so "is" keeps "Marshall Islands" and "Israel" but not
                    // "Tunisia". A null Name passes, since its null IndexOf result never equals
                    // -1.
                    if (_filter != null)
                    {
                        if (country.Name?.IndexOf(" " + _filter, StringComparison.CurrentCultureIgnoreCase) == -1)
                        {
                            if (country.Name?.IndexOf("(" + _filter, StringComparison.CurrentCultureIgnoreCase) == -1 && !country.Name.StartsWith(_filter, StringComparison.CurrentCultureIgnoreCase))
                            {
                                continue;
                            }
                        }
                    }

                    _countryResults.Add(country);
                }

                return _countryResults;
            }
        }

        private IMvxCommand _closeAndReturnCommand;
        public IMvxCommand CloseAndReturnCommand => _closeAndReturnCommand ?? (_closeAndReturnCommand = new MvvmCross.Commands.MvxCommand<int>(CloseAndReturn));


        private void CloseAndReturn(int row)
        {
            // A row outside the last built list gives null, and nothing happens.
            var country = _countryResults?.ElementAtOrDefault(row);
            if (country == null)
            {
                return;
            }
            // The close runs on a background task that is not awaited.
            Task.Run(async () =>
            {
                await _navigationService.Close(this, new NavigationBackParams { Id = country.Id, Name = country.Name });
            });
        }
    }
}
