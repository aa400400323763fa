/*
 * Groups files chosen for upload. Three single-file slots stay null until set, and OtherFiles
 * holds any number of extra files, starting as an empty list.
 */
using System.Collections.Generic;

namespace BELMEZA.SP.Web.RCL.Components.Home.Modals.Models
{
    public class PendingUploads
    {
        #region Data
        public PendingUpload SitePlan { get; set; }
        public PendingUpload DistributorAcknowledgment { get; set; }
        public PendingUpload ParticipationEquivalentAllocationAcknowledgment { get; set; }
        public List<PendingUpload> OtherFiles { get; set; } = new();
        #endregion
    }
}
