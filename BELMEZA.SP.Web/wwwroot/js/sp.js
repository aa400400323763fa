// Browser functions the portal's components call through IJSRuntime.

window.spShared = {
    // Shows or hides a Bootstrap modal. A call that lands while the modal is still fading in or out
    // waits for that transition to end, since Bootstrap ignores it otherwise.
    showModal(id, show) {
        const modal = $('#' + id);
        const action = show ? 'show' : 'hide';
        const instance = modal.data('bs.modal');

        if (instance && instance._isTransitioning) {
            modal.one(instance._isShown ? 'shown.bs.modal' : 'hidden.bs.modal', () => modal.modal(action));
        } else {
            modal.modal(action);
        }
    },

    pushState(url) {
        history.pushState(null, '', url);
    }
};

// Stacked modals: each newly shown modal and its backdrop sit above the ones already open, and
// closing the top one keeps the page scroll locked while others stay open.
$(document).on('show.bs.modal', '.modal', function () {
    const zIndex = 1050 + 10 * $('.modal.show').length;
    $(this).css('z-index', zIndex);
    setTimeout(() => $('.modal-backdrop').not('.modal-stack').css('z-index', zIndex - 1).addClass('modal-stack'));
});
$(document).on('hidden.bs.modal', '.modal', () => {
    if ($('.modal.show').length) {
        document.body.classList.add('modal-open');
    }
});

window.sp = {
    clearActiveMenuItems() {
        document.querySelectorAll('header .nav-link.active').forEach(item => item.classList.remove('active'));
    },

    setMenuItemToActive(id) {
        document.getElementById(id)?.classList.add('active');
    },

    closeUserProfileMenu() {
        $('#userProfileMenu').dropdown('hide');
    },

    // Blazor renders and switches the wizard's steps itself, so with Bootstrap alone there is
    // nothing to set up here.
    initializeWaterSupplyLicenseApplicationWizard() {
    },

    scrollToTopOfModal() {
        document.querySelectorAll('.modal.show, .modal.show .modal-body').forEach(element => element.scrollTop = 0);
    },

    // Files dropped on the zone are handed to the hidden file input, whose change event Blazor's
    // InputFile listens to.
    initializeDropzone(dropZone, inputFile) {
        const onDragOver = event => {
            event.preventDefault();
            dropZone.classList.add('dz-drag-hover');
        };
        const onDragLeave = () => dropZone.classList.remove('dz-drag-hover');
        const onDrop = event => {
            event.preventDefault();
            onDragLeave();
            inputFile.files = event.dataTransfer.files;
            inputFile.dispatchEvent(new Event('change', { bubbles: true }));
        };
        const listeners = { dragenter: onDragOver, dragover: onDragOver, dragleave: onDragLeave, drop: onDrop };

        Object.entries(listeners).forEach(([type, listener]) => dropZone.addEventListener(type, listener));

        return {
            dispose() {
                Object.entries(listeners).forEach(([type, listener]) => dropZone.removeEventListener(type, listener));
            }
        };
    },

    openInputFileBrowseDialog(id) {
        document.getElementById(id)?.click();
    },

    launchSpeedpay(url, accountNumber, customerId, billAmount, ss) {
        const speedpayUrl = new URL(url, document.baseURI);
        speedpayUrl.searchParams.set('account', accountNumber);
        speedpayUrl.searchParams.set('customer', customerId);
        speedpayUrl.searchParams.set('amount', billAmount);
        speedpayUrl.searchParams.set('ss', ss ?? '');
        window.open(speedpayUrl.href, '_blank');
    }
};

window.downloadFileFromStream = async (fileName, streamReference) => {
    const url = URL.createObjectURL(new Blob([await streamReference.arrayBuffer()]));
    const anchor = document.createElement('a');
    anchor.href = url;
    anchor.download = fileName ?? '';
    anchor.click();
    anchor.remove();
    URL.revokeObjectURL(url);
};

// No online/offline watcher is started, so there is nothing to stop.
window.Connection = {
    Dispose() {
    }
};
