/*
 * Shows the customer's prepaid list. Prepare loads it only when the customer settings report
 * prepaids, LoadData fetches the list on a background task, and assigning PrepaidList updates the
 * inherited empty-list flag.
 */
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using DorroTra.Core.Helpers;
using DorroTra.Core.Models;
using DorroTra.Core.Resources;
using DorroTra.Core.Services;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace DorroTra.Core.ViewModels
{
    public class PrepaidsViewModel : CustomerBaseViewModel
    {
        private MvxObservableCollection<Prepaid> _prepaidList = null;
 
        public override string ViewTitle => Strings.PrepaidTitle;

        public MvxObservableCollection<Prepaid> PrepaidList
        {
            get => _prepaidList;
            set
            {
                SetProperty(ref _prepaidList, value);
                UpdateEmptyListLabelVisible();
            }
        }

        private void UpdateEmptyListLabelVisible()
        {
            // Null and zero items both count as empty; a null response with no earlier list, for
            // example, leaves the label shown.
            EmptyListLabelVisible = (_prepaidList == null || _prepaidList.Count <= 0);
        }

        public override string EmptyListLabel => Strings.PrepaidNoData;
                
        public PrepaidsViewModel(IMvxNavigationService navigationService)
            : base(navigationService)
        {
        }

        public override void Prepare()
        {
            base.Prepare();

            // Missing settings count as no prepaids, so nothing is requested and the list is
            // cleared.
            if (InstanceApiService.Instance.CustomerSettings?.HasPrepaid ?? false)
            {
                LoadData();
            }
            else
            {
                PrepaidList = null;
            }
        }

        public override void LoadData()
        {
            // Skips the request while another load is marked in progress.
            if (IsLoading)
            {
                return;
            }

            Task.Run(async () =>
            {
                SetLoadingDelayed(true);

                List<Prepaid> result = await ApiService.List<Prepaid>("https://shop.example/rest_v1/prepaid/list");
                // A null response keeps whatever list was there and only refreshes the empty
                // label.
                if (result != null)
                {
                    PrepaidList = new MvxObservableCollection<Prepaid>(result);
                }
                else
                {
                    UpdateEmptyListLabelVisible();
                }

                SetLoadingDelayed(false);
            });
        }

    }
}
