/*
 * Declares saving a MemoryStream, with or without a file name, returning a string.
 */
using System.IO;

namespace DRALEVIA.Mobile.Core.Common
{
    public interface ISaveFile
    {
        string Save(MemoryStream fileStream);
        string Save(MemoryStream fileStream, string fileName);
    }
}
