using System.Collections.Generic;

namespace DRALEVIA.Services.Client.Models
{
    /// <summary>
    /// Tracks the validation messages of a result.
    /// </summary>
    public interface IResultContext
    {
        /// <summary>
        /// Gets the validation messages.
        /// </summary>
        List<string> ValidationMessages { get; }
    }
}
