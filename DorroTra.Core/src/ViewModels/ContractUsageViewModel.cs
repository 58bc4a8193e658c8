/*
 * Shows a contract's usage in current and previous periods, filling each header's rows from the
 * API one page at a time. Prepare stores the title and data URL. Initialize then fetches the Usage
 * object on a background task and loads the current rows, without awaiting that work. Both
 * LoadMore methods use one pattern: a header index and a row offset per list pick which header's
 * detail URL to page, 100 rows at a time, and a short or failed page moves on to the next header.
 * The NeedLoadMore checks report when a shown index is ten detail rows before the end.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;

namespace DorroTra.Core.ViewModels
{
    public class ContractUsageViewModel : NavigationCommandsViewModel
    {
        #region Title
        private string _pageTitle;
        public string PageTitle
        {
            // Newlines in the stored title become spaces, and a null title reads as empty, so the
            // bound label never gets null.
            get => _pageTitle?.Replace("\n", " ") ?? string.Empty;
            set => SetProperty(ref _pageTitle, value);
        }
        #endregion

        #region List
        private string _usageUrl;
        private Usage _usage;
        public Usage Usage
        {
            get => _usage;
            // The setter raises change only for the derived UsageCurrent and UsagePrevious lists,
            // not for Usage itself, so Initialize raises Usage and LabelTotal separately after
            // loading.
            private set
            {
                _usage = value;
                RaisePropertyChanged(nameof(UsageCurrent));                
                RaisePropertyChanged(nameof(UsagePrevious));
            }
        }

        /// <summary>
        /// These lists and the total read through Usage and stay null until the fetch in Initialize
        /// sets it.
        /// </summary>
        public System.Collections.Generic.List<UsageDetail> UsageCurrent => Usage?.Current;
        public System.Collections.Generic.List<UsageDetail> UsagePrevious => Usage?.Previous;
        public string LabelTotal => Usage?.Total;
        #endregion

        #region Constructor

        public ContractUsageViewModel(IMvxNavigationService navigationService) : base(navigationService)
        {
        }
        #endregion

        #region Navigation
        /// <summary>
        /// Only stores the values, and the fetch waits for Initialize. A null parameter leaves both
        /// title and URL null.
        /// </summary>
        public override void Prepare(NavigationParams parameter)
        {
            PageTitle = parameter?.PageTitle;
            _usageUrl = parameter?.DataUrl;
        }
        #endregion

        #region FormLoads
        /// <summary>
        /// Paging state for each list: the header index picks the header being paged, the offset
        /// counts its rows already loaded, and the flag turns false for good once the index runs
        /// past the last header.
        /// </summary>
        private bool _hasMoreCurrentData = true;
        private bool _hasMorePreviousData = true;
        private int _currentDataOffset;
        private int _currentHeaderIndex;
        private int _previousDataOffset;
        private int _previousHeaderIndex;

        public override Task Initialize()
        {
            // The loading guard skips a second start while a load is already running.
            if (!IsLoading)
            {


                // Not awaited: Initialize returns before the data arrives, and the view learns of
                // it only through the property change events raised inside.
                Task.Run(async () =>
                {
                    SetLoadingDelayed();
                    
                    Usage = await ApiService.GetObject<Usage>(_usageUrl);

                    _currentHeaderIndex = 0;
                    await LoadMoreCurrentData();

                    // Previous rows are not fetched here. Only the index is reset, and those rows
                    // load on calls to LoadMorePreviousData.
                    _previousHeaderIndex = 0;                    

                    await RaisePropertyChanged(nameof(Usage));
                    await RaisePropertyChanged(nameof(LabelTotal));

                    SetLoadingDelayed(false);
                });
            }
            return base.Initialize();
        }

        #region Current
        /// <summary>
        /// True only when idx equals the count of non-header entries minus ten. With 150 detail
        /// rows that is idx 140. A null idx or a missing Usage never matches.
        /// </summary>
        public bool NeedLoadMoreCurrentData(int? idx) => idx.HasValue && idx == Usage?.Current?.Count(c => !(c is UsageHeader)) - 10;

        public async Task LoadMoreCurrentData()
        {
            // The loop repeats only to skip headers without a detail URL. After one fetch it
            // breaks, and any move to the next header happens through the recursive calls inside.
            while (_hasMoreCurrentData)
            {
                var currentHeader = Usage?.CurrentHeader?.ElementAtOrDefault(_currentHeaderIndex);

                // Past the last header, paging stops for good and the loading indicator is
                // cleared.
                if (currentHeader == null)
                {
                    _hasMoreCurrentData = false;
                    SetLoadingDelayed(false);
                    break;
                }

                if (currentHeader.UsageDetailUrl == null)
                {
                    _currentHeaderIndex++;
                    continue;
                }

                await Task.Run(async () =>
                {
                    // Each request asks for 100 rows, starting after those already held for this
                    // header.
                    var url = currentHeader.UsageDetailUrl + "&limit=" + 100 + "&offset=" + _currentDataOffset;
                    SetLoadingDelayed();

                    var rows = await ApiService.List<UsageDetail>(url);
                    if (rows != null)
                    {
                        if (currentHeader.Rows == null)
                        {
                            currentHeader.Rows = rows;
                        }
                        else
                        {
                            currentHeader.Rows.AddRange(rows);
                        }

                        await RaisePropertyChanged(nameof(Usage));

                        // The offset follows the rows held, so a full page leaves it at 100 and
                        // the next call asks for rows from offset 100.
                        _currentDataOffset = currentHeader.Rows.Count;

                        // A short page ends this header: the offset resets and loading goes
                        // straight on to the next header, so one call can chain through several
                        // headers until one returns a full page. For example, pages of 100 and
                        // then 40 rows end the first header at 140 rows and start the second at
                        // offset 0.
                        if (rows.Count < 100)
                        {
                            _currentDataOffset = 0;
                            _currentHeaderIndex++;

                            await LoadMoreCurrentData();
                        }
                        else
                        {
                            SetLoadingDelayed(false);
                        }

                    }
                    else
                    {
                        // A null response is treated as the end of this header.
                        _currentDataOffset = 0;
                        _currentHeaderIndex++;

                        await LoadMoreCurrentData();
                    }
                });
                break;
            }
        }
        #endregion

        #region Previous
        public bool NeedLoadMorePreviousData(int? idx) => idx.HasValue && idx == Usage?.Previous?.Count(c => !(c is UsageHeader)) - 10;

        /// <summary>
        /// Same paging as LoadMoreCurrentData, but over PreviousHeaders with its own index, offset
        /// and flag, so the two lists page independently.
        /// </summary>
        public async Task LoadMorePreviousData()
        {
            while (_hasMorePreviousData)
            {
                var previousHeader = Usage?.PreviousHeaders?.ElementAtOrDefault(_previousHeaderIndex);

                if (previousHeader == null)
                {
                    _hasMorePreviousData = false;
                    SetLoadingDelayed(false);
                    break;
                }

                if (previousHeader.UsageDetailUrl == null)
                {
                    _previousHeaderIndex++;
                    continue;
                }

                await Task.Run(async () =>
                {
                    var url = previousHeader.UsageDetailUrl + "&limit=" + 100 + "&offset=" + _previousDataOffset;
                    SetLoadingDelayed();

                    var rows = await ApiService.List<UsageDetail>(url);
                    if (rows != null)
                    {
                        if (previousHeader.Rows == null)
                        {
                            previousHeader.Rows = rows;
                        }
                        else
                        {
                            previousHeader.Rows.AddRange(rows);
                        }
                        
                        await RaisePropertyChanged(nameof(Usage));

                        _previousDataOffset = previousHeader.Rows.Count;

                        if (rows.Count < 100)
                        {
                            _previousDataOffset = 0;
                            _previousHeaderIndex++;

                            await LoadMorePreviousData();
                        }
                        else
                        {
                            SetLoadingDelayed(false);
                        }

                    }
                    else
                    {
                        _previousDataOffset = 0;
                        _previousHeaderIndex++;

                        await LoadMorePreviousData();
                    }
                });
                break;
            }
        }
        #endregion
        #endregion
    }
}
