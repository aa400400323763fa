namespace BELMEZA.SP.Shared.Client.Models.CallbackArgs
{
    /// <summary>
    /// The title and message a component hands up for the page to show in its notification
    /// dialog.
    /// </summary>
    public class NotificationModalCallbackArgs
    {
        public string Title { get; set; }

        public string Message { get; set; }
    }
}
