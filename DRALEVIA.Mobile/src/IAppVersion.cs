namespace DRALEVIA.Mobile
{
    /// <summary>
    /// An app version (AppVersion).
    /// </summary>
    public interface IAppVersion
    {
    }
}
