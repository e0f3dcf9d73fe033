/*
 * Declares reading the database path and overwriting the database.
 */
namespace DRALEVIA.Mobile.Core.DataServices
{
    public interface ISQLiteDb
    {
        string GetDbPath();

        void OverwriteDb();
    }
}
