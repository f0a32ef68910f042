namespace Simpler.Tenpin.Integration
{
    /// <summary>
    /// The association web site's environments that a championship can publish to. App.config holds
    /// one web API address for each.
    /// </summary>
    public enum TargetEnvironment
    {
        Local = 0,
        Development = 1,
        Staging = 2,
        Live = 3,
    }
}
