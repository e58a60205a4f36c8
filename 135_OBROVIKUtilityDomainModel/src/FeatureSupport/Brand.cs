namespace OBROVIK.Utility.DomainModel.FeatureSupport
{
    /// <summary>
    /// Branding the application runs under (settings "Branding", parsed by name).
    /// </summary>
    public enum Brand
    {
        Jalrovik,
        GeotechnicalTA,
        Brother,
        KYO,
        Syvoza,
        produo
    }
}
