namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// The language of a request; sent as its number.
    /// </summary>
    public enum Language
    {
        /// <summary>
        /// English.
        /// </summary>
        En = 0,

        /// <summary>
        /// Another name callers use for En.
        /// </summary>
        English = En
    }
}
