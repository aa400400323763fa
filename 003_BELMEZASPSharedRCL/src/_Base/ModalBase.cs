/*
 * Base class for modal dialog components. It builds the dialog's CSS classes from the size, scroll
 * and stacking parameters and provides a shared close routine. Derived modals render their own
 * markup, override Open, HandleSave, HandleSubmit, HandleDelete and ResetModal, and use the
 * protected busy flags to track their loading and saving states. Closing goes through JavaScript
 * interop; any failure there is logged and sends the browser to /error with a full reload.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;

namespace BELMEZA.SP.Shared.RCL._Base
{
    public class ModalBase : ComponentBase
    {
        [Inject]
        protected ILogger<ModalBase> Logger { get; set; } = default!;

        [Inject]
        protected NavigationManager Navigation { get; set; } = default!;

        [Inject]
        protected IJSRuntime JsRuntime { get; set; } = default!;

        [Parameter]
        public bool IsModalLarge { get; set; }

        [Parameter]
        public bool IsModalExtraLarge { get; set; }

        [Parameter]
        public bool IsScrollable { get; set; }

        /// <summary>
        ///     nested modals are shifted over 11 padding points and given
        ///     a shadow to differentiate them visually on the screen
        /// </summary>
        [Parameter]
        public bool IsTopmostStackedModal { get; set; }

        /// <summary>
        /// Large wins over extra large when both are set, so both true gives "modal-dialog
        /// modal-dialog-centered modal-lg". The scroll and stacking classes are then appended
        /// independently of size.
        /// </summary>
        protected string ModalDialogClasses
        {
            get
            {
                StringBuilder classesBuilder = new StringBuilder(
                    "modal-dialog modal-dialog-centered");

                if (IsModalLarge)
                {
                    classesBuilder.Append(" modal-lg");
                }
                else if (IsModalExtraLarge)
                {
                    classesBuilder.Append(" modal-xl");
                }

                if (IsScrollable)
                {
                    classesBuilder.Append(" modal-dialog-scrollable");
                }

                if (IsTopmostStackedModal)
                {
                    classesBuilder.Append(" p-11");
                }

                return classesBuilder.ToString();
            }
        }

        /// <summary>
        /// A stacked topmost modal keeps the base class and also gets shadow-lg.
        /// </summary>
        protected string ModalContentClasses
        {
            get
            {
                if (IsTopmostStackedModal is false)
                {
                    return "modal-content";
                }

                return "modal-content shadow-lg";
            }
        }

        /// <summary>
        /// Starts true, so any markup that checks it shows the loading state until a derived class
        /// clears it; the other three flags start false.
        /// </summary>
        protected bool _isLoading = true;
        protected bool _isSaving = false;
        protected bool _isSubmitting = false;
        protected bool _isDeleting = false;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
        }

        public virtual Task Open()
        {
            return Task.CompletedTask;
        }

        protected virtual void ResetModal()
        {
            // override if needed
        }

        protected virtual Task HandleSave()
        {
            return Task.CompletedTask;
        }

        protected virtual Task HandleSubmit()
        {
            return Task.CompletedTask;
        }

        protected virtual Task HandleDelete()
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Calls the spShared.showModal browser function with the id and false. On failure, the
        /// forced reload to /error drops all in-memory component state.
        /// </summary>
        protected async Task HandleCloseModal(string modalId)
        {
            try
            {
                await JsRuntime.InvokeVoidAsync("spShared.showModal", modalId, false);
            }
            catch (Exception e)
            {
                Logger.LogError(e, e.Message);
                Navigation.NavigateTo("/error", true);
            }
        }
    }
}
