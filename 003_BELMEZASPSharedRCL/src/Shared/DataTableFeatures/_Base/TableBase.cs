/*
 * Generic base for paged data tables: it holds the paging, search and sort state in protected
 * fields and offers handlers for page-size, search and page changes. Each handler first sets the
 * page index, then awaits the virtual GetData, which a derived table overrides to load
 * _pageOfRecords and the count fields. The base versions of GetData and Sort do nothing. Any
 * exception in a handler is logged and the browser is sent to /error with a full reload.
 */
using BELMEZA.SP.Shared.RCL.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace BELMEZA.SP.Shared.RCL.Shared.DataTableFeatures._Base
{
    public class TableBase<T> : ComponentBase
    {
        [CascadingParameter(Name = "SearchTerm")] private string SearchTermParam { get; set; }

        [Inject] protected ILogger<TableBase<T>> Logger { get; set; }
        [Inject] protected NavigationManager Navigation { get; set; }
        [Inject] protected HttpClient HttpClient { get; set; }
        protected bool _loading = true;
        protected int _pageSize = 5, _pageIndex = 1;
        protected IEnumerable<T> _pageOfRecords;
        protected string _searchTerm;
        protected string _activeSortOrderKey;
        protected int _totalPages;
        protected bool _hasPreviousPage;
        protected bool _hasNextPage;
        protected int _totalRecordCount;

        protected async Task HandlePageSizeChange(ChangeEventArgs e)
        {
            try
            {
                // Back to page 1 before reloading, since the old index may not exist at the new
                // size: 23 records at size 5 have a page 4, but at size 50 they do not.
                this._pageIndex = 1;
                // A null or non-numeric value throws here and ends on /error.
                _pageSize = int.Parse(e.Value.ToString());
                await GetData();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                this.Navigation.NavigateTo("/error", true);
            }
        }
        protected async Task OnSearch(string searchTerm = null)
        {
            try
            {
                // A new term restarts at page 1 for the same reason a new page size does; a null
                // term is stored as given.
                this._pageIndex = 1;
                this._searchTerm = searchTerm;
                await GetData();
                StateHasChanged();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                this.Navigation.NavigateTo("/error", true);
            }
        }

        protected virtual Task Sort(string columnKey)
        {
            return Task.CompletedTask;
        }

        protected virtual Task GetData()
        {
            return Task.CompletedTask;
        }

        protected async Task OnPageChange(int newPageIndex)
        {
            try
            {
                // The index is taken as given, with no check against _totalPages.
                this._pageIndex = newPageIndex;
                await GetData();
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, ex.Message);
                this.Navigation.NavigateTo("/error", true);
            }
        }
    }
}
