namespace DRALEVIA.Services.Client.Client
{
    /// <summary>
    /// Represents a set of configuration settings
    /// </summary>
    public class GlobalConfiguration : Configuration
    {
        #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="GlobalConfiguration" /> class
    /// </summary>
    public GlobalConfiguration() : base() { }

        #endregion Constructors
    }
}
