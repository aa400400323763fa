namespace BELMEZA.SP.Shared.Enums
{
    /// <summary>
    /// The acknowledgments that can be signed by hand or by e-signature.
    /// </summary>
    public enum AcknowledgmentType
    {
        Distributor,
        ParticipationEquivalentAllocation
    }
}
