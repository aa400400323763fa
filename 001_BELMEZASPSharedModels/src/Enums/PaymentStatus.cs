namespace BELMEZA.SP.Shared.Enums
{
    /// <summary>
    /// Payment status of a record's bill, as billing reports it.
    /// </summary>
    public enum PaymentStatus
    {
        Unknown,
        Not_Said_Due,
        Paid_In_Full,
        Processing,
        Outstanding_Balance,
        Outstanding_Balance_Due
    }
}
