/*
 * Loads a list of tip strings for display. When the view loads, it first fetches page content
 * keyed by this view model's type name, then asks the API, through a service manager wrapper, for
 * the tips. A successful result is copied into a new bindable collection, while an error is passed
 * to the exceptions manager and the list is left as it was.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using DRALEVIA.Services.Client.Api;
using DRALEVIA.Services.Client.Client;
using DRALEVIA.Mobile.Core.DataServices;

namespace DRALEVIA.Mobile.ViewModels
{
    public class EnergySavingTipsViewModel : BaseViewModel
    {
        /// <summary>
        /// Replaced with a new collection on each successful load, so bindings see a fresh instance
        /// rather than appended items.
        /// </summary>
        private ObservableCollection<string> tips;
        private readonly IServiceManager<ISitecoreApi> brightIdeasApiClientManager;
        private int tipPosition;

        public ObservableCollection<string> Tips
        {
            get => this.tips;
            set => this.SetProperty(ref this.tips, value, nameof(this.Tips));
        }

        public int TipPosition
        {
            get => this.tipPosition;
            set => this.SetProperty(ref this.tipPosition, value, nameof(this.TipPosition));
        }

        public EnergySavingTipsViewModel(ISitecoreService sitecoreService, ISitecoreApi sitecoreApi) : base(sitecoreService)
        {
            // Wraps the injected API so calls go through InvokeAsync, whose result carries either
            // a response or an exception.
            brightIdeasApiClientManager = new ServiceManager<ISitecoreApi>(sitecoreApi);
        }

        public override async void OnViewLoaded()
        {
            // Awaited in sequence, so tips are requested only after the content lookup has
            // finished.
            await GetSitecoreContentByName(this.GetType().Name);
            await GetBrightIdeasAsync();
        }

        private async Task GetBrightIdeasAsync()
        {
            // The result is nested: the outer ServiceResult comes from the busy action, the inner
            // one from the service manager, and the tip list sits in the inner Response.
            ServiceResult<ServiceResult<List<string>>> brightIdeasResponse = await PerformBusyActionAsync(async () =>
            {
                return await brightIdeasApiClientManager.InvokeAsync(async cl => await cl.SitecoreGetBrightIdeasAsync(), null);
            });

            // Both response levels must be non-null and the outer call must have no error;
            // otherwise Tips keeps its previous value.
            if (brightIdeasResponse.HasError == false && brightIdeasResponse.Response != null && brightIdeasResponse.Response.Response != null)
            {
                Tips = new ObservableCollection<string>(brightIdeasResponse.Response.Response);
                // Tips arrive with "&deg;" entities; each is turned into the degree sign before
                // display. Items are replaced in place, raising collection change events.
                for (int i = 0; i < Tips.Count; i++)
                {
                    if (Tips[i].Contains("&deg;"))
                        Tips[i] = Tips[i].Replace("&deg;", "°");
                }
            }

            // A failed call leaves Tips unchanged; the exception is handed to the exceptions
            // manager for this view model.
            if (brightIdeasResponse.HasError)
                ExceptionsManager.Manage(this, brightIdeasResponse.Exception);
        }
    }
}
